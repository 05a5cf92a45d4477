/*
 * Restores the owner's Mp by the truncated affect value when the attacked target's state is eDied.
 * A null target returns false, and base.AutoWork is never called.
 */
using UnityEngine;

//击打后恢复魔力值（点数）
public class MpIncByKillAffix : CombatAttackAffixBase
{
    public MpIncByKillAffix()
        : base()
    {
    }

    public override bool AutoWork()
    {
        if (null == this.target)
        {
            return false;
        }

        if (ActorState.eDied == target.state)
        {
            //吸蓝
            this.owner.IncreaseMP((int)this.affectVal);
        }

        return true;
    }
}
