/// <summary>
/// 攻击光环 (elite call to arms): the other monsters of the floor attack harder (attack rate).
/// </summary>
public class AtkAuraAffix : AuraAffixBase<AtkAuraAffix>
{
    protected override void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = val;
        monster.SetTempAttribute(attr, true);
    }
}
