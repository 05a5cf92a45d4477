/// <summary>
/// Puts the target to sleep for attr.round rounds. isInitialSkill sets the sleep when cast,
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
            target.SetDebuffState(ActorDebuffState.eSleep, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        if (isAutoAddSkillEffect)
            target.SetDebuffState(ActorDebuffState.eSleep, true);
        return true;
    }

    public override void EndWork()
    {
        target.SetDebuffState(ActorDebuffState.eSleep, false);
    }
}
