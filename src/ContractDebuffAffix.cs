/*
 * Self-targeted affix that adds affectVal to the target's experience rate on Init and subtracts
 * the same value on UnInit, after the base teardown, so the two cancel.
 */
using UnityEngine;

/// <summary>
/// 契约debuff词条
/// </summary>
public class ContractDebuffAffix : AffixSkillBase
{
    public ContractDebuffAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        SetEffect(affectVal);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        SetEffect(-1f * affectVal);
    }

    protected void SetEffect(float val)
    {
        BaseAttribute badAttr = new BaseAttribute();
        badAttr.extAttr.expRate = val;

        target.AddAttrBase(badAttr, true);
    }
}
