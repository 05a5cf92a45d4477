/// <summary>
/// 攻击图腾: the hero attacks harder (attack rate +20%).
/// </summary>
public class AtkUpLockTotemAffix : TotemAffixBase
{
    protected override void Fill(BaseAttribute attr, int sign)
    {
        attr.extAttr.atkRate = 0.2f * sign;
    }
}
