/*
 * Drains Hp from its own actor on each move round and shows in red the amount DecHp reports as
 * lost. It also sets isClearByLevel.
 */
using UnityEngine;

//每轮移动扣除Hp
public class GridRoundHpDecAffix : GridRoundAffixBase
{
    public GridRoundHpDecAffix()
    {
        this.isTargetSelf = true;
        this.isClearByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != this.target && !isSuspend)
        {
            int lost = target.DecHp(affectVal);
            this.target.ShowDmg(lost.ToString(), Color.red);
        }

        Debug.Log("GridRoundHpDecAffix trigger!");
        return true;
    }

}
