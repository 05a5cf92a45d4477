/*
 * On-attack affix that makes a living target take damage equal to the owner's current MP, rounded
 * up. The rolled value plays no part.
 */
using UnityEngine;

public class AttackDmgByMpAffix : CombatAttackAffixBase
{
    public AttackDmgByMpAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(owner.CurMp), EquipSlot.eMainHand, false, true);
        Debug.Log("AttackDmgByMpAffix trigger!");
        return true;
    }
}
