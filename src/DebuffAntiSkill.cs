/// <summary>
/// Holy water: the target takes no new debuff from props, traps or affixes for attr.round rounds.
/// </summary>
public class DebuffAntiSkill : BuffStateSkill
{
    protected override ActorBuffState BuffState { get { return ActorBuffState.eDebuffAntiByProp; } }
}
