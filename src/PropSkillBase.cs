using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the prop skills of the prop bar (PropUI). A prop works on its owner (isTargetSelf), on
/// the whole board (isTargetAll), on a tile (isTargetGrid) or on a monster the player picks.
/// A use that works costs the prop's souls and one use; the prop leaves the bar after its last use.
/// </summary>
public class PropSkillBase
{
    public PropAttribute attr;
    public Actor owner;
    public Actor target;
    public GridBase gridTarget;
    public PropUI btnObj;
    public bool isTargetSelf;
    public bool isTargetAll;
    public bool isTargetGrid;
    public bool isTargetActive = true;  // false: the prop puts its target out of action
    protected int leftUseCount = 1;

    public void SetSkillAttr(PropAttribute attr)
    {
        this.attr = attr;
    }

    public void SetOwner(Actor actor)
    {
        owner = actor;
    }

    public int GetLeftUseCount()
    {
        return leftUseCount;
    }

    public void SetLeftUseCount(int count)
    {
        leftUseCount = count;
    }

    /// <summary>
    /// Whether the prop can be used now; tips gets the reason when not.
    /// </summary>
    public virtual bool CheckIsTrigger(ref string tips)
    {
        if (attr.GetFullCost() > MagicBltUI.MagicVal())
        {
            tips = Localization.Get("at_not_enough_soul");
            return false;
        }
        return true;
    }

    public virtual bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied;
    }

    public List<Monster> GetAvailableMonsters()
    {
        List<Monster> list = new List<Monster>();
        foreach (Monster monster in GameData.GetCanUseListenMonster())
        {
            if (CheckSkillCanEffectMonster(monster))
                list.Add(monster);
        }
        return list;
    }

    /// <summary>
    /// Uses the prop on actor (null for all-target props). False when the monster is not a valid
    /// target or the prop did not work, and the prop stays.
    /// </summary>
    public bool SetTarget(Actor actor)
    {
        if (!isTargetSelf && !isTargetAll && !CheckSkillCanEffectMonster(actor as Monster))
            return false;

        target = actor;
        if (!DoWork())
            return false;

        EndWork();
        return true;
    }

    public bool SetGrid(GridBase grid)
    {
        gridTarget = grid;
        if (!DoWork())
            return false;

        EndWork();
        return true;
    }

    /// <summary>
    /// The prop's effect. The base notes that a prop was used on this floor.
    /// </summary>
    public virtual bool DoWork()
    {
        GameData.isPropUsed = true;
        DataStatistics.data.usedProps++;
        return true;
    }

    /// <summary>
    /// Pays the souls and one use; the button hides after the last use.
    /// </summary>
    public virtual void EndWork()
    {
        MagicBltUI.DecreaseVal(attr.GetFullCost());
        leftUseCount--;
        attr.leftCount = leftUseCount;
        if (leftUseCount <= 0)
            btnObj.gameObject.SetActive(false);
    }
}
