using UnityEngine;

public class ArmorAffix : AttributeAffixBase
{
    public ArmorAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // The value is truncated to an int, so 3.9 gives 3 armor. isRefresh is passed on to
            // SetTempAttribute.
            baseAttr.extAttr.armor = (int)val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("ArmorAffix trigger!");
        }
    }
}
