/// <summary>
/// Makes the target bleed: abk.val damage from the caster each round for abk.round rounds.
/// </summary>
public class BleedingSkill : MultiTargetsSkillBase
{
    public BleedingSkill()
    {
        needRepeat = true;
        passiveType = BuffType.eDebuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        abr.SetDebuffState(ActorDebuffState.eBleed, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        abr.Defense(owner, UnityEngine.Mathf.CeilToInt(abk.val), GetHandSlot(), false, true);
        return true;
    }

    public override void EndWork()
    {
        abr.SetDebuffState(ActorDebuffState.eBleed, false);
    }
}
