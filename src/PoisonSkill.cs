/// <summary>
/// Poisons the target: abk.val poison damage each round for abk.round rounds.
/// </summary>
public class PoisonSkill : MultiTargetsSkillBase
{
    public PoisonSkill()
    {
        needRepeat = true;
        passiveType = BuffType.eDebuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        abr.SetDebuffState(ActorDebuffState.ePoison, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        abr.GetPoison(UnityEngine.Mathf.CeilToInt(abk.val), MagicType.ePoison, false, true);
        return true;
    }

    public override void EndWork()
    {
        abr.SetDebuffState(ActorDebuffState.ePoison, false);
    }
}
