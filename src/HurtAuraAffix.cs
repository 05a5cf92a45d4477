/// <summary>
/// 伤害光环: the hero's armour holds less (armour rate).
/// </summary>
public class HurtAuraAffix : HeroAuraAffixBase<HurtAuraAffix>
{
    protected override void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armorRate = val;
        Hero.getInstance().SetTempAttribute(attr, true);
    }
}
