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
            // Damage is the main-hand weapon value plus the hero's intelligence.
            int bltVal = Hero.getInstance().GetAttackValue(EquipSlot.eMainHand) + (Hero.getInstance() as Actor).curAttr.intelligence;
            SkillFxManager.ShowFireBall(owner, abr, 1, bltVal);
        }
    }
}
