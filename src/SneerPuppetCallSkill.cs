using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a puppet for the hero on a random free grid from GameData.usableGridList.
/// </summary>
public class SneerPuppetCallSkill : PropSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public SneerPuppetCallSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        // Without a free grid the prop does nothing and stays.
        if (GameData.usableGridList.Count <= 0)
            return false;
        int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
        Vector2 gridPos = GameData.usableGridList[index];
        Actor puppet = Puppet.CreatePuppet(MaskGrid.GetMaskGrid((int)gridPos.x, (int)gridPos.y));
        Hero.getInstance().duplicateHero(ref puppet);
        puppet.RefreshInTheNextFrame();
        puppet.FitPosition();
        // The grid is taken out of the free list so later placements do not reuse it.
        GameData.usableGridList.Remove(gridPos);

        return true;
    }
}
