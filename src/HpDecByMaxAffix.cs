/*
 * After the base attack check passes, rolls attr.triggerRate and on success calls the target's
 * DecHp with affectVal, returning true either way.
 */
using UnityEngine;

//扣除Hp
public class HpDecByMaxAffix : CombatAttackAffixBase
{
    public HpDecByMaxAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(this.attr.triggerRate))
        {
            this.target.DecHp(affectVal);
        }

        Debug.Log("HpDecByMaxAffix trigger!");
        return true;
    }

}
