/*
 * A temple whose rune, of any tier, raises one random totem. GenerateEffect picks a TotemType,
 * reads its data from GameData.totemMap and creates the matching affix with value 0, bound to the
 * hero with no target. It also copies the totem's name and detail into the temple's attributes,
 * and Stop suspends that affix.
 */
using UnityEngine;
using System;

public class TotemAuxiliary : TempleAuxiliaryBase
{
    protected AffixSkillBase rootSkill;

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
        GenerateEffect();
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        GenerateEffect();
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        GenerateEffect();
    }


    protected void GenerateEffect()
    {
        // Integer Random.Range excludes its upper bound, so values 1 to 5 are drawn.
        TotemType type = (TotemType)UnityEngine.Random.Range(1, 6);
        TotemAttribute totem = GameData.totemMap[type];
        switch (totem.type)
        {
            case TotemType.eAtkUpLockTotem:
                rootSkill = new AtkUpLockTotemAffix();
                break;
            case TotemType.eBloodTotem:
                rootSkill = new BloodTotemAffix();
                break;
            case TotemType.eHpRestoreLockTotem:
                rootSkill = new HpRestoreLockTotemAffix();
                break;
            case TotemType.eLuckyTotem:
                rootSkill = new LuckyTotemAffix();
                break;
            case TotemType.eMagicTotem:
                rootSkill = new MagicTotemAffix();
                break;
            default:
                break;
        }

        // Overwrites the temple's name and detail, so later displays of auxiliaryAttr show the
        // totem.
        auxiliaryAttr.name = totem.name;
        auxiliaryAttr.detail = totem.detail;
        AffixBaseAttribute affixAttr = new AffixBaseAttribute();
        affixAttr.minVal = affixAttr.maxVal = 0;
        rootSkill.SetAffixAttr(affixAttr);
        rootSkill.SetOwner(Hero.getInstance());
        rootSkill.SetTarget(null);
    }

    /// <summary>
    /// Needs a rune applied first, since rootSkill is only set in GenerateEffect.
    /// </summary>
    public void Stop()
    {
        rootSkill.Suspend();
    }
}
