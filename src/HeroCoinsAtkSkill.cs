/*
 * Spends 500 gold coins to hit every monster in the battle area with coins. CheckIsTrigger needs
 * at least one monster and at least 500 coins. Init runs DoWork once; DoWork charges the coins and
 * starts a coroutine on the owner. That coroutine shows a coin attack on each listed monster in
 * turn, 0.25 s apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroCoinsAtkSkill : SkillBase
{
    public HeroCoinsAtkSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (GameData.GetCanUseListenMonster().Count <= 0 || GameData.userProperty.goldCoins < 500)
            return false;

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        //目前只评估一次, 所以先评估先。
        DoWork();

        return true;
    }

    public override bool DoWork()
    {
        if (CheckIsTrigger() && !isWorking)
        {
            // The -500 matches the 500-coin threshold tested in CheckIsTrigger.
            Hero.getInstance().ChangeProperty(-500, true);
            owner.StartCoroutine(ShowFx());

            isWorking = true;
        }

        return base.DoWork();
    }

    IEnumerator ShowFx()
    {
        List<Monster> list = GameData.GetCanUseListenMonster();
        // A fixed 200 damage is split across the monsters and rounded up: with 3 monsters each
        // takes ceil(66.67) = 67.
        int damage = Mathf.CeilToInt(200f / list.Count);
        int index = 0;
        while (index < list.Count)
        {
            Monster monster = list[index];
            SkillFxManager.ShowCoinsAtk(monster, damage);
            yield return new WaitForSeconds(0.25f);

            index++;
        }
    }
}
