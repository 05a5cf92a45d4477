/*
 * Prop aimed at all that strips monsters of their affixes. It is refused on boss floors and when
 * GameData.GetCanUseListenMonster is empty. DoWork stops all skills, erases affix entities and
 * sets eAllAffixLose on each living non-boss monster.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoseAllAffixSkill : PropSkillBase {

	public LoseAllAffixSkill()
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
            // Monsters already marked eAllAffixLose are skipped, so a second use does not repeat
            // the work on them.
            if (monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss && !monster.HasDebuffState(ActorDebuffState.eAllAffixLose))
            {
                monster.StopAllSkills();
                monster.EraseAllAffixEnt();
                monster.SetDebuffState(ActorDebuffState.eAllAffixLose, true);
            }
        }
        return true;
    }
}
