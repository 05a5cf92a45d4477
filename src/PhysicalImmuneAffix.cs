/// <summary>
/// 物理免疫: the monster blocks every physical blow (block rate +100%).
/// </summary>
public class PhysicalImmuneAffix : AttributeAffixBase
{
    public PhysicalImmuneAffix(bool autoRefresh = false) : base()
    {
        this.isClear = autoRefresh;
    }

    protected override bool Init()
    {
        SetImmune(1f);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        SetImmune(-1f);
    }

    protected void SetImmune(float val)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.blkRate = val;
        owner.SetTempAttribute(baseAttr, this.isClear);
    }
}
