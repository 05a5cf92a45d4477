/*
 * Attribute affix that puts the rolled value as armorRate into a temporary attribute on its
 * target. Init applies it with affectVal, and UnInit applies the negated value.
 */
using UnityEngine;

public class ArmorRateAffix : AttributeAffixBase
{
    public ArmorRateAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.armorRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("ArmorRateAffix trigger!");
        }
    }
}
