/*
 * Reveals one randomly chosen grid that is bound to a prop, through the shared help behaviour, and
 * reports success even when the board has no prop grids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropMarkSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public PropMarkSkill()
    {
        isTargetAll = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<MaskGrid> propList = GridWork.GetGridListByBindType(MaskGridBindType.eProp);
        if(CommonUtils.HasAny(propList))
        {
            // Integer Random.Range excludes the upper bound, so with four prop grids the index is
            // 0 to 3.
            int index = UnityEngine.Random.Range(0, propList.Count);
            MaskGrid grid = propList[index];
            HelpBehavior.GetInstance().ShowProps(new List<MaskGrid>(){grid});
        }

        return true;
    }
}
