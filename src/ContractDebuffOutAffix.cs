/*
 * Self-targeted affix that adds affectVal, truncated to int, to strength, dex, intelligence and
 * stamina on Init and removes the same amount on UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 契约debuffOut，结束后恢复
/// </summary>
public class ContractDebuffOutAffix : AffixSkillBase
{
    public ContractDebuffOutAffix():base()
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
        badAttr.strength = val;
        badAttr.dex = val;
        badAttr.intelligence = val;
        badAttr.stamina = val;

        target.AddAttrBase(badAttr, true);
        // Sets the blood item's base value from the stamina change times the hero's stamina-to-hp
        // factor, so UnInit passes a negative value.
        BloodItem.SetBaseVal(badAttr.stamina * Hero.getInstance().GetStamina2Hp());
    }
}
