//智力
public class IntelligenceAffix : AttributeAffixBase
{
    public IntelligenceAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Truncated to int.
            at.intelligence = (int)val;
            this.target.SetTempAttribute(at, this.isClear);
            UnityEngine.Debug.Log("IntelligenceAffix trigger!");
        }
    }

}
