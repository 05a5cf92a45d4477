/// <summary>
/// 首领魔法光环: while the boss lives and can act, the other monsters of the floor deal more magic
/// damage.
/// </summary>
public class MgAuraOfBossAffix : HolderAuraAffixBase
{
    protected override void SetEffect(Actor actor, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = val;
        actor.SetTempAttribute(attr, true);
    }
}
