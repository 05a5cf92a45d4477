/// <summary>
/// 闪避提升: the holder dodges more often (dodge rate); monsters and equipment both carry it.
/// </summary>
public class DodgeRateIncAffix : AttributeAffixBase
{
    public DodgeRateIncAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.dodgeRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
        }
    }
}
