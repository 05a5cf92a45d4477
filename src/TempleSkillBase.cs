/*
 * Base for temple blessings. The constructor wraps the temple record in a TempleSkillAttribute and
 * marks the skill as must-active and not limited. Init applies SetEffect once, and AutoWork calls
 * DisableEffect when the base reports false. Subclasses supply a matching SetEffect and
 * DisableEffect, and the static factory maps each TempleType to its subclass.
 */
using UnityEngine;

public class TempleSkillBase : SkillBase 
{
    //===================================Variable==================================//
    public TempleType type;


    
    //===================================Function==================================//
    
    private TempleSkillBase()
    {

    }

    public TempleSkillBase(TempleAttribute attr)
    {
        isMustActive = true;
        isLimitSkill = false;
        type = attr.type;
        SetSkillAttr(new TempleSkillAttribute(attr));
    }
    

    protected override bool Init()
    {
        if(!base.Init()) {return false;}

        //神殿技能生效阶段会操控，在回合开始阶段，并且这一势力是玩家，只执行一次这类技能。
        if(!isInitiativeInitial)
        {
            SetEffect();
            isInitiativeInitial = true;

            // Auxiliary statistics are recounted right after the effect is applied.
            AuxiliaryBase.StatisticsAuxiliary();
        }

        return true;
    }

    public override bool AutoWork()
    {
        // Whenever base AutoWork returns false, the bonus is removed before that false is passed
        // on.
        if(!base.AutoWork()) 
        {
            //结束的时候清楚buff
            DisableEffect();
            return false;
        }
        return true;
    }

    /// <summary>
    /// 设置技能效果
    /// </summary>
    public virtual void SetEffect()
    {}

    /// <summary>
    /// 技能失效
    /// </summary>
    public virtual void DisableEffect()
    {}


    /// <summary>
    /// Each TempleType builds its blessing; eRandom returns null, so callers must check for it.
    /// </summary>
    public static TempleSkillBase GenerateTempleSkillByAttrbute(TempleAttribute attr)
    {
        // Twelve types have cases; a value with no case falls through to null.
        switch(attr.type)
        {
            case TempleType.eLife:
                return new TempleSkillLife(attr);
            case TempleType.eMana:
                return new TempleSkillMagic(attr);
            case TempleType.eRune:
                return new TempleSkillRune(attr);
            case TempleType.eMoney:
                return new TempleSkillMoney(attr);
            case TempleType.eResist:
                return new TempleSkillResist(attr);
            case TempleType.eExp: return new TempleSkillExp(attr);
            case TempleType.eArmor: return new TempleSkillArmor(attr);
            case TempleType.eCombat: return new TempleSkillCombat(attr);
            case TempleType.eFire: return new TempleSkillFire(attr);
            case TempleType.eFrost: return new TempleSkillFrost(attr);
            case TempleType.ePoison: return new TempleSkillPoison(attr);
            case TempleType.eThunder: return new TempleSkillThunder(attr);
        }
        return null;
    }
}
