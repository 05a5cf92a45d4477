using UnityEngine;

public class CriticalAffix : AttributeAffixBase
{
    public CriticalAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Passes the rolled value as critical rate. isRefresh is passed on to SetTempAttribute.
            baseAttr.extAttr.criticalAtkRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("Critical Affix trigger!");
        }
    }
}
