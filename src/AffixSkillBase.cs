/*
 * Holds the state shared by every affix: the rolled affectVal, the owner, the target and the
 * suspend flag. SetAffixAttr should run before SetTarget. SetTarget calls Init, which subclasses
 * use to apply the effect, and before a roll affectVal is still -1. RemoveTarget calls UnInit.
 */
using UnityEngine;

/// <summary>
/// 词缀技能与一般技能的不同之处：
/// 1.词缀技能在生效前就配置了具体效果。生效时会根据具体效果进行重载即可。
/// 2.词缀技能生效与一般技能不同，不需要释放过程。
/// </summary>
public class AffixSkillBase : AutoWorkBase
{
    public AffixBaseAttribute attr;
    public AffixUsageType usageType;
    public Actor target;
    public Actor owner;
    public bool isTargetSelf; //词缀目标是否是自己
    public bool isClearByLevel;	//切换关卡时，是否清除（默认为false）
    public bool isResetByLevel;	//每一关卡开始时，是否重置（不起结束时的效果）
    protected bool isUsed;
    protected bool isSuspend;
    public GodBuffAttribute godBuff;
    protected float affectVal = -1; //实际生效值

    #region Interface
    public virtual void SetAffixAttr(AffixBaseAttribute attr)
    {
        this.attr = attr;
        RollAffectVal();
    }

    public virtual void SetTarget(Actor actor)
    {
        this.target = actor;
        Init();
    }

    public virtual void RemoveTarget()
    {
        UnInit();
    }

    public virtual void ResetTarget()
    {
    }

    public virtual void SetOwner(Actor actor)
    {
        this.owner = actor;
    }

    /// <summary>
    /// If attr is null or maxVal is below minVal, the value is 0, so min 8 and max 3 give 0. Equal
    /// bounds give that bound, so 5 and 5 give 5. Otherwise Random.Range picks a value between
    /// them.
    /// </summary>
    protected void RollAffectVal()
    {
        if (attr == null || attr.maxVal < attr.minVal)
        {
            affectVal = 0;
        }
        else if (attr.minVal == attr.maxVal)
        {
            affectVal = attr.maxVal;
        }
        else
        {
            affectVal = Random.Range(attr.minVal, attr.maxVal);
        }
    }

    public virtual void Resume()
    {
        this.isSuspend = false;
    }

    public virtual void Suspend()
    {
        this.isSuspend = true;
    }

    public virtual void OnPetrochemicalDebuffSet()
    {
    }
    #endregion
}
