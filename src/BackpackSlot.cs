using UnityEngine;

/// <summary>
/// Base of the slots of the backpack screens. A left click picks the slot's item up or drops the
/// carried one on it (Replace) and shows its detail; a right click runs the slot's action.
/// </summary>
public class BackpackSlot : ObjectBase
{
	// Frames by quality: normal, magic, rare, unique.
	public static string[] slotBgName = new string[] { "slot_bg_normal", "slot_bg_magic", "slot_bg_rare", "slot_bg_unique" };

	// The slot clicked last, which the detail panel's buttons act on, and the slot being carried.
	public static BackpackSlot mClickSlot;
	public static BackpackSlot mDraggedSlot;

	[HideInInspector]
	public EquipAttribute attr;

	public UISprite icon;
	public UISprite background;
	public UISprite disableSprite;

	// False while the item is carried (shown half transparent).
	protected bool isInOpacity = true;

	protected BackpackInit backpack
	{
		get { return BackpackInit.Instance; }
	}

	public static bool IsEquipExist(EquipAttribute attr)
	{
		return attr != null;
	}

	/// <summary>
	/// No slot is clicked and none carried: the detail closes and the carried item goes back.
	/// </summary>
	public static void SetClickSlotNone()
	{
		mClickSlot = null;
		if (mDraggedSlot != null)
		{
			mDraggedSlot.RefreshSlotByEquipAttr(true);
			mDraggedSlot = null;
		}
		UICursor.Clear();
		CommonTooltip.Instance.ShowEquipDetail(false, null, 0);
	}

	protected override void OnClick()
	{
		if (UICamera.currentTouchID == -2)
		{
			OnRightButtonClick();
			return;
		}
		mDraggedSlot = Replace(mDraggedSlot);
		if (mDraggedSlot != null && IsEquipExist(mDraggedSlot.attr))
		{
			UICursor.Set(mDraggedSlot.icon.atlas, mDraggedSlot.attr.spriteName);
		}
		else
		{
			UICursor.Clear();
		}
		if (!IsEquipExist(attr))
		{
			// An empty slot has no detail: the one shown closes.
			mClickSlot = null;
			CommonTooltip.Instance.ShowEquipDetail(false, null, 0);
			return;
		}
		mClickSlot = this;
		OnLeftButtonClick();
	}

	/// <summary>
	/// Shows the item with its quality frame, or the empty frame.
	/// </summary>
	public virtual void RefreshSlotByEquipAttr(bool isOpacity = true, string bgSpriteName = null)
	{
		string bg = string.IsNullOrEmpty(bgSpriteName) ? slotBgName[0] : bgSpriteName;
		isInOpacity = isOpacity;
		if (IsEquipExist(attr))
		{
			icon.gameObject.SetActive(true);
			icon.spriteName = attr.spriteName;
			background.spriteName = attr.quality > EquipQuality.eNormal ? slotBgName[(int)attr.quality - 1] : bg;
			SetAlpha(isOpacity ? 1f : 0.5f);
		}
		else
		{
			icon.gameObject.SetActive(false);
			background.spriteName = bg;
		}
	}

	/// <summary>
	/// Drop handler: item is the carried slot; returns the slot carried afterwards. A plain slot
	/// (a shop's goods) is never carried.
	/// </summary>
	public virtual BackpackSlot Replace(BackpackSlot item)
	{
		if (item != null)
		{
			item.RefreshSlotByEquipAttr(true);
		}
		return null;
	}

	/// <summary>
	/// Shows the item's detail; in the equipment shop the slot becomes the one to buy.
	/// </summary>
	public virtual void ShowTooltip(bool show)
	{
		if (!show)
		{
			backpack.ShowEquipTip(false);
		}
		else if (IsEquipExist(attr))
		{
			if (backpack.type == BackpackType.eEquipShop && backpack.equipShopPanel.equipSlotList.Contains(this))
			{
				backpack.equipShopPanel.Selected = this;
			}
			backpack.ShowEquipTip(true, attr);
		}
	}

	public virtual void OnLeftButtonClick()
	{
		ShowTooltip(true);
	}

	public virtual void OnRightButtonClick()
	{
	}

	public void SetAlpha(float alpha)
	{
		icon.alpha = alpha;
	}

	/// <summary>
	/// The first empty unlocked bag position, or -1.
	/// </summary>
	public int FindEmptyItemPositionByHero(Hero hero)
	{
		for (int i = 0; i < hero.itemList.Count && i < GameMacro.UnlockedItemSlotCount; i++)
		{
			if (hero.itemList[i] == null)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// False when the item clashes with the other hand: a two-handed weapon while an off-hand is
	/// worn, or an off-hand while the main hand holds a two-handed weapon.
	/// </summary>
	public bool CanHandEquip(EquipSlot slot, EquipAttribute equip)
	{
		Hero hero = Hero.getInstance();
		if (slot == EquipSlot.eMainHand && equip.weaponByHand == WeaponByHand.eTwoHanded)
		{
			return hero.equipList[(int)EquipSlot.eHelpHand] == null;
		}
		if (slot == EquipSlot.eHelpHand)
		{
			EquipAttribute hand = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
			return !IsEquipExist(hand) || hand.weaponByHand != WeaponByHand.eTwoHanded;
		}
		return true;
	}

	/// <summary>
	/// Takes off the hand item that clashes with this slot's item into a free bag position; false
	/// when the bag is full.
	/// </summary>
	public bool DropIfCanNotHandEquip(BackpackInit backpack)
	{
		Hero hero = Hero.getInstance();
		EquipSlot other = BackpackItemSlot.ChangeSlotType(attr.slot) == EquipSlot.eHelpHand ? EquipSlot.eMainHand : EquipSlot.eHelpHand;
		BackpackEquipSlot equipSlot = backpack.equipSlotList[(int)other];
		int pos = FindEmptyItemPositionByHero(hero);
		if (pos < 0)
		{
			CommonTooltip.Instance.ShowToast(Localization.Get("at_backpack_full"));
			return false;
		}
		EquipAttribute off = equipSlot.attr;
		hero.equipList[(int)other] = null;
		off.GetOff();
		EquipDatabase.EquipEquip(off.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
		off.curEquipedSlot = EquipSlot.eUnknow;
		hero.itemList[pos] = off;
		equipSlot.attr = null;
		equipSlot.RefreshSlotByEquipAttr(true);
		backpack.itemSlotList[pos].attr = off;
		backpack.itemSlotList[pos].RefreshSlotByEquipAttr(true);
		return true;
	}
}
