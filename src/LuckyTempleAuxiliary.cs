/*
 * A temple that gives the hero an MFAffix cleared by level, valued 60, 40 or 20 for gold, silver
 * or copper runes. Equal minVal and maxVal fix the value.
 */
using UnityEngine;

public class LuckyTempleAuxiliary : TempleAuxiliaryBase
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
        SetEffect(60);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        SetEffect(40);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        SetEffect(20);
    }
    protected void SetEffect(float val)
    {
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = val;
        // Owner and target are both the hero.
        MFAffix affix = new MFAffix(true);
        affix.isClearByLevel = true;
        affix.SetAffixAttr(baseAttri);
        affix.SetOwner(Hero.getInstance());
        affix.SetTarget(Hero.getInstance());
    }
}
