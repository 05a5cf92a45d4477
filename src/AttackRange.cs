/// <summary>
/// Close reach is 0, the default of an unset field; remote is 1.
/// </summary>
public enum AttackRange
{
    eClose,
    eRemote
}
