/// <summary>
/// 魔法光环: the other monsters of the floor deal more magic damage (magic damage rate).
/// </summary>
public class MgAuraAffix : AuraAffixBase<MgAuraAffix>
{
    protected override void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = val;
        monster.SetTempAttribute(attr, true);
    }
}
