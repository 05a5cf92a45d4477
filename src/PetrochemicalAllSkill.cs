using System.Collections.Generic;
using UnityEngine;

public class PetrochemicalAllSkill : PropSkillBase {

	public PetrochemicalAllSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // Refused silently while GameData.sx is set, with no tip.
        if (!base.CheckIsTrigger(ref tips) || GameData.sx)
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
            Monster car = monsterList[i];
            // Monsters holding keys, immune monsters and those already petrified are skipped.
            if (car != null && car.state != ActorState.eDied && car.monsterLvlType != MonsterLevelType.eBoss && !car.isHasKey && !car.HasBuffState(ActorBuffState.eAllImmune) && !car.HasDebuffState(ActorDebuffState.ePetrochemical))
            {
                car.SetDebuffState(ActorDebuffState.ePetrochemical, true);
                GridWork.yh((int)car.matrixPos.x, (int)car.matrixPos.y, true, false, false);
                RandomTask.SendMonsterPetrochemical(car);
                car.ShowDomainMarker(false);
            }
        }
        return true;
    }
}
