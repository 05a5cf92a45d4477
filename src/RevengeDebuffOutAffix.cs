/*
 * Self-targeted affix that raises the magic UI max level by affectVal, truncated to int, on Init
 * and lowers it again on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 冤魂词条debuffOut，结束后恢复
/// 冤魂词条，员工攻击匹配怪物为-50HP（ 只对员工有效果 ）
/// </summary>
public class RevengeDebuffOutAffix : AffixSkillBase 
{
	public RevengeDebuffOutAffix() : base()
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
