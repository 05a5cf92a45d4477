/*
 * Given a non-null target, spreads extra damage to monsters from GameData.GetCanUseListenMonster.
 * It hits all of them if there are no more than attr.targetNum, and otherwise that many drawn at
 * random without repeats. Each takes one shared damage figure as physical or magic damage,
 * following the owner's attack mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//溅射
public class SputterAffix : CombatAttackAffixBase
{
    public SputterAffix()
        : base()
    {
    }

    public override bool AutoWork()
    {
        if (null == this.target)
        {
            return false;
        }
        List<Monster> monsters = GameData.GetCanUseListenMonster();
        List<Monster> picked = null;
        if (monsters.Count <= attr.targetNum)
        {
            picked = monsters;
        }
        else
        {
            picked = new List<Monster>();
            //随机几个数
            for (int i = 0; i < attr.targetNum; i++)
            {
                //随机一个
                int n = UnityEngine.Random.Range(0, monsters.Count);
                Monster monster = monsters[n];
                if (null != monster)
                {
                    picked.Add(monster);
                    // Removes it from the new list GetCanUseListenMonster made, so a monster is
                    // not picked twice.
                    monsters.Remove(monster);
                }
            }
        }

        // Computed once for all hits: CalcAtkNum 41 with affectVal 0.3 gives 12.3, rounded up to
        // 13.
        int damage = Mathf.CeilToInt(owner.CalcAtkNum() * affectVal);
        for (int i = 0; i < picked.Count; i++)
        {
            Monster monster = picked[i];
            // OnPhysicalAtk runs for each picked monster even in magic mode, and an attack mode
            // other than these two deals no damage.
            owner.OnPhysicalAtk(EquipSlot.eMainHand);

            if (AttackMode.ePhysicalAttack == owner.attackMode)
            {
                monster.Defense(this.owner, damage, EquipSlot.eMainHand, false, true);
            }
            else if (AttackMode.eMagicAttack == owner.attackMode)
            {
                monster.Defense(this.owner, damage, owner.magicType, EquipSlot.eMainHand, false, true);
            }
        }

        Debug.Log("SputterAffix trigger! count = " + picked.Count);
        return true;
    }

}
