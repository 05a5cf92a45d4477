//魔法伤害
public class MgAffix : AttributeAffixBase
{
    public MgAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies affectVal untruncated to extAttr.mgRate as a temporary attribute, so fractional
    /// rates such as 0.15 survive. isRefresh comes from the constructor.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.mgRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);
            UnityEngine.Debug.Log("MgAffix trigger!");
        }
    }

}
