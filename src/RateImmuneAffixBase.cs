/// <summary>
/// A monster's immunity by a rate: 100% more of it while the affix works.
/// </summary>
public abstract class RateImmuneAffixBase : AttributeAffixBase
{
    protected RateImmuneAffixBase(bool autoRefresh) : base()
    {
        this.isRefresh = autoRefresh;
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
        SetRate(baseAttr.extAttr, val);
        owner.SetTempAttribute(baseAttr, this.isRefresh);
    }

    protected abstract void SetRate(BaseAttribute.ExtAttribute attr, float val);
}
