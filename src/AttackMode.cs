/// <summary>
/// Physical attack is 0, the default of an unset field; magic is 1.
/// </summary>
public enum AttackMode
{
    ePhysicalAttack,
    eMagicAttack
}
