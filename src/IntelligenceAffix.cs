//智力
public class IntelligenceAffix : AttributeAffixBase
{
    public IntelligenceAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies a temporary intelligence bonus of the truncated value, 3.7 giving 3, through
    /// SetTempAttribute. isRefresh comes from the constructor's autoRefresh argument.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.intelligence = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);
            UnityEngine.Debug.Log("IntelligenceAffix trigger!");
        }
    }

}
