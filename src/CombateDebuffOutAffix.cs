/*
 * Self-targeted affix that adds affectVal, truncated to int, to the target's strength and
 * intelligence on Init and removes it on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 刃斗士的debuffOut，结束后恢复
/// </summary>
public class CombateDebuffOutAffix : AffixSkillBase
{
    public CombateDebuffOutAffix():base()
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

        // Negating before the cast keeps both steps equal, e.g. affectVal 3.7 adds 3 and later
        // removes 3.
        SetEffect((int)(-1f * affectVal));
    }

    protected void SetEffect(int val)
    {
        BaseAttribute badAttr = new BaseAttribute();
        badAttr.strength = val;
        badAttr.intelligence = val;

        target.AddAttrBase(badAttr, true);
    }
}
