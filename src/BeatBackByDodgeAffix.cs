/*
 * Strikes back after a dodge: if the owner dodged and a trigger-rate roll succeeds, it hits the
 * target with a share of its main-hand attack, physically or magically by attack mode.
 */
using UnityEngine;

public class BeatBackByDodgeAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (this.owner.beAttackState == BeAttackStatusType.eDodge && CommonUtils.RollChance(this.attr.triggerRate))
        {
            // Rounded up: attack 7 with affectVal 0.5 gives 3.5, so 4.
            int damage = Mathf.CeilToInt(this.owner.GetAttackValue(EquipSlot.eMainHand) * this.affectVal);
            this.owner.OnPhysicalAtk(EquipSlot.eMainHand);
            if (this.owner.attackMode == AttackMode.ePhysicalAttack)
            {
                this.target.Defense(this.owner, damage, EquipSlot.eMainHand, false, true);
            }
            else if (this.owner.attackMode == AttackMode.eMagicAttack)
            {
                this.target.Defense(this.owner, damage, this.owner.magicType, EquipSlot.eMainHand, false, true);
            }
        }
        return true;
    }
}
