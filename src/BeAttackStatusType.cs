/// <summary>
/// The ways a blow on an actor can turn out.
/// </summary>
public enum BeAttackStatusType
{
    ePhysicalHit,
    eMagicalHit,
    eDodge,
    eBlock,
    eImmune,
    eArmor
}
