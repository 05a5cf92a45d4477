/*
 * Self-targeted affix that sets the curse-immune buff on its target in Init and removes it in
 * UnInit, after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 免疫诅咒词条
/// </summary>
public class CurseImmuneAffix : AffixSkillBase
{
    public CurseImmuneAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        target.SetBuff(ActorBuffState.eCurseImmune);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        target.RemoveBuff(ActorBuffState.eCurseImmune);
    }
}
