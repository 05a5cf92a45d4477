/// <summary>
/// Hand count of a weapon: eOneHanded as 0, eTwoHanded as 1.
/// </summary>
public enum WeaponByHand
{
    eOneHanded,
    eTwoHanded
}
