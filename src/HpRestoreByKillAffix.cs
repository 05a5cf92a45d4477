/*
 * Combat-attack affix that heals the owner by affectVal, truncated to int, when the target has
 * died and a triggerRate roll passes; a null target returns false.
 */
using UnityEngine;

/// <summary>
/// 杀怪者会恢复一定数量生命(不会影响最大生命)
/// </summary>
public class HpRestoreByKillAffix : CombatAttackAffixBase
{
    public HpRestoreByKillAffix():base()
    {
    }

    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }

        if (target.state == ActorState.eDied
            && CommonUtils.RollChance(attr.triggerRate))
        {
            owner.IncHp((int)affectVal);
        }

        return true;
    }   
}
