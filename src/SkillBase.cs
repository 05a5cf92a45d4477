using System.Collections.Generic;

/// <summary>
/// Base of the hero skills, the skills that props and affixes cast, and the temple blessings.
/// SetSkillAttr and SetOwner set it up; SetTarget starts it on the target, whose autowork list then
/// runs it (AutoWork) for attr.round rounds, calling DoWork each round when needRepeat is set.
/// When it ends, EndWork undoes its effect and it leaves the list.
/// </summary>
public class SkillBase : AutoWorkBase
{
    public SkillBaseAttribute attr; // round, mpCost, val
    public Actor target;
    public Actor owner;             // caster
    public BuffType passiveType = BuffType.eBuff;
    public bool isAutoSkill;        // cast on the caster, no target to pick
    public bool isSingleTarget;
    public bool needRepeat;         // DoWork again every round
    public bool isMustActive;
    public bool isLimitSkill;
    public bool isRestartable;      // cast again on a target that has it: restart its rounds
    public bool isToggle;           // cast again on a target that has it: end it
    protected bool isWorking;
    protected bool isInitiativeInitial;
    protected int curEffectCount;
    protected int leftRound;

    public void SetSkillAttr(SkillBaseAttribute attr)
    {
        this.attr = attr;
    }

    public void SetOwner(Actor caster)
    {
        owner = caster;
    }

    public virtual void SetTarget(Actor actor)
    {
        target = actor;
        Init();
    }

    /// <summary>
    /// Joins the target's autowork list. A skill already there is restarted (isRestartable), ended
    /// (isToggle) or left as it is.
    /// </summary>
    protected override bool Init()
    {
        if (target == null || target.state == ActorState.eDied)
            return false;

        if (target.autoworkList.Contains(this))
        {
            if (isToggle)
            {
                CancelSkill();
                return false;
            }
            if (!isRestartable)
                return false;
        }
        else
        {
            target.autoworkList.Add(this);
        }

        leftRound = attr != null ? attr.round : 0;
        return true;
    }

    public virtual bool DoWork()
    {
        return target != null && target.state != ActorState.eDied;
    }

    /// <summary>
    /// Undoes the skill's effect; each skill overrides it with its own undo.
    /// </summary>
    public virtual void EndWork()
    {
    }

    public override bool AutoWork()
    {
        if ((!needRepeat || DoWork()) && --leftRound > 0)
            return true;

        CancelSkill();
        return false;
    }

    public virtual bool CheckIsTrigger(Actor actor)
    {
        return actor != null && actor.state != ActorState.eDied;
    }

    public bool CheckIsTrigger()
    {
        return CheckIsTrigger(target);
    }

    /// <summary>
    /// Ends the skill now, if it is running.
    /// </summary>
    public void CancelSkill()
    {
        if (target == null || !target.autoworkList.Contains(this))
            return;

        EndWork();
        isWorking = false;
        UnInit();
    }

    protected override void UnInit()
    {
        target.autoworkList.Remove(this);
    }

    public bool IsWorking()
    {
        return isWorking;
    }

    /// <summary>
    /// True when the caster lacks the MP the skill costs.
    /// </summary>
    public bool LacksMp()
    {
        return attr != null && owner.CurMp < attr.mpCost;
    }

    /// <summary>
    /// The monsters the player may pick as target.
    /// </summary>
    public List<Monster> GetTargetableMonsters()
    {
        List<Monster> list = new List<Monster>();
        foreach (Monster monster in GameData.GetCanUseListenMonster())
        {
            if (CheckIsTrigger(monster))
                list.Add(monster);
        }
        return list;
    }

    /// <summary>
    /// Drops dead puppets from the puppet list, so that a new one can be called.
    /// </summary>
    protected void ReInitPuppet()
    {
        for (int i = GameData.puppetList.Count - 1; i >= 0; i--)
        {
            Actor puppet = GameData.puppetList[i] as Actor;
            if (puppet == null || puppet.state == ActorState.eDied)
                GameData.puppetList.RemoveAt(i);
        }
    }
}
