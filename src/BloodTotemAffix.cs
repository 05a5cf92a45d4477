/// <summary>
/// 血之图腾: the hero has more life (max HP rate +20%).
/// </summary>
public class BloodTotemAffix : TotemAffixBase
{
    protected override void Fill(BaseAttribute attr, int sign)
    {
        attr.extAttr.hpRate = 0.2f * sign;
    }
}
