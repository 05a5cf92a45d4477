/*
 * Self-targeted affix that raises the magic UI max level by affectVal, truncated to int, on Init
 * and lowers it by the same amount on UnInit.
 */
using UnityEngine;

/// <summary>
/// 灵魂爆发的debuff
/// </summary>
public class CureDebuffAffix : AffixSkillBase 
{
    public CureDebuffAffix() : base()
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
