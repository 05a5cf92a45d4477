using UnityEngine;

/// <summary>
/// A worn-equipment slot of the backpack, for the EquipSlot slotType. A right click takes the item
/// off into the first free bag position; an item dropped here from the bag is put on.
/// </summary>
public class BackpackEquipSlot : BackpackSlot
{
	public EquipSlot slotType;

	public override BackpackSlot Replace(BackpackSlot item)
	{
		if (item == null)
		{
			if (IsEquipExist(attr) && isInOpacity)
			{
				RefreshSlotByEquipAttr(false);
				return this;
			}
			return null;
		}
		if (item.Equals(this))
		{
			RefreshSlotByEquipAttr(true);
			return null;
		}
		BackpackItemSlot bagSlot = item as BackpackItemSlot;
		if (bagSlot != null && IsEquipExist(bagSlot.attr) && BackpackItemSlot.ChangeSlotType(bagSlot.attr.slot) == slotType)
		{
			bagSlot.RefreshSlotByEquipAttr(true);
			bagSlot.OnRightButtonClick();
			return null;
		}
		return item;
	}

	public override void OnRightButtonClick()
	{
		if (!IsEquipExist(attr))
		{
			return;
		}
		Hero hero = Hero.getInstance();
		int pos = FindEmptyItemPositionByHero(hero);
		if (pos < 0)
		{
			CommonTooltip.Instance.ShowToast(Localization.Get("at_backpack_full"));
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			return;
		}
		EquipAttribute off = attr;
		attr = null;
		RefreshSlotByEquipAttr(true);
		hero.equipList[(int)slotType] = null;
		off.GetOff();
		EquipDatabase.EquipEquip(off.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
		off.curEquipedSlot = EquipSlot.eUnknow;
		hero.itemList[pos] = off;
		backpack.itemSlotList[pos].attr = off;
		backpack.RefreshAll();
	}
}
