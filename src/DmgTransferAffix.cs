using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 伤害转移: each blow it takes, by chance, is passed on: another living monster in sight loses the
/// rolled share of its life and the holder gets that HP back.
/// </summary>
public class DmgTransferAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state != ActorState.eDied && CommonUtils.RollChance(attr.triggerRate))
        {
            List<Actor> others = new List<Actor>();
            foreach (Actor monster in GameData.visiableMonsterList)
            {
                if (monster != owner && monster.state != ActorState.eDied)
                {
                    others.Add(monster);
                }
            }
            if (others.Count > 0)
            {
                owner.IncHp(others[Random.Range(0, others.Count)].DecHp(affectVal));
            }
        }
        return true;
    }
}
