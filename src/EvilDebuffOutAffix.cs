/*
 * Self-targeted affix that adds affectVal, truncated to int, to the target's base hp on Init and
 * subtracts the same amount on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 汲血debuffOut，结束后恢复
/// </summary>
public class EvilDebuffOutAffix : AffixSkillBase
{
    public EvilDebuffOutAffix():base()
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
        badAttr.hp = val;

        target.AddAttrBase(badAttr, true);
    }
}
