/*
 * After the base attack check passes, rolls attr.triggerRate and on success calls the target's
 * ReduceHp with affectVal, returning true either way.
 */
using UnityEngine;

//扣除Hp
public class HpDecAffix : CombatAttackAffixBase
{
    public HpDecAffix():base()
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
            this.target.ReduceHp(this.affectVal);
        }

        Debug.Log("HpDecAffix trigger!");
        return true;
    }

}
