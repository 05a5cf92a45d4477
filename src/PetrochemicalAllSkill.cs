/*
 * Prop aimed at all that petrifies monsters; it is refused on boss floors and when
 * GameData.GetCanUseListenMonster is empty. DoWork acts on each living non-boss monster that holds
 * no key, lacks eAllImmune and is not already petrified. It sets ePetrochemical, updates the
 * monster's grid cell, reports it to RandomTask and hides its domain marker.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetrochemicalAllSkill : PropSkillBase {

	public PetrochemicalAllSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // Refused silently while GameData.isBossFloor is set, with no tip.
        if (!base.CheckIsTrigger(ref tips) || GameData.isBossFloor)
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
        for (int i = 0; i < monsterList.Count; i++)
        {
            Monster monster = monsterList[i];
            // Key holders are left alone, and the already-petrified check stops a second use from
            // repeating the RandomTask report.
            if (monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss && !monster.isHasKey && !monster.HasBuffState(ActorBuffState.eAllImmune) && !monster.HasDebuffState(ActorDebuffState.ePetrochemical))
            {
                monster.SetDebuffState(ActorDebuffState.ePetrochemical, true);
                GridWork.UpdateGridActor((int)monster.matrixPos.x, (int)monster.matrixPos.y, true, false, false);
                RandomTask.SendMonsterPetrochemical(monster);
                monster.ShowDomainMarker(false);
            }
        }
        return true;
    }
}
