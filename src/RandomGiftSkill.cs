/*
 * Turns every living, non-boss monster in the listenable set into a gift: the monster is set to
 * died and its cell gets either a blood pickup or a bomb trap, chosen by a separate coin flip per
 * monster. CheckIsTrigger refuses use, with a localized tip, when that set is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomGiftSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public RandomGiftSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // The base checks run first; when they fail, whatever tip the base wrote is kept.
        if(!base.CheckIsTrigger(ref tips))
        { 
            return false;
        }

        List<Monster> curMonsterList = GameData.GetCanUseListenMonster();
        if(curMonsterList.Count <= 0)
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
        for(int i = 0; i < monsterList.Count; i++)
        {
            Monster monster = monsterList[i];
            if(monster != null)
            {
                if(monster.state != ActorState.eDied)
                {
                    if(monster.monsterLvlType != MonsterLevelType.eBoss) //能转换为正常状态
                    {
                        monster.UpdateState(ActorState.eDied);
                        // The float overload of Random.Range can return any value from 0 to 1
                        // inclusive, so values below 0.5 give blood and the rest give a bomb trap,
                        // about an even split.
                        float rateInfo = UnityEngine.Random.Range(0f, 1f);
                        if(rateInfo < 0.5f) //生成血迹礼物
                        {
                            InteractivePool.GenerateBlood(monster.MatrixPos, true);
                        }
                        else //生成地雷礼物
                        {
                            InteractivePool.GenerateTrap(monster.MatrixPos, TrapType.eBombTrap, true);
                        }
                    }
                }
            }
        }

        return true;
    }
}
