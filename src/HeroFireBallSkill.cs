/// <summary>
/// Each time a target is set while the skill isn't working, it fires one fireball with multiplier
/// 1, for main-hand attack plus the hero's intelligence.
/// </summary>
public class HeroFireBallSkill : SkillBase
{
    public HeroFireBallSkill()
    {
        needRepeat = true;
    }

    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);

        if (CheckIsTrigger() && !isWorking)
        {
            int damage = Hero.getInstance().GetAttackValue(EquipSlot.eMainHand) + Hero.getInstance().curAttr.intelligence;
            SkillFxManager.ShowFireBall(owner, target, 1, damage);
        }
    }
}
