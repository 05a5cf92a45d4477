/// <summary>
/// 魔法免疫: the monster shrugs off magic (resist rate +100%).
/// </summary>
public class MagicalImmuneAffix : RateImmuneAffixBase
{
    public MagicalImmuneAffix(bool autoRefresh = false) : base(autoRefresh)
    {
    }

    protected override void SetRate(BaseAttribute.ExtAttribute attr, float val)
    {
        attr.resistRate = val;
    }
}
