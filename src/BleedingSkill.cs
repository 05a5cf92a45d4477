/// <summary>
/// Makes the target bleed: attr.val damage from the caster each round for attr.round rounds.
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

        target.SetDebuffState(ActorDebuffState.eBleed, true);
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        target.Defense(owner, UnityEngine.Mathf.CeilToInt(attr.val), GetHandSlot(), false, true);
        return true;
    }

    public override void EndWork()
    {
        target.SetDebuffState(ActorDebuffState.eBleed, false);
    }
}
