using UnityEngine;

/// <summary>
/// Stuns the target for attr.round rounds.
/// </summary>
public class HeroStunSkill : MultiTargetsSkillBase
{
    public bool showStateFx = true;     // stun light over the target while it lasts
    public bool showChargeFx;           // bolt when the stun lands
    protected GameObject stateFx;

    public HeroStunSkill()
    {
        passiveType = BuffType.eDebuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        target.SetDebuffState(ActorDebuffState.eStun, true);
        if (showChargeFx)
            SkillFxManager.ShowBoltFx();
        if (showStateFx && stateFx == null)
            stateFx = SkillFxManager.ShowStunLightFx(target.transform.localPosition);
        return true;
    }

    public override void EndWork()
    {
        target.SetDebuffState(ActorDebuffState.eStun, false);
        if (stateFx != null)
            Object.Destroy(stateFx);
    }
}
