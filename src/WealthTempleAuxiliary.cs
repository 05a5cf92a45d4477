/*
 * A temple that gives the hero a CoinBonusAffix cleared by level, valued 0.15, 0.1 or 0.05 by rune
 * tier. Equal minVal and maxVal fix the value.
 */
using UnityEngine;

public class WealthTempleAuxiliary : TempleAuxiliaryBase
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
        SetEffect(0.15f);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        SetEffect(0.1f);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        SetEffect(0.05f);
    }

    protected void SetEffect(float val)
    {
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = val;
        // Unlike the other temple affixes here, this one is built with the parameterless
        // constructor.
        CoinBonusAffix affix = new CoinBonusAffix();
        affix.isClearByLevel = true;
        affix.SetAffixAttr(baseAttri);
        affix.SetOwner(Hero.getInstance());
        affix.SetTarget(Hero.getInstance());
    }
}
