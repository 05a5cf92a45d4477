/*
 * Combat-attack affix that raises the magic UI value by affectVal, truncated to int, each time the
 * attacked target is dead; a null target returns false.
 */
using UnityEngine;

/// <summary>
/// 杀死活着的无特殊属性怪物，魔力值最大值+5点
/// </summary>
public class MbIncByKillAffix : CombatAttackAffixBase
{
    public MbIncByKillAffix():base()
    {

    }

    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }

        if (target.state == ActorState.eDied)
        {
            MagicBltUI.IncreaseVal((int)affectVal);
        }

        return true;
    }
}
