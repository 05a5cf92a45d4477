/*
 * Teleports every living listenable monster to a random free grid in one use. Each move takes the
 * chosen cell out of GameData.usableGridList and returns the monster's old cell to it, updates the
 * old cell and records it as blocked if it was not already, then places the monster and registers
 * it on its new cell. The disappearing list and the grid explored, blocked and trap-ground data
 * are refreshed once after all moves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TransferExSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TransferExSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // The list is fetched before the base check but is read only after that check passes.
        List<Monster> monsterList = GameData.GetCanUseListenMonster();
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }

        if(GameData.isNightBattle)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }

        if(monsterList.Count <= 0)
        {
            tips = Localization.Get("ppc_no_monster");
            return false;
        }

        // Free grids must outnumber monsters: 3 monsters with 5 free grids pass, while 5 monsters
        // with 5 free grids are refused with a localized tip.
        if(monsterList.Count >= GameData.usableGridList.Count)
        {
            tips = Localization.Get("ppc_transfer_prop");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<Monster> monsterList = GameData.GetCanUseListenMonster();
        foreach(Monster monster in monsterList)
        {
            // The night-battle test repeats CheckIsTrigger's rule for each monster.
            if(monster != null && monster.state != ActorState.eDied && !GameData.isNightBattle)
            {
                monster.HideRange();

                int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
                Vector2 newPos = GameData.usableGridList[index];
                // The old cell is added back on the next line, so the number of free grids stays
                // the same, and a later monster may land on a cell that an earlier one has just
                // left.
                GameData.usableGridList.Remove(newPos);

                GameData.usableGridList.Add(monster.MatrixPos);
                DisappearinglScene.RemoveFromDisappearedList(monster.MatrixPos);

                // The name joins the new coordinates without a separator, e.g. (3, 4) gives
                // monster_34.
                monster.name = "monster_" + ((int)newPos.x).ToString() + ((int)newPos.y).ToString();

                // This update targets the old cell, because MatrixPos still holds it until the
                // move below.
                GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false, false);
                SkillFxManager.PlayTransferFx(monster.transform.localPosition);
                if(!GridWork.IsGridExploredAndBlocked((int)monster.MatrixPos.x, (int)monster.MatrixPos.y))
                {
                    GridWork.gridBlockList.Add(monster.MatrixPos);
                }

                monster.MatrixPos = newPos;
                monster.FitPosition();
                monster.isInit = true;

                // Close-range monsters pass true as the second flag on their new cell; other
                // monsters use the same flags as for the old cell.
                if(monster.rangeMode == AttackRange.eClose)
                {
                    GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, true, false);
                }
                else
                {
                    GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false, false);
                }
                SkillFxManager.PlayTransferedFx(monster.transform.localPosition);
            }
        }

        // These refreshes run once after the loop, so they see every monster's final position.
        DisappearinglScene.UpdateDisappearedList();
        GridWork.UpdateGridExploredAndBlocked();
        GridWork.UpdateGridTrapGround();

        return true;
    }
}
