/*
 * A temple that gives the hero an MpAffix cleared by level, valued 3, 2 or 1 by rune tier. minVal
 * and maxVal are equal, so the value is fixed.
 */
using UnityEngine;

public class ManaTempleAuxiliary : TempleAuxiliaryBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected override void GoldEffect()
    {
        base.GoldEffect();
        SetEffect(3f);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        SetEffect(2f);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        SetEffect(1f);
    }

    protected void SetEffect(float val)
    {
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = val;
        // The hero is both owner and target of the affix.
        MpAffix affix = new MpAffix(true);
        affix.isClearByLevel = true;
        affix.SetAffixAttr(baseAttri);
        affix.SetOwner(Hero.getInstance());
        affix.SetTarget(Hero.getInstance());
    }
}
