/// <summary>
/// 幸运图腾: the hero finds more magic items (+20) and coins (+20%).
/// </summary>
public class LuckyTotemAffix : TotemAffixBase
{
    protected override void Fill(BaseAttribute attr, int sign)
    {
        attr.extAttr.mf = 20 * sign;
        attr.extAttr.coinRate = 0.2f * sign;
    }
}
