//命中
public class HitRateAffix : AttributeAffixBase
{
    public HitRateAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            // Only extAttr.hitRate is set on a fresh attribute, so SetTempAttribute receives just this
            // delta.
            baseAttr.extAttr.hitRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            UnityEngine.Debug.Log("HitRateAffix trigger!");
        }
    }

}
