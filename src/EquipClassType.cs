/// <summary>
/// Item class. It is stored and matched as an int against reqEquipClassType lists, so keep the
/// order.
/// </summary>
public enum EquipClassType
{
    eUnknow,
    eGeneralMeleeClass,
    eGeneralRemoteClass,
    eMagicClass
}
