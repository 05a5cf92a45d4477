/// <summary>
/// The horror helmet scaring Target: when the effect ends the monster loses its next round.
/// </summary>
public class HelmetFx : FxWorkBase
{
    [UnityEngine.HideInInspector] public Actor Target;
    protected static HeroStunSkill fear = new HeroStunSkill();

    protected override void EndWork()
    {
        base.EndWork();
        if (Target != null && Target.state != ActorState.eDied)
        {
            SkillBaseAttribute skillAttr = new SkillBaseAttribute();
            skillAttr.round = 1;
            fear.showStateFx = false;
            fear.SetSkillAttr(skillAttr);
            fear.SetOwner(Hero.getInstance());
            fear.SetTarget(Target);
        }
    }
}
