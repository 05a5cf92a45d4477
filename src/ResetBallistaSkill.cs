/*
 * Resets one ballista picked at random from BallistaAuxiliary.usedList. CheckIsTrigger blocks use
 * with a literal tip when that list is empty, and DoWork depends on that check because it indexes
 * the list without testing its count.
 */
using System;
using UnityEngine;

public class ResetBallistaSkill : PropSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public ResetBallistaSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }

        if(BallistaAuxiliary.usedList.Count <= 0)
        {
            tips = "No valid ballista";
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        // Integer Random.Range excludes the upper bound, so with three used ballistas the index is
        // 0, 1 or 2.
        int randomIndex = UnityEngine.Random.Range(0, BallistaAuxiliary.usedList.Count);
        BallistaAuxiliary ballista = BallistaAuxiliary.usedList[randomIndex];
        ballista.Reset();

        return true;
    }
}
