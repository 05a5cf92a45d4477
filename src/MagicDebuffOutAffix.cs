/*
 * Self-targeted affix that adds affectVal, truncated to int, to the target's intelligence on Init
 * and removes the same amount on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 终焉卷轴debuffOut，结束后恢复
/// </summary>
public class MagicDebuffOutAffix : AffixSkillBase
{
    public MagicDebuffOutAffix():base()
    {		
        isTargetSelf = true;
    }

    /// <summary>
    /// Only intelligence changes here, not magic.
    /// </summary>
    protected override bool Init()
    {
        SetEffect((int)affectVal);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        // Negating before the cast keeps the amounts matched, e.g. 2.9 adds 2 and later removes 2.
        SetEffect((int)(-1f * affectVal));
    }

    protected void SetEffect(int val)
    {
        BaseAttribute badAttr = new BaseAttribute();
        badAttr.intelligence = val;

        target.AddAttrBase(badAttr, true);
    }
}
