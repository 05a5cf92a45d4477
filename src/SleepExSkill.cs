/*
 * Puts every living listenable monster without all-immunity to sleep by reusing one static
 * SleepSkill. For each such monster, that skill gets a new one-round, zero-cost attribute, the
 * hero as owner and that monster as target. CheckIsTrigger rejects night battles without setting a
 * tip, and rejects an empty monster set with a localized tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SleepExSkill : PropSkillBase
{
    //===================================Variable==================================//
    protected static SleepSkill root = new SleepSkill();

    //===================================Function==================================//

    public SleepExSkill()
    {
        isTargetAll = true;
        isTargetActive = false;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips) || GameData.isNightBattle)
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
                    if(!monster.HasBuffState(ActorBuffState.eAllImmune))
                    {
                        // A new attribute is built per monster, so each pass hands root its own
                        // settings instead of sharing one attribute object.
                        SkillBaseAttribute attr = new SkillBaseAttribute();
                        attr.mpCost = 0;
                        attr.round = 1;
                        // These flags are set again on every pass, before SetSkillAttr, SetOwner
                        // and SetTarget.
                        root.isInitialSkill = true;
                        root.isAutoAddSkillEffect = false;
                        root.SetSkillAttr(attr);
                        root.SetOwner(Hero.getInstance());
                        root.SetTarget(monster);
                    }
                }
            }
        }

        return true;
    }
}
