//Mp上限
public class MpAffix : AttributeAffixBase
{
    public MpAffix(bool autoRefresh = false)
    {
        this.isClear = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute at = new BaseAttribute();
            // Max MP comes from the magic field, truncated to int.
            at.magic = (int)val;
            this.target.SetTempAttribute(at, this.isClear);
            UnityEngine.Debug.Log("MpAffix trigger!");
        }
    }

}
