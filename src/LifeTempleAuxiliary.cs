/*
 * A temple that gives the hero an HP affix cleared by level. The rune tier sets its value to 30,
 * 20 or 10, and minVal equals maxVal so the value is fixed.
 */
using UnityEngine;

public class LifeTempleAuxiliary : TempleAuxiliaryBase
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
        SetEffect(30);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        SetEffect(20);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        SetEffect(10);
    }

    protected void SetEffect(float val)
    {
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = val;
        HpAffix affix;
        // The affix is bound to the hero as both owner and target.
        affix = new HpAffix(true);
        affix.isClearByLevel = true;
        affix.SetAffixAttr(baseAttri);
        affix.SetOwner(Hero.getInstance());
        affix.SetTarget(Hero.getInstance());       
    }
}
