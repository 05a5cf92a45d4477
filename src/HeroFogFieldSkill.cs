/*
 * Slows monsters in the battle area one at a time. Init runs DoWork, which on its first trigger
 * starts SlowMonsters as a coroutine on the owner. For each monster the coroutine lowers speed by
 * fogSpeedVal, waits, then restores that speed before moving to the next, so at most one monster
 * is slowed at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroFogFieldSkill : SkillBase
{
    public HeroFogFieldSkill()
    {
        isAutoSkill = true;
        needRepeat = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        DoWork();

        return true;
    }

    public override bool DoWork()
    {
        if (CheckIsTrigger() && !isWorking)
        {
            isWorking = true;
            owner.StartCoroutine(SlowMonsters());
        }

        return base.DoWork();
    }

    IEnumerator SlowMonsters()
    {
        List<Monster> list = GameData.GetCanUseListenMonster();
        // Count taken once; the list is this call's own copy, so monsters that leave the floor
        // during the waits do not shorten it.
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            Monster monster = list[i];
            if (monster != null)
            {
                monster.addSpeedVal(-GameMacro.fogSpeedVal);

                // The wait is fogSpeedVal × fogDelayRate rounded up to whole seconds, for example
                // 3 × 0.5 = 1.5 giving 2.
                float delayedTime = Mathf.CeilToInt(GameMacro.fogSpeedVal * GameMacro.fogDelayRate);
                yield return new WaitForSeconds(delayedTime);
                // Unity's overloaded null test is also true for a destroyed monster, so a monster
                // that was destroyed during the wait is skipped here; otherwise the add mirrors
                // the earlier subtraction.
                if (monster != null)
                    monster.addSpeedVal(GameMacro.fogSpeedVal);
            }
        }
    }
}
