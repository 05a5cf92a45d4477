/// <summary>
/// Poisons the target: attr.val poison damage each round for attr.round rounds.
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

        // Set in Init and cleared in EndWork, so the poison flag lasts only as long as this copy's
        // rounds.
        target.SetDebuffState(ActorDebuffState.ePoison, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        // CeilToInt rounds the value up: attr.val 2.3 deals 3 poison damage each round, and 0.1
        // still deals 1.
        target.GetPoison(UnityEngine.Mathf.CeilToInt(attr.val), MagicType.ePoison, false, true);
        return true;
    }

    public override void EndWork()
    {
        target.SetDebuffState(ActorDebuffState.ePoison, false);
    }
}
