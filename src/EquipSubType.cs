/// <summary>
/// Kinds of equipment piece; eUnknow is 0, the default of an unset field.
/// </summary>
public enum EquipSubType
{
    eUnknow,
    eSword,
    eAxe,
    eBow,
    eWand,
    eShield,
    eArmor
}
