/*
 * Shows one backpack grid cell holding an equipment item and keeps hero.itemList and
 * hero.equipList in step with the cell's attr. RefreshSlotByEquipAttr redraws the lock, icon,
 * quality background and faded state from attr and itemPosition. Replace handles another slot
 * dropped onto this one: it moves or swaps attr between the two views and the hero's lists, and
 * returns null when the drop is consumed or the dragged slot back when it is refused.
 * OnRightButtonClick equips, sells or sends the item to the furnace depending on backpack.type.
 * Cells at or above GameMacro.UnlockedItemSlotCount are locked: they refuse drops and show no
 * tooltip.
 */
using System;

public class BackpackItemSlot : BackpackSlot
{
	/// <summary>
	/// Index into both hero.itemList and backpack.itemSlotList; comparing it with
	/// GameMacro.UnlockedItemSlotCount decides whether the cell is locked.
	/// </summary>
	public int itemPosition;

	public UISprite selectedBg;

	public UISprite lockSprite;

	public override void RefreshSlotByEquipAttr(bool isOpacity = true, string bgSpriteName = null)
	{
		// A null or empty bgSpriteName falls back to the first default background.
		string normalBg = ((!string.IsNullOrEmpty(bgSpriteName)) ? bgSpriteName : BackpackSlot.slotBgName[0]);
		Hero hero = Hero.getInstance();
		if (itemPosition < GameMacro.UnlockedItemSlotCount)
		{
			if (lockSprite != null)
			{
				lockSprite.gameObject.SetActive(false);
			}
			if (BackpackSlot.IsEquipExist(attr))
			{
				// The disable overlay marks items the hero does not meet the requirements for; the
				// item is still drawn.
				if (!attr.IsfitRequire(hero))
				{
					disableSprite.gameObject.SetActive(true);
				}
				else
				{
					disableSprite.gameObject.SetActive(false);
				}
				icon.gameObject.SetActive(true);
				icon.spriteName = attr.spriteName;
				// Magic, rare and unique qualities use backgrounds 1 to 3; any other quality value
				// leaves the previous background in place.
				switch (attr.quality)
				{
				case EquipQuality.eNormal:
					background.spriteName = normalBg;
					break;
				case EquipQuality.eMagic:
					background.spriteName = BackpackSlot.slotBgName[1];
					break;
				case EquipQuality.eRare:
					background.spriteName = BackpackSlot.slotBgName[2];
					break;
				case EquipQuality.eUnique:
					background.spriteName = BackpackSlot.slotBgName[3];
					break;
				}
				// Replace reads isInOpacity to tell whether this item is currently shown faded at
				// 0.5 alpha.
				isInOpacity = isOpacity;
				if (isOpacity)
				{
					SetAlpha(1f);
				}
				else
				{
					SetAlpha(0.5f);
				}
			}
			else
			{
				icon.gameObject.SetActive(false);
				background.spriteName = normalBg;
				disableSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			if (lockSprite != null)
			{
				lockSprite.gameObject.SetActive(true);
			}
			icon.gameObject.SetActive(false);
			background.spriteName = normalBg;
			disableSprite.gameObject.SetActive(false);
		}
	}

	public override BackpackSlot Replace(BackpackSlot item)
	{
		Hero hero = Hero.getInstance();
		// A locked cell hands the dragged slot back unchanged, so the drop is refused.
		if (itemPosition >= GameMacro.UnlockedItemSlotCount)
		{
			return item;
		}
		// With nothing dragged, an occupied cell at full opacity is faded and returned as the slot
		// now being held.
		if (item == null)
		{
			if (BackpackSlot.IsEquipExist(attr) && isInOpacity)
			{
				RefreshSlotByEquipAttr(false);
				return this;
			}
			return item;
		}
		// Dropping a held slot back on itself restores full opacity and ends the drag.
		if (item.Equals(this))
		{
			item.RefreshSlotByEquipAttr(true);
			return null;
		}
		if (item.GetType() == typeof(BackpackItemSlot))
		{
			// Both cells are occupied, so the items swap in the views and in hero.itemList; a
			// faded target refuses the swap.
			if (BackpackSlot.IsEquipExist(attr))
			{
				if (!isInOpacity)
				{
					return item;
				}
				int fromPosition = (item as BackpackItemSlot).itemPosition;
				EquipAttribute equipAttribute = attr;
				attr = item.attr;
				item.attr = equipAttribute;
				item.RefreshSlotByEquipAttr(true);
				RefreshSlotByEquipAttr(true);
				EquipAttribute fromItem = hero.itemList[fromPosition] as EquipAttribute;
				EquipAttribute toItem = hero.itemList[itemPosition] as EquipAttribute;
				hero.itemList[fromPosition] = toItem;
				hero.itemList[itemPosition] = fromItem;
				return null;
			}
			// The target is empty, so the item moves here and the source position in hero.itemList
			// becomes null.
			attr = item.attr;
			RefreshSlotByEquipAttr(true);
			item.attr = null;
			item.RefreshSlotByEquipAttr(true);
			int otherPosition = (item as BackpackItemSlot).itemPosition;
			hero.itemList[this.itemPosition] = hero.itemList[otherPosition];
			hero.itemList[otherPosition] = null;
			return null;
		}
		if (item.GetType() == typeof(BackpackEquipSlot))
		{
			// If this cell is occupied, the unequipped item goes to the first empty backpack
			// position instead; a negative result means the backpack is full and the drop is
			// refused.
			if (BackpackSlot.IsEquipExist(attr))
			{
				int emptyPosition = FindEmptyItemPositionByHero(hero);
				if (emptyPosition >= 0)
				{
					BackpackItemSlot backpackItemSlot = backpack.itemSlotList[emptyPosition];
					backpackItemSlot.attr = item.attr;
					item.attr = null;
					item.RefreshSlotByEquipAttr(true);
					hero.equipList[(int)(item as BackpackEquipSlot).slotType] = null;
					backpackItemSlot.attr.GetOff();
					hero.itemList[emptyPosition] = backpackItemSlot.attr;
					// Records the item in the database as no longer equipped, with an unknown
					// slot.
					EquipDatabase.EquipEquip(backpackItemSlot.attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
					backpackItemSlot.attr.curEquipedSlot = EquipSlot.eUnknow;
					backpack.RefreshAll();
					return null;
				}
				return item;
			}
			attr = item.attr;
			item.attr = null;
			item.RefreshSlotByEquipAttr(true);
			BackpackEquipSlot backpackEquipSlot = item as BackpackEquipSlot;
			hero.equipList[(int)backpackEquipSlot.slotType] = null;
			attr.GetOff();
			hero.itemList[itemPosition] = attr;
			EquipDatabase.EquipEquip(attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
			attr.curEquipedSlot = EquipSlot.eUnknow;
			backpack.RefreshAll();
			return null;
		}
		if (item.GetType() == typeof(BackpackFuranceSlot))
		{
			// Reads occupancy from hero.itemList rather than from attr; a cell whose item was sent
			// to the furnace still holds it there.
			EquipAttribute ownItem = hero.itemList[itemPosition] as EquipAttribute;
			if (BackpackSlot.IsEquipExist(ownItem))
			{
				BackpackFuranceSlot backpackFuranceSlot = item as BackpackFuranceSlot;
				// Dropping onto a different occupied cell moves the item from its origin cell to
				// the first empty position and clears the origin.
				if (itemPosition != backpackFuranceSlot.originPosition)
				{
					int emptyPosition = FindEmptyItemPositionByHero(hero);
					if (emptyPosition >= 0)
					{
						BackpackItemSlot emptySlot = backpack.itemSlotList[emptyPosition];
						emptySlot.attr = item.attr;
						item.attr = null;
						BackpackItemSlot originSlot = backpack.itemSlotList[backpackFuranceSlot.originPosition];
						hero.itemList[emptyPosition] = hero.itemList[backpackFuranceSlot.originPosition];
						hero.itemList[backpackFuranceSlot.originPosition] = null;
						// Resetting originPosition to -1 unlinks the furnace slot from the
						// backpack.
						backpackFuranceSlot.originPosition = -1;
						originSlot.attr = null;
						originSlot.RefreshSlotByEquipAttr(true);
						emptySlot.RefreshSlotByEquipAttr(true);
						item.RefreshSlotByEquipAttr(true);
						backpack.furnaceEquipPanel.CalculateFuranceRate();
						return null;
					}
					return item;
				}
				// Dropping back onto the origin cell only empties the furnace slot; the item never
				// left hero.itemList.
				backpackFuranceSlot.originPosition = -1;
				backpackFuranceSlot.attr = null;
				backpackFuranceSlot.RefreshSlotByEquipAttr(true);
				RefreshSlotByEquipAttr(true);
				backpack.furnaceEquipPanel.CalculateFuranceRate();
				return null;
			}
			// Empty target: the item moves from its origin position to this cell in hero.itemList
			// and in the views.
			attr = item.attr;
			item.attr = null;
			BackpackFuranceSlot furnaceSlot = item as BackpackFuranceSlot;
			BackpackItemSlot sourceSlot = backpack.itemSlotList[furnaceSlot.originPosition];
			hero.itemList[itemPosition] = hero.itemList[furnaceSlot.originPosition];
			hero.itemList[furnaceSlot.originPosition] = null;
			furnaceSlot.originPosition = -1;
			sourceSlot.attr = null;
			sourceSlot.RefreshSlotByEquipAttr(true);
			RefreshSlotByEquipAttr(true);
			item.RefreshSlotByEquipAttr(true);
			// The furnace rate is recomputed after every change to its contents.
			backpack.furnaceEquipPanel.CalculateFuranceRate();
			return null;
		}
		return item;
	}

	public override void ShowTooltip(bool show)
	{
		Hero hero = Hero.getInstance();
		// Tooltips are shown only for occupied, unlocked cells; hiding them also clears the
		// selection highlight.
		if (BackpackSlot.IsEquipExist(attr) && itemPosition < GameMacro.UnlockedItemSlotCount)
		{
			if (show)
			{
				selectedBg.gameObject.SetActive(true);
				if (backpack.type == BackpackType.eBackpack)
				{
					// In the backpack view, the tooltip compares this item with the one equipped
					// in the matching slot, if any.
					EquipAttribute equipAttribute = hero.equipList[(int)ChangeSlotType(attr.slot)] as EquipAttribute;
					if (equipAttribute != null)
					{
						BackpackInit.Instance.ShowEquipTip(true, attr, equipAttribute);
					}
					else
					{
						BackpackInit.Instance.ShowEquipTip(true, attr);
					}
				}
				else if (backpack.type == BackpackType.eEquipShop)
				{
					// In the equip shop, the shop panel's selection is cleared before the tooltip
					// is shown.
					backpack.equipShopPanel.Selected = null;
					BackpackInit.Instance.ShowEquipTip(true, attr);
				}
				else
				{
					BackpackInit.Instance.ShowEquipTip(true, attr);
				}
			}
			else
			{
				selectedBg.gameObject.SetActive(false);
				BackpackInit.Instance.ShowEquipTip(false);
			}
		}
	}

	public override void OnLeftButtonClick()
	{
		ShowTooltip(true);
	}

	public override void OnRightButtonClick()
	{
		if (attr == null || itemPosition >= GameMacro.UnlockedItemSlotCount)
		{
			return;
		}
		Hero hero = Hero.getInstance();
		if (backpack.type == BackpackType.eBackpack)
		{
			// Help-hand items need hero.isHelpSlotEnabled; otherwise a toast and an error sound
			// are played.
			if (attr.slot == EquipSlot.eHelpHand && !hero.isHelpSlotEnabled)
			{
				CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"));
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			}
			else if (attr.IsfitRequire(hero))
			{
				// DropIfCanNotHandEquip is called only when CanHandEquip fails, and equipping
				// stops unless it succeeds.
				if (!CanHandEquip(ChangeSlotType(attr.slot), attr) && !DropIfCanNotHandEquip(backpack))
				{
					return;
				}
				BackpackEquipSlot backpackEquipSlot = backpack.equipSlotList[(int)ChangeSlotType(attr.slot)];
				if (BackpackSlot.IsEquipExist(backpackEquipSlot.attr))
				{
					// The equipped item is removed and GetOff is called first, so IsfitRequire
					// below is checked without that item's effect.
					hero.equipList[(int)backpackEquipSlot.slotType] = null;
					backpackEquipSlot.attr.GetOff();
					// If the item still fits, it swaps with the equipped one in both views, in
					// both hero lists and in the database.
					if (attr.IsfitRequire(hero))
					{
						EquipAttribute equipAttribute = attr;
						attr = backpackEquipSlot.attr;
						backpackEquipSlot.attr = equipAttribute;
						RefreshSlotByEquipAttr(true);
						backpackEquipSlot.RefreshSlotByEquipAttr(true);
						hero.equipList[(int)backpackEquipSlot.slotType] = backpackEquipSlot.attr;
						hero.itemList[itemPosition] = attr;
						EquipDatabase.EquipEquip(attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
						attr.curEquipedSlot = EquipSlot.eUnknow;
						backpackEquipSlot.attr.PutOn();
						EquipDatabase.EquipEquip(backpackEquipSlot.attr.userEquipId, true, hero.isUsingBackupEquip, backpackEquipSlot.attr.slot);
						backpackEquipSlot.attr.curEquipedSlot = backpackEquipSlot.attr.slot;
						backpack.RefreshAll();
					}
					else
					{
						CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_switch_equip"));
						// If the item no longer fits, the previous item is put back into equipList
						// and PutOn is called again.
						hero.equipList[(int)backpackEquipSlot.slotType] = backpackEquipSlot.attr;
						backpackEquipSlot.attr.PutOn();
					}
				}
				else
				{
					// With the equip slot empty, the item moves straight from this cell to the
					// equip slot.
					backpackEquipSlot.attr = attr;
					attr = null;
					backpackEquipSlot.RefreshSlotByEquipAttr(true);
					RefreshSlotByEquipAttr(true);
					hero.equipList[(int)ChangeSlotType(backpackEquipSlot.attr.slot)] = backpackEquipSlot.attr;
					hero.itemList[itemPosition] = null;
					backpackEquipSlot.attr.PutOn();
					Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
					EquipDatabase.EquipEquip(backpackEquipSlot.attr.userEquipId, true, hero.isUsingBackupEquip, backpackEquipSlot.attr.slot);
					backpackEquipSlot.attr.curEquipedSlot = backpackEquipSlot.attr.slot;
					backpack.RefreshAll();
				}
			}
			else
			{
				CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"));
			}
		}
		else if (backpack.type == BackpackType.eEquipShop || backpack.type == BackpackType.ePropShop)
		{
			// In either shop, selling credits the item's price through ChangeProperty, removes the
			// item from itemList and the database, and empties the cell.
			hero.ChangeProperty(attr.GetPrice(), true);
			hero.itemList[itemPosition] = null;
			EquipDatabase.DeleteEquip(hero, attr);
			attr = null;
			RefreshSlotByEquipAttr(true);
			backpack.RefreshAttrbuite();
			Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
		}
		else
		{
			if (backpack.type != BackpackType.eFurnaceEquip)
			{
				return;
			}
			// Items already in the furnace are ignored.
			if (backpack.furnaceEquipPanel.ContainsItem(attr))
			{
				return;
			}
			// The item goes into the first empty furnace slot, which records this position; the
			// backpack cell keeps its attr. If no furnace slot is empty, nothing happens.
			for (int i = 0; i < backpack.furnaceEquipPanel.slotList.Count; i++)
			{
				BackpackFuranceSlot backpackFuranceSlot = backpack.furnaceEquipPanel.slotList[i];
				if (!BackpackSlot.IsEquipExist(backpackFuranceSlot.attr))
				{
					backpackFuranceSlot.originPosition = itemPosition;
					backpackFuranceSlot.attr = attr;
					backpackFuranceSlot.RefreshSlotByEquipAttr(true);
					RefreshSlotByEquipAttr(true);
					backpack.furnaceEquipPanel.CalculateFuranceRate();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Dual-wield items use the main-hand slot; for example eDualWield maps to eMainHand, and every
	/// other value is returned unchanged.
	/// </summary>
	public static EquipSlot ChangeSlotType(EquipSlot type)
	{
		return (type != EquipSlot.eDualWield) ? type : EquipSlot.eMainHand;
	}
}
