//力量
public class StrengthAffix : AttributeAffixBase
{
    public StrengthAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies a temporary strength bonus of the truncated value, 6.9 giving 6, through
    /// SetTempAttribute, with isRefresh from the constructor's autoRefresh argument.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.strength = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);
            UnityEngine.Debug.Log("StrengthAffix trigger!");
        }
    }

}
