using UnityEngine;

public class CoinAffix : AttributeAffixBase
{
    public CoinAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Passes the rolled value as coin rate. isRefresh is passed on to SetTempAttribute.
            baseAttr.extAttr.coinRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("CoinAffix trigger!");
        }
    }
}
