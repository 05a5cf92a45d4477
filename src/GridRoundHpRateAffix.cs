/*
 * Passes affectVal to DoModifyHpRate on its own actor each move round, skipping the change while
 * suspended or while the actor carries the ePetrochemical debuff.
 */
using UnityEngine;

//每轮移动恢复Hp（比率）
public class GridRoundHpRateAffix : GridRoundAffixBase
{
    public GridRoundHpRateAffix()
    {
        this.isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != this.target && !isSuspend && !target.HasDebuffState(ActorDebuffState.ePetrochemical))
        {
            this.target.DoModifyHpRate(this.affectVal);
        }

        Debug.Log("GridRoundHpRateAffix trigger!");
        return true;
    }

}
