// TotemAuxiliary draws 1..5.
public enum TotemType
{
    /// <summary>
    /// Value 0 lies outside the 1..5 draw, so it is never drawn.
    /// </summary>
    eUnknow,
    eBloodTotem,
    eMagicTotem,
    eLuckyTotem,
    eAtkUpLockTotem,
    eHpRestoreLockTotem
}
