using UnityEngine;

public class AttackRateAffix : AttributeAffixBase
{
    public AttackRateAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Passes the rolled value as a rate. isRefresh is passed on to SetTempAttribute.
            baseAttr.extAttr.atkRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("AttackRateAffix trigger!");
        }
    }
}
