//火抗性
public class ResistFireAffix : AttributeAffixBase
{
    public ResistFireAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Writes the shared resistRate field, not a fire-only one.
            at.extAttr.resistRate = val;
            this.target.SetTempAttribute(at, this.isClear);

            UnityEngine.Debug.Log("ResistFireAffix trigger!");
        }
    }

}
