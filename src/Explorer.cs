using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Monster affix: while its monster lives, each turned-over grid may (triggerRate) make it
/// open another clickable grid of the board.
/// </summary>
public class Explorer : GridTurnOverAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (isSuspend || owner == null || owner.state == ActorState.eDied
            || (attr != null && !CommonUtils.RollChance(attr.triggerRate)))
        {
            return true;
        }
        List<MaskGrid> grids = GridWork.FindEmptyGrids();
        if (grids.Count > 0)
        {
            grids[Random.Range(0, grids.Count)].CMDOpenGrid(false);
        }
        return true;
    }
}
