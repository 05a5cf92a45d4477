/*
 * On-attack affix that makes a living target take the rolled value, rounded up, as damage from the
 * owner, so 4.2 deals 5.
 */
using UnityEngine;

public class AttackDmgAffix : CombatAttackAffixBase
{
    public AttackDmgAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
        Debug.Log("AttackDmgAffix trigger!");
        return true;
    }
}
