//魔法伤害
public class MgAffix : AttributeAffixBase
{
    public MgAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Stored as a rate, kept as a float.
            at.extAttr.mgRate = val;
            this.target.SetTempAttribute(at, this.isClear);
            UnityEngine.Debug.Log("MgAffix trigger!");
        }
    }

}
