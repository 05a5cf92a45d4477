//力量
public class StrengthAffix : AttributeAffixBase
{
    public StrengthAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Truncated to int.
            at.strength = (int)val;
            this.target.SetTempAttribute(at, this.isClear);
            UnityEngine.Debug.Log("StrengthAffix trigger!");
        }
    }

}
