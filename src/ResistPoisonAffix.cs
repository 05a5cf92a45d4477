//毒抗性
public class ResistPoisonAffix : AttributeAffixBase
{
    public ResistPoisonAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Puts the untruncated value into extAttr.resistRate on a new BaseAttribute and applies it
    /// with SetTempAttribute, using the isRefresh set by the constructor argument.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            UnityEngine.Debug.Log("ResistPoisonAffix trigger!");
        }
    }

}
