/// <summary>
/// Shop kinds; eUnknow, being zero, is the default of a new slot.
/// </summary>
public enum ShopType
{
    eUnknow,
    eEquipShop,
    ePropShop,
    eSkillShop,
    eEquipFurnace,
    eRuneStoneFurnace
}
