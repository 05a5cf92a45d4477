/*
 * Combat-attack affix that, on a triggerRate roll, makes a follow-up main-hand hit on the target
 * worth affectVal times the main-hand attack value.
 */
using UnityEngine;

/// <summary>
/// 连携攻击效果词条
/// 普通攻击后，有40%概率出现连携攻击Link，造成20%的攻击力的魔法伤害（可以暴击）
/// 暂时只对英雄主手生效
/// </summary>
public class SecondAttackAffix : CombatAttackAffixBase
{
    public SecondAttackAffix():base()
    {

    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            // Rounded up, e.g. attack 37 and affectVal 0.2 give ceil(7.4) = 8.
            int atkVal = Mathf.CeilToInt(owner.GetAttackValue(EquipSlot.eMainHand) * affectVal);    

            owner.OnPhysicalAtk(EquipSlot.eMainHand);

            // Physical and magic modes call different Defense overloads, the magic one passing the
            // owner's magicType; any other mode deals no follow-up damage.
            if (owner.attackMode == AttackMode.ePhysicalAttack)
            {
                target.Defense(owner, atkVal, EquipSlot.eMainHand, false, true);
            }
            else if (owner.attackMode == AttackMode.eMagicAttack)
            {
                target.Defense(owner, atkVal, owner.magicType, EquipSlot.eMainHand, false, true);
            }         

            Debug.Log("SecondAttackAffix " + "trigger!");
        }

        return true;
    }
}
