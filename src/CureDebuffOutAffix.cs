/*
 * Self-targeted affix that shifts the magic UI max level by affectVal (truncated to int) on Init
 * and shifts it back on UnInit after base teardown.
 */
using UnityEngine;

/// <summary>
/// 灵魂爆发的debuffOut，结束后恢复
/// </summary>
public class CureDebuffOutAffix : AffixSkillBase 
{
    public CureDebuffOutAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        MagicBltUI.IncMaxLvl((int)affectVal);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        MagicBltUI.IncMaxLvl((int)(-1f * affectVal));
    }
}
