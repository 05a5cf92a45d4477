/// <summary>
/// What the backpack screen is opened as: the bag itself, a shop, a furnace or the tattoo view.
/// </summary>
public enum BackpackType
{
	eBackpack,
	eEquipShop,
	ePropShop,
	eSkillShop,
	eFurnaceEquip,
	eFurnaceRuneStone,
	eTatoo
}
