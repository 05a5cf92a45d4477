//雷抗性
public class ResistThunderAffix : AttributeAffixBase
{
    public ResistThunderAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Stores affectVal as is in extAttr.resistRate of a new BaseAttribute, then applies it through
    /// SetTempAttribute with the constructor's isRefresh flag.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            UnityEngine.Debug.Log("ResistThunderAffix trigger!");
        }
    }

}
