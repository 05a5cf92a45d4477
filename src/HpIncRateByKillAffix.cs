/*
 * Combat-attack affix that calls DoModifyHpRate with affectVal on the owner when the target has
 * died and a triggerRate roll passes; a null target returns false.
 */
using UnityEngine;

/// <summary>
/// 杀怪者生命值永久提升.
/// </summary>
public class HpIncRateByKillAffix : CombatAttackAffixBase
{
    public HpIncRateByKillAffix():base()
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
            owner.DoModifyHpRate(affectVal);
        }

        return true;
    }
}
