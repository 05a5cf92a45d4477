/// <summary>
/// Freezes a monster target. Init stuns it and calls OnDebuffHold(true) for frost; EndWork removes
/// the stun and calls OnDebuffHold(false). Both casts use `as`, so the target is expected to be a
/// Monster.
/// </summary>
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

        // A target that is not a Monster yields null here.
        Monster monster = target as Monster;

        monster.AddSpecialState(ActorDebuffState.eStun, false);
        
        monster.OnDebuffHold(true, ActorDebuffState.eFrost);

        return true;

    }

    public override void EndWork()
    {
        base.EndWork();
        Monster monster = target as Monster;

        monster.RemoveSpecialState(ActorDebuffState.eStun);
        monster.OnDebuffHold(false, ActorDebuffState.eFrost);
    }
}
