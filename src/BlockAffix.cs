using UnityEngine;

public class BlockAffix : AttributeAffixBase
{
    public BlockAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Passes the rolled value as block rate. isRefresh is passed on to SetTempAttribute.
            baseAttr.extAttr.blkRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
            Debug.Log("BlockAffix trigger!");
        }
    }
}
