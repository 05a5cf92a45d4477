using UnityEngine;

public class DexAffix : AttributeAffixBase
{
    public DexAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Dex is truncated to an int, so 4.7 adds 4. isRefresh is passed on to SetTempAttribute.
            baseAttr.dex = (int)val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("DexAffix trigger!");
        }
    }
}
