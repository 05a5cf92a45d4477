using System.Collections;

/// <summary>
/// 闪避降低: while the holder lives and can act, the hero dodges less often.
/// Each holder gives its own value and takes it back when it dies or is suspended.
/// </summary>
public class DodgeDecAffix : HolderAuraAffixBase
{
    protected override IEnumerable Targets()
    {
        return new Actor[] { Hero.getInstance() };
    }

    // The hero's dodge falls by what the aura gives.
    protected override void SetEffect(Actor actor, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dodgeRate = -val;
        actor.SetTempAttribute(attr, true);
    }
}
