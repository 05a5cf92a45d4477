/*
 * Prop aimed at all that kills every living non-boss monster from GameData.GetCanUseListenMonster
 * and sends an MP restore effect from each. It is refused with a tip when that list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicGiftSkill : PropSkillBase {

    public MagicGiftSkill()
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
            if (monster !=null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                monster.ChangeState(ActorState.eDied, true);
                // Called after the state change, passing the dead monster's own transform.
                MonsterBase.FlyRestoreMp(monster, monster.transform);
            }
        }
        return true;
    }
}
