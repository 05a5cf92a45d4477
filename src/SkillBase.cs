using System.Collections.Generic;

/// <summary>
/// Base of the hero skills, the skills that props and affixes cast, and the temple blessings.
/// acc(attr) and acc(caster) set it up; SetTarget starts it on the target, whose autowork list then
/// runs it (AutoWork) for abk.round rounds, calling DoWork each round when needRepeat is set.
/// When it ends, EndWork undoes its effect and it leaves the list.
/// </summary>
public class SkillBase : AutoWorkBase
{
    public SkillBaseAttribute abk;  // round, mpCost, val
    public Actor abr;               // target
    public Actor owner;             // caster
    public BuffType passiveType = BuffType.eBuff;
    public bool isAutoSkill;        // cast on the caster, no target to pick
    public bool isSingleTarget;
    public bool needRepeat;         // DoWork again every round
    public bool isMustActive;
    public bool isLimitSkill;
    public bool abn;                // cast again on a target that has it: restart its rounds
    public bool abt;                // cast again on a target that has it: end it
    protected bool isWorking;
    protected bool isInitiativeInitial;
    protected int curEffectCount;
    protected int leftRound;

    public void acc(SkillBaseAttribute attr)
    {
        abk = attr;
    }

    public void acc(Actor caster)
    {
        owner = caster;
    }

    public virtual void SetTarget(Actor actor)
    {
        abr = actor;
        Init();
    }

    /// <summary>
    /// Joins the target's autowork list. A skill already there is restarted (abn), ended (abt) or
    /// left as it is.
    /// </summary>
    protected override bool Init()
    {
        if (abr == null || abr.state == ActorState.eDied)
            return false;

        if (abr.autoworkList.Contains(this))
        {
            if (abt)
            {
                CancelSkill();
                return false;
            }
            if (!abn)
                return false;
        }
        else
        {
            abr.autoworkList.Add(this);
        }

        leftRound = abk != null ? abk.round : 0;
        return true;
    }

    public virtual bool DoWork()
    {
        return abr != null && abr.state != ActorState.eDied;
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
        return CheckIsTrigger(abr);
    }

    /// <summary>
    /// Ends the skill now, if it is running.
    /// </summary>
    public void CancelSkill()
    {
        if (abr == null || !abr.autoworkList.Contains(this))
            return;

        EndWork();
        isWorking = false;
        UnInit();
    }

    protected override void UnInit()
    {
        abr.autoworkList.Remove(this);
    }

    public bool bkb()
    {
        return isWorking;
    }

    /// <summary>
    /// True when the caster lacks the MP the skill costs.
    /// </summary>
    public bool acd()
    {
        return abk != null && owner.CurMp < abk.mpCost;
    }

    /// <summary>
    /// The monsters the player may pick as target.
    /// </summary>
    public List<Monster> __n4bf5122f344554c53bde2ebb()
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
