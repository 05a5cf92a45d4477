using UnityEngine;

public class ExpAffix : AttributeAffixBase
{
    public ExpAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Passes the rolled value as experience rate. isRefresh is passed on to
            // SetTempAttribute.
            baseAttr.extAttr.expRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("ExpAffix trigger!");
        }
    }
}
