/// <summary>
/// 魔法免疫: the monster shrugs off magic (resist rate +100%).
/// </summary>
public class MagicalImmuneAffix : AttributeAffixBase
{
    public MagicalImmuneAffix(bool autoRefresh = false) : base()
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
        baseAttr.extAttr.resistRate = val;
        owner.SetTempAttribute(baseAttr, this.isClear);
    }
}
