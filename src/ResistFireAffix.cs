//火抗性
public class ResistFireAffix : AttributeAffixBase
{
    public ResistFireAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies affectVal untruncated to extAttr.resistRate on a fresh BaseAttribute through
    /// SetTempAttribute, with isRefresh taken from the constructor's autoRefresh argument.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            UnityEngine.Debug.Log("ResistFireAffix trigger!");
        }
    }

}
