//雷抗性
public class ResistThunderAffix : AttributeAffixBase
{
    public ResistThunderAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Writes the shared resistRate field.
            at.extAttr.resistRate = val;
            this.target.SetTempAttribute(at, this.isClear);

            UnityEngine.Debug.Log("ResistThunderAffix trigger!");
        }
    }

}
