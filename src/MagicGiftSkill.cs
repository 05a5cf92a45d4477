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
                monster.__n084fed08b978af4d7d196a74(ActorState.eDied, true);
                // Runs after the kill call, once per non-boss monster.
                MonsterBase.lc(monster, monster.transform);
            }
        }
        return true;
    }
}
