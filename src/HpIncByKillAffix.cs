/*
 * Heals the owner by the truncated affectVal when the attacked target's state is eDied. A null
 * target returns false, and base.AutoWork is never called.
 */
using UnityEngine;

//击打后恢复生命值（点数）
public class HpIncByKillAffix : CombatAttackAffixBase
{
    public HpIncByKillAffix()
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
            //吸血
            this.owner.IncHp((int)this.affectVal);
            Debug.Log("HpIncByKillAffix Trigger");
        }

        return true;
    }

}
