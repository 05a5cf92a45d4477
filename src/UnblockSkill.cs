/*
 * Unblocks the whole terrain block that contains the targeted grid, then marks it. Each grid of
 * the block that is not already unblocked gets the unblock state, its sprite and an explore draw
 * on the mask. Then an unblock mark is placed on the target, and that cell is removed from
 * GameData.usableGridList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnblockSkill : PropSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public UnblockSkill()
    {
        isTargetGrid = true;
    }
 
    public override bool DoWork()
    {
        base.DoWork();
        if(gridTarget != null)
        {
            //管理区块
            List<MaskGrid> sameBlockList = GridWork.FindSameTerrainBlock((gridTarget.MatrixPos));
            foreach(MaskGrid grid in sameBlockList)
            {
                // Grids that are already unblocked are skipped, so repeated use does not redraw
                // them.
                if(grid.gridState != GridState.eUnblock) //修改阻碍状态
                {
                    grid.gridState = GridState.eUnblock;
                    grid.RefreshGridStateSprite(GridState.eUnblock);
                    MaskControl.instance.DrawGrid((int)grid.MatrixPos.x, (int)grid.MatrixPos.y, MaskExploreType.eExplore);
                }
            }

            
            //标记区块
            GameObject markRes = Resources.Load<GameObject>(GameData.GetBattlePath("unblock_mark"));
            GameObject markObj = UnityEngine.Object.Instantiate(markRes);
            markObj.name = "mark_" + gridTarget.MatrixPos.x.ToString() + gridTarget.MatrixPos.y.ToString();
            markObj.transform.parent = GameData.GetCurrentTarget("battleLayer1").transform;
            // Scale is set after parenting, so it is relative to the battle layer.
            markObj.transform.localScale = Vector3.one;
            UnBlockMark mark = markObj.GetComponent<UnBlockMark>();
            mark.MatrixPos = gridTarget.MatrixPos;
            mark.FitPosition();
            
            // Only the targeted cell leaves the free-grid list; the rest of the block stays in it.
            GameData.usableGridList.Remove(mark.MatrixPos);
            mark.UpdateTrapGround();
        }

        return true;
    }
}
