/*
 * Prop aimed at all monsters that is refused when GameData.GetCanUseListenMonster is empty. DoWork
 * shows the ice screen mask at once and runs DelayedFreeze as a coroutine hosted on the hero, so
 * the monster pass happens half a second later. For each living monster without eAllImmune, the
 * coroutine sets up the shared static HeroFrostSkill with that monster as its target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceCrystalSkill : PropSkillBase
{
    public IceCrystalSkill()
    {
        isTargetActive = false;
        isTargetAll = true;
    }

    protected static HeroFrostSkill root = new HeroFrostSkill();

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
        SkillFxManager.ShowIceScreenMaskFx();
        Hero hero = Hero.getInstance();
        hero.StartCoroutine(DelayedFreeze());
        return true;
    }

    IEnumerator DelayedFreeze()
    {
        yield return new WaitForSeconds(0.5f);
        // The list is fetched after the delay, so monsters that died in the meantime are filtered
        // out by the state check below.
        List<Monster> monsterList = GameData.GetCanUseListenMonster();
        for (int i = 0;i < monsterList.Count;i++)
        {
            Monster monster = monsterList[i];
            if (monster!=null && monster.state!= ActorState.eDied && !monster.HasBuffState(ActorBuffState.eAllImmune))
            {
                SkillBaseAttribute skillAttr = new SkillBaseAttribute();
                skillAttr.mpCost = 0;
                skillAttr.round = (int)attr.effectVal;
                root.isRestartable = true;
                root.isToggle = false;
                root.SetSkillAttr(skillAttr);
                root.SetOwner(Hero.getInstance());
                root.SetTarget(monster);
            }
        }
    }
}
