/// <summary>
/// Puts the target to sleep for abk.round rounds. isInitialSkill sets the sleep when cast,
/// isAutoAddSkillEffect sets it again every round.
/// </summary>
public class SleepSkill : MultiTargetsSkillBase
{
    public bool isInitialSkill = true;
    public bool isAutoAddSkillEffect;

    public SleepSkill()
    {
        needRepeat = true;
        passiveType = BuffType.eDebuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        if (isInitialSkill)
            abr.SetDebuffState(ActorDebuffState.eSleep, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        if (isAutoAddSkillEffect)
            abr.SetDebuffState(ActorDebuffState.eSleep, true);
        return true;
    }

    public override void EndWork()
    {
        abr.SetDebuffState(ActorDebuffState.eSleep, false);
    }
}
