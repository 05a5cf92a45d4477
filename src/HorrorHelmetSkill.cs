/*
 * Prop aimed at all monsters. CheckIsTrigger refuses it with a tip when
 * GameData.GetCanUseListenMonster returns an empty list, and DoWork shows the horror helmet effect
 * on each living non-boss monster in that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class HorrorHelmetSkill : PropSkillBase {

    public HorrorHelmetSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        if (GameData.GetCanUseListenMonster().Count <= 0)
        {
            tips = Localization.Get("ppc_no_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<Monster> monsterList = GameData.GetCanUseListenMonster();
        for (int i = 0;i < monsterList.Count;i++)
        {
            Monster monster = monsterList[i];
            // Bosses and dead entries are skipped, yet DoWork still returns true even if none
            // qualified.
            if (monster != null && monster.state != ActorState.eDied  && monster.monsterLvlType!= MonsterLevelType.eBoss)
            {
                SkillFxManager.ShowMonsterHorrorHelmetFx(monster);
            }
        }
        return true;
    }
}
