/// <summary>
/// Kinds of reward a BonusAttribute line can give.
/// </summary>
public enum BonusType
{
    eUnknow,
    eHp,
    eMp,
    eCoin,
    eRuneStone,
    eEquipShop,
    ePropShop,
    eSkillShop
}
