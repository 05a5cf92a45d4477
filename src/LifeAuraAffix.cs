/// <summary>
/// 生命光环 (elite): the other monsters of the floor have more life (max HP rate).
/// </summary>
public class LifeAuraAffix : AuraAffixBase<LifeAuraAffix>
{
    protected override void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.hpRate = val;
        monster.SetTempAttribute(attr, true);
    }
}
