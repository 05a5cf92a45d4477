/*
 * Heals its own actor on each move round, after the base check passes and while not suspended, by
 * affectVal rounded up, so 2.1 heals 3.
 */
using UnityEngine;

//每轮移动恢复Hp
public class GridRoundHpAffix : GridRoundAffixBase
{
    public GridRoundHpAffix()
    {
        this.isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != this.target && !isSuspend)
        {
            this.target.IncHp(Mathf.CeilToInt(this.affectVal));
        }

        Debug.Log("GridRoundHpAffix trigger!");
        return true;
    }

}
