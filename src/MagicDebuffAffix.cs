/*
 * Self-targeted affix that adds affectVal, truncated to int, to the target's base magic on Init
 * and removes the same amount on UnInit after the base teardown; RockDebuffOutAffix reuses it
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// 终焉卷轴debuff
/// </summary>
public class MagicDebuffAffix : AffixSkillBase 
{
    public MagicDebuffAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        SetEffect((int)affectVal);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        SetEffect((int)(-1f * affectVal));
    }

    protected void SetEffect(int val)
    {
        BaseAttribute badAttr = new BaseAttribute();
        badAttr.magic = val;

        target.AddAttrBase(badAttr, true);
    }
}
