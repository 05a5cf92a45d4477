using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Applies the helmet effect to every living non-boss monster on the board.
/// </summary>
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
        // Blocks use on an empty board so the prop is not spent for nothing.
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
            Monster car = monsterList[i];
            if (car != null && car.state != ActorState.eDied  && car.monsterLvlType!= MonsterLevelType.eBoss)
            {
                SkillFxManager.ShowMonsterErrortrHelmetFx(car);
            }
        }
        return true;
    }
}
