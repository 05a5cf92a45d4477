/// <summary>
/// Quality grades from eNormal to eUnique; eUnknow is 0, the default of an unset field.
/// </summary>
public enum EquipQuality
{
    eUnknow,
    eNormal,
    eMagic,
    eRare,
    eUnique
}
