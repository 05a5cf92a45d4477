/// <summary>
/// Three actor behaviour states, numbered 0 to 2 in declaration order.
/// </summary>
public enum ActorBehaviorState
{
    eCanNotHurt,
    eInActive,
    eUnblock
}
