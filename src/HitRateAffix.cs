//命中
public class HitRateAffix : AttributeAffixBase
{
    public HitRateAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Only extAttr.hitRate is set on a fresh attribute, so SetTempAttribute receives just this
            // delta.
            at.extAttr.hitRate = val;
            this.target.SetTempAttribute(at, this.isClear);

            UnityEngine.Debug.Log("HitRateAffix trigger!");
        }
    }

}
