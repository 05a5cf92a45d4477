/*
 * Each trigger calls CMDOpenGrid on up to attr.targetNum grids chosen at random from
 * GameData.maskGridList. It runs only while a shared grid target exists and the affix is not
 * suspended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//翻两倍
public class GridRoundTwiceAffix : GridRoundAffixBase 
{
    public GridRoundTwiceAffix()
    {
    }

    public override bool AutoWork()
    {
        // Unlike the sibling move-round affixes, this one does not consult base.AutoWork.
        if (null == GridRoundAffixBase.sMaskGridTarget || isSuspend)
        {
            return false;
        }

        List<MaskGrid> grids = new List<MaskGrid>(GameData.maskGridList);
        List<MaskGrid> picked = null;
        // With 3 grids and targetNum 5, all three are opened. With 10 grids and targetNum 2, two
        // distinct grids are drawn.
        if (grids.Count <= attr.targetNum)
        {
            picked = grids;
        }
        else
        {
            picked = new List<MaskGrid>();
            //随机几个数
            for (int i = 0; i < attr.targetNum; i++)
            {
                //随机一个
                int n = UnityEngine.Random.Range(0, grids.Count);
                MaskGrid grid = grids[n];
                if (null != grid)
                {
                    picked.Add(grid);
                    // Removes from the copy only, so a grid is not picked twice.
                    grids.Remove(grid);
                }
            }
        }
        
        for (int i = 0; i < picked.Count; i++)
        {
            MaskGrid grid = picked[i];
            grid.CMDOpenGrid();            
        }
        
        Debug.Log("GridRoundTwiceAffix trigger!");
        return true;
    }

}
