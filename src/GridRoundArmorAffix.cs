using UnityEngine;

/// <summary>
/// 回合结束，恢复一定量防御.
/// </summary>
public class GridRoundArmorAffix : GridTurnOverAffixBase
{
    public GridRoundArmorAffix()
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

        // Writes to Hero.getInstance(), not target, so it only ever affects the hero.
        if (!isSuspend)
        {
            Hero.getInstance().SetArmorSunderPoint((int)affectVal);
        }

        UnityEngine.Debug.Log("GridRoundMpAffix " + "trigger!");

        return true;
    }
}
