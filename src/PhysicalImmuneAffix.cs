/// <summary>
/// 物理免疫: the monster blocks every physical blow (block rate +100%).
/// </summary>
public class PhysicalImmuneAffix : RateImmuneAffixBase
{
    public PhysicalImmuneAffix(bool autoRefresh = false) : base(autoRefresh)
    {
    }

    protected override void SetRate(BaseAttribute.ExtAttribute attr, float val)
    {
        attr.blkRate = val;
    }
}
