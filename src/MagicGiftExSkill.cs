/*
 * Prop aimed at all that, on a single roll for the whole board, may make every living non-boss
 * monster magical and swap its background sprite. It is refused with a tip when
 * GameData.GetCanUseListenMonster is empty, and it reports success even when the roll fails.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicGiftExSkill : PropSkillBase {

    public MagicGiftExSkill()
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
        // 20% chance for the whole board; isMagical marks monsters already converted so they are never
        // done twice.
        if (CommonUtils.RollChance(0.2f))
        {
            List<Monster> monsterList = GameData.GetCanUseListenMonster();
            for (int i = 0;i < monsterList.Count;i++)
            {
                Monster monster = monsterList[i];
                if (monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss && !monster.isMagical)
                {
                    monster.isMagical = true;
                    // The sprite name is looked up after isMagical is set, so GetBgSpriteName
                    // receives true.
                    monster.bgComponent.spriteName =  MonsterBase.GetBgSpriteName(monster.monsterLvlType, monster.isMagical);
                }
            }
        }
        return true;
    }
}
