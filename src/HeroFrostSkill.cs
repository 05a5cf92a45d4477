public class HeroFrostSkill : MultiTargetsSkillBase
{
    public HeroFrostSkill()
    {
        isSingleTarget = true;
        passiveType = BuffType.eDebuff;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        isWorking = true;

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        // The target must be a Monster; another actor type makes this null.
        Monster owner = abr as Monster;

        // Stun and frozen are applied together and removed together in EndWork.
        owner.AddSpecialState(ActorDebuffState.eStun, false);
        
        owner.OnDebuffHold(true, ActorDebuffState.eFrost);

        return true;

    }

    public override void EndWork()
    {
        base.EndWork();
        Monster owner = abr as Monster;

        owner.RemoveSpecialState(ActorDebuffState.eStun);
        owner.OnDebuffHold(false, ActorDebuffState.eFrost);
    }
}
