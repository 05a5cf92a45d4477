using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// An item: its equipment row (read through the EquipAttribute view of EquipBaseAttribute) and,
/// once a hero owns it, its user equipment id and rolled affixes. The inherited attributes are
/// the item's own bonus. Worn and valid (requirements met), its affixes work for the owner.
/// </summary>
public class EquipAttribute : BaseAttribute
{
    // Attack bonus per point of strength (melee), dex (ranged) and intelligence (magic).
    public const int STR_2_PHY_CLOSE = 1;
    public const int DEX_2_PHY_REMOTE = 1;
    public const int INTL_2_MAG_REMOTE = 1;

    public int id;
    public int userEquipId;
    public string name;
    public string nameEn;
    public string spriteName;
    public EquipType type;
    public EquipSubType subType;
    public EquipClassType classType;
    public EquipSlot slot;
    public EquipSlot curEquipedSlot;
    public EquipQuality quality;
    public WeaponByHand weaponByHand;
    public AttackMode attackMode;
    public AttackRange attackRange;
    public MagicType magicType;
    public int level;
    public int reqStrength;
    public int reqDex;
    public int reqIntelligence;
    public int reqStamina;
    public int minAtk;
    public int maxAtk;
    public int price;
    public List<EquipPrefixAttribute> prefixList = new List<EquipPrefixAttribute>();
    public List<EquipSuffixAttribute> suffixList = new List<EquipSuffixAttribute>();
    [XmlIgnore]
    public Hero owner;
    public bool isPutOn;
    public bool isBackup;
    public bool isValid;

    protected List<AffixSkillBase> affixList = new List<AffixSkillBase>();

    public int GetMinATK()
    {
        return minAtk;
    }

    public int GetMaxATK()
    {
        return maxAtk;
    }

    /// <summary>
    /// The owner's attack bonus for this weapon: intelligence for magic, dex for ranged, strength
    /// for melee.
    /// </summary>
    public int GetAttrBonus()
    {
        if (owner == null)
        {
            return 0;
        }
        if (attackMode == AttackMode.eMagicAttack)
        {
            return INTL_2_MAG_REMOTE * owner.fullAttr.intelligence;
        }
        if (attackRange == AttackRange.eRemote)
        {
            return DEX_2_PHY_REMOTE * owner.fullAttr.dex;
        }
        return STR_2_PHY_CLOSE * owner.fullAttr.strength;
    }

    public bool IsfitRequire(Hero hero)
    {
        return hero.fullAttr.strength >= reqStrength && hero.fullAttr.dex >= reqDex
            && hero.fullAttr.intelligence >= reqIntelligence && hero.fullAttr.stamina >= reqStamina;
    }

    /// <summary>
    /// Wears the item; it works while the owner meets the requirements (isValid): its own numbers
    /// (armour ...) join the owner's bonus and its affixes start working. isRefresh recomputes
    /// the owner's attributes.
    /// </summary>
    public void PutOn(bool isRefresh = true)
    {
        if (isPutOn && isValid)
        {
            return;
        }
        isPutOn = true;
        isValid = owner != null && IsfitRequire(owner);
        if (!isValid)
        {
            return;
        }
        owner.SetTempAttribute(this, false);
        foreach (EquipPrefixAttribute prefix in prefixList)
        {
            AddAffix(EquipPrefixFactory.GenerateByType(prefix.type), prefix);
        }
        foreach (EquipSuffixAttribute suffix in suffixList)
        {
            AddAffix(EquipSuffixFactory.GenerateByType(suffix.type), suffix);
        }
        if (isRefresh)
        {
            owner.RefreshEquipBonus(false, false);
        }
    }

    /// <summary>
    /// Stops the item's effect; isStillOn keeps it worn but not valid (requirements no longer
    /// met). Taken off, it stays valid, so that the owner's check of the worn items
    /// (Hero.FlushEquipState) does not put it back on while it is still listed (SwitchEquip).
    /// </summary>
    public void GetOff(bool isRefresh = true, bool isStillOn = false)
    {
        bool isWorking = isPutOn && isValid;
        isPutOn = isStillOn;
        isValid = isValid && !isStillOn;
        if (!isWorking)
        {
            return;
        }
        if (owner != null)
        {
            BaseAttribute minus = new BaseAttribute();
            minus.Add(this, -1);
            owner.SetTempAttribute(minus, false);
        }
        foreach (AffixSkillBase affix in affixList)
        {
            affix.RemoveTarget();
        }
        affixList.Clear();
        if (isRefresh && owner != null)
        {
            owner.RefreshEquipBonus(false, false);
        }
    }

    protected void AddAffix(AffixSkillBase affix, AffixBaseAttribute attr)
    {
        if (affix == null)
        {
            return;
        }
        affix.SetAffixAttr(attr);
        affix.SetOwner(owner);
        if (affix.isTargetSelf)
        {
            affix.SetTarget(owner);
        }
        affixList.Add(affix);
    }

    /// <summary>
    /// A copy with its own affix lists (the owner is not copied).
    /// </summary>
    public EquipAttribute DeepClone()
    {
        return XmlWork.Convert2Obj<EquipAttribute>(XmlWork.Convert2String<EquipAttribute>(this));
    }

    /// <summary>
    /// What the shop asks: the current price times the quality (normal 1 .. unique 4).
    /// </summary>
    public int GetSalePrice()
    {
        return price * UnityEngine.Mathf.Max(1, (int)quality);
    }

    /// <summary>
    /// What the hero gets for selling it: half the sale price.
    /// </summary>
    public int GetPrice()
    {
        return GetSalePrice() / 2;
    }
}
