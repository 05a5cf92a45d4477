/// <summary>
/// 抗性光环 (elite): the other monsters of the floor resist magic better (resist rate).
/// </summary>
public class ResistAuraAffix : AuraAffixBase<ResistAuraAffix>
{
    protected override void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = val;
        monster.SetTempAttribute(attr, true);
    }
}
