/// <summary>
/// 首领攻击光环: while the boss lives and can act, the other monsters of the floor attack harder.
/// </summary>
public class AtkAuraOfBossAffix : HolderAuraAffixBase
{
    protected override void SetEffect(Actor actor, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = val;
        actor.SetTempAttribute(attr, true);
    }
}
