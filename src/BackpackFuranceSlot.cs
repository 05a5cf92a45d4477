using UnityEngine;

/// <summary>
/// A furnace slot. It shows an item that stays in the bag at originPosition (-1: empty); a right
/// click takes it out of the furnace again.
/// </summary>
public class BackpackFuranceSlot : BackpackSlot
{
	[HideInInspector]
	public int originPosition = -1;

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
		if (bagSlot != null && !IsEquipExist(attr))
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
		attr = null;
		originPosition = -1;
		RefreshSlotByEquipAttr(true);
		backpack.furnaceEquipPanel.CalculateFuranceRate();
	}
}
