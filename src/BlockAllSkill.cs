/// <summary>
/// Great shield: the target is immune to every attack for attr.round rounds.
/// </summary>
public class BlockAllSkill : BuffStateSkill
{
    protected override ActorBuffState BuffState { get { return ActorBuffState.eAllImmune; } }
}
