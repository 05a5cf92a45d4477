/*
 * Self-targeted turn-over affix that, after each successful base step, calls DoModifyHpRate with
 * affectVal on the target unless the affix is suspended or the target is null.
 */
using UnityEngine;

/// <summary>
/// 回合结束，恢复一定量生命.
/// </summary>
public class GridRoundHRateAffix : GridTurnOverAffixBase
{
    public GridRoundHRateAffix()
        : base()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null && !isSuspend)
        {
            target.DoModifyHpRate(affectVal);
        }

        UnityEngine.Debug.Log("GridRoundHpAffix " + "trigger!");

        return true;
    }
}
