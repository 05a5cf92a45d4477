/*
 * Self-targeted turn-over affix that adds affectVal to the hero's physical damage buff each turn
 * and keeps the running total in curDmg so ResetTarget can take it all back.
 */
using UnityEngine;

/// <summary>
/// 回合结束，恢复一定量攻击力.
/// </summary>
public class GridRoundPhyDmgAffix : GridTurnOverAffixBase
{
    /// <summary>
    /// Running total of the bonus added, e.g. three turns at 4 leave 12, and ResetTarget then
    /// subtracts 12 and zeroes it.
    /// </summary>
    protected int curDmg;

    public GridRoundPhyDmgAffix()
        : base()
    {
        isTargetSelf = true;
        isResetByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null && !isSuspend)
        {
            Hero.getInstance().dmgPhyBuff += (int)affectVal;
            curDmg += (int)affectVal;
        }

        UnityEngine.Debug.Log("GridRoundPhyDmgAffix " + "trigger!");

        return true;
    }

    public override void ResetTarget()
    {
        base.ResetTarget();

        Hero.getInstance().dmgPhyBuff -= curDmg;
        curDmg = 0;
    }

    protected override void UnInit()
    {
        base.UnInit();

        // Runs after base teardown so the accumulated bonus is removed from the hero.
        ResetTarget();
    }
}
