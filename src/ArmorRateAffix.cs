using UnityEngine;

public class ArmorRateAffix : AttributeAffixBase
{
    public ArmorRateAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Kept as a float rate, unlike ArmorAffix's truncated points.
            baseAttr.extAttr.armorRate = val;
            target.SetTempAttribute(baseAttr, this.isClear);
            Debug.Log("ArmorRateAffix trigger!");
        }
    }
}
