/*
 * On-hit affix that sends the owner's realDmgBack to a living target as damage when it is above
 * zero. The log shows affectVal, not the damage dealt.
 */
using UnityEngine;

/// <summary>
///反弹词缀
/// </summary>
public class BounceAffix : CombatBeAttackAffixBase
{
    public BounceAffix()
    {

    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.realDmgBack > 0)
            target.Defense(owner, owner.realDmgBack, EquipSlot.eMainHand, false, true);

        Debug.Log("Bounce Affix trigger! Dmg = " + affectVal);
        return true;
    }
}
