//Mp上限
public class MpAffix : AttributeAffixBase
{
    public MpAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies the truncated value to BaseAttribute.magic as a temporary attribute, so 20.6 adds
    /// 20. isRefresh comes from the constructor's autoRefresh argument.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.magic = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);
            UnityEngine.Debug.Log("MpAffix trigger!");
        }
    }

}
