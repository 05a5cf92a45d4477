using UnityEngine;

/// <summary>
/// 免疫衰减词条
/// </summary>
public class WeakenImmuneAffix : AffixSkillBase
{
    public WeakenImmuneAffix() : base()
    {
        isTargetSelf = true;
    }

    /// <summary>
    /// Calls base.Init before setting the immunity flag.
    /// </summary>
    protected override bool Init()
    {
        base.Init();

        target.SetBuff(ActorBuffState.eWeakenImmune);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        target.RemoveBuff(ActorBuffState.eWeakenImmune);
    }
}
