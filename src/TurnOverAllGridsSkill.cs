/*
 * Targets the user and is refused with a localized tip when GameData.unblockGridList is empty;
 * DoWork runs only the base behaviour and then reports success.
 */
using System;
using UnityEngine;

public class TurnOverAllGridsSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TurnOverAllGridsSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // The base checks come first, so their tip is kept when they fail.
        if(!base.CheckIsTrigger(ref tips))
        { 
            return false;
        }


        if(GameData.unblockGridList.Count <= 0)
        {
            tips = Localization.Get("ppc_turnover_all");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        return true;
    }
}
