/*
 * Fires a missile volley at random monsters once per working period. CheckIsTrigger needs at least
 * one monster in the battle area. Init calls DoWork, which starts ShowFx as a coroutine on the
 * owner. The volley has 3 missiles plus one per missile turret, each aimed at a random live
 * monster and launched 0.2 s after the previous one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroMissileSkill : SkillBase
{
    public HeroMissileSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        // 当前有怪物在战斗区域内, 则触发
        if (GameData.GetCanUseListenMonster().Count <= 0)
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
            //使用导弹
            DoAttack();

            isWorking = true;
        }

        return base.DoWork();
    }

    protected void DoAttack()
    {
        owner.StartCoroutine(ShowFx());
    }

    IEnumerator ShowFx()
    {
        // For example, a main-hand attack of 45 gives ceil(13.5) = 14 per missile.
        int damage = Mathf.CeilToInt(0.3f * owner.GetAttackValue(EquipSlot.eMainHand));

        // With 2 turrets the volley has 5 missiles.
        int missileNum = 3 + GameData.getMissileTurretNum();

        List<Monster> list = GameData.GetCanUseListenMonster();

        //进入数组随机抽取
        for (int j = 0; j < missileNum; j++)
        {
            // An empty list ends the volley early.
            if (list.Count <= 0)
                break;

            // Targets are drawn with replacement, so one monster can take several missiles; a null
            // or dead pick uses up a missile without waiting.
            int index = UnityEngine.Random.Range(0, list.Count);
            Actor monster = list[index];

            if (monster == null || monster.state == ActorState.eDied)
                continue;
            else
            {
                //暂时随机不同的元素
                MagicType magicType = (MagicType)UnityEngine.Random.Range((int)MagicType.ePhysics, (int)MagicType.eWind + 1);
                
                // 随机横竖动画
                bool isInverse = UnityEngine.Random.Range(0, 10) % 2 == 0;

                // The element is drawn from ePhysics through eWind inclusive (hence the +1), and
                // isInverse is true for the 5 even values of 0..9, so half the time.
                yield return new WaitForSeconds(0.2f);
                SkillFxManager.ShowMissile(owner, monster, damage, magicType, isInverse);
            }
        }
    }
}
