/*
 * Prop aimed at all that kills one randomly chosen hurt monster. CheckIsTrigger refuses it with a
 * tip when GetHurtedMonsters is empty, and DoWork rebuilds the same list and picks an index from
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillerByRandomSkill : PropSkillBase {

    public KillerByRandomSkill()
    {
        isTargetAll = true;
    }

    /// <summary>
    /// A monster counts as hurt when hpRate is below 1.0; dead ones are excluded.
    /// </summary>
    protected List<Monster> GetHurtedMonsters()
    {
        List<Monster> hurtedMonsters = new List<Monster>();
        List<Monster> monsters = GameData.GetCanUseListenMonster();
        foreach (Monster monster in monsters)
        {
            if (monster.state != ActorState.eDied && monster.hpRate < 1.0f)
            {
                hurtedMonsters.Add(monster);
            }
        }
        return hurtedMonsters;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        if (GetHurtedMonsters().Count <= 0)
        {
            tips = Localization.Get("ppc_no_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<Monster> monsters = GetHurtedMonsters();
        // Integer Random.Range excludes the upper bound, so with 3 hurt monsters the index is 0, 1
        // or 2. This step relies on CheckIsTrigger having found at least one.
        int index = Random.Range(0, monsters.Count);
        Monster monster = monsters[index];
        // The pick is re-checked, and DoWork returns true whether or not it killed.
        if (monster != null && monster.state != ActorState.eDied && monster.hpRate < 1.0f)
        {
            monster.ChangeState(ActorState.eDied, true);
        } 
        return true;
    }
}
