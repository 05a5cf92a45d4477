/// <summary>
/// 魔法图腾: the hero deals more magic damage (+20%).
/// </summary>
public class MagicTotemAffix : TotemAffixBase
{
    protected override void Fill(BaseAttribute attr, int sign)
    {
        attr.extAttr.mgRate = 0.2f * sign;
    }
}
