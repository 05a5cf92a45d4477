/// <summary>
/// 不阻挡: the monster does not block the cells around it; it is set before the monster takes its
/// cell, as MonsterBase makes its affixes first.
/// </summary>
public class UnblockAffix : AttributeAffixBase
{
    public UnblockAffix() : base()
    {
    }

    protected override bool Init()
    {
        target.AddBehaviorState(ActorBehaviorState.eUnblock);
        return true;
    }
}
