/*
 * Teleports one non-boss target monster to a random free grid, using the same swap as the
 * all-monster version. The chosen cell leaves GameData.usableGridList and the old cell returns to
 * it, the old cell is updated and recorded as blocked if needed, and the monster is placed and
 * registered on its new cell. The grid and disappearing data are refreshed right after this single
 * move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TransferSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TransferSkill()
    {

    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // An empty free-grid list rejects use without setting a tip, unlike the night-battle case
        // below.
        if(!base.CheckIsTrigger(ref tips) || GameData.usableGridList.Count <= 0)
        {
            return false;
        }

        if(GameData.isNightBattle)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if(target != null && target.state != ActorState.eDied)
        {
            // Direct cast, so a target that is not a Monster would throw here.
            Monster monster = (Monster)target;
            if(monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                monster.HideRange();

                // CheckIsTrigger has already ensured that the list holds at least one cell.
                int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
                Vector2 newPos = GameData.usableGridList[index];
                GameData.usableGridList.Remove(newPos);

                GameData.usableGridList.Add(monster.MatrixPos);
                DisappearinglScene.RemoveFromDisappearedList(monster.MatrixPos);

                monster.name = "monster_" + ((int)newPos.x).ToString() + ((int)newPos.y).ToString();

                // This update uses the old cell, since MatrixPos is replaced only further down.
                GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false, false);
                SkillFxManager.PlayTransferFx(monster.transform.localPosition);
                if(!GridWork.IsGridExploredAndBlocked((int)monster.MatrixPos.x, (int)monster.MatrixPos.y))
                {
                    GridWork.gridBlockList.Add(monster.MatrixPos);
                }

                monster.MatrixPos = newPos;
                monster.FitPosition();
                monster.isInit = true;
                // Played after FitPosition, so the arrival effect appears at the new spot.
                SkillFxManager.PlayTransferedFx(monster.transform.localPosition);

                if(monster.rangeMode == AttackRange.eClose)
                {
                    GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, true, false);
                }
                else
                {
                    GridWork.UpdateGridActor((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false, false);
                }

                GridWork.UpdateGridExploredAndBlocked();
                GridWork.UpdateGridTrapGround();
                DisappearinglScene.UpdateDisappearedList();

                return true;
            }
        }
        // A missing, dead or boss target leaves the board untouched, and the skill reports false.
        return false;
        
    }
}
