using UnityEngine;

/// <summary>
/// 逃跑: once, when a blow leaves it below 30% of its life, the monster may flee to a free opened
/// cell of the floor.
/// </summary>
public class EscapeAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (isUsed || owner.state == ActorState.eDied || owner.hpRate >= 0.3f
            || GameData.usableGridList.Count == 0 || !CommonUtils.RollChance(attr.triggerRate))
        {
            return true;
        }
        isUsed = true;

        int index = Random.Range(0, GameData.usableGridList.Count);
        Vector2 oldPos = owner.MatrixPos;
        Vector2 newPos = GameData.usableGridList[index];
        GameData.usableGridList.RemoveAt(index);
        GameData.usableGridList.Add(oldPos);

        // The old cell is freed while the monster still stands on it, then it takes the new one.
        GridWork.UpdateGridActor((int)oldPos.x, (int)oldPos.y, true, false, false);
        GridBase.SetOccupancyTypeByMatrixPos(oldPos, GridOccupancyType.eOccupancyNone);
        owner.MatrixPos = newPos;
        owner.FitPosition();
        GridBase.SetOccupancyTypeByMatrixPos(newPos, GridOccupancyType.eOccupancyAlone);
        GridWork.UpdateGridActor((int)newPos.x, (int)newPos.y, true, owner.rangeMode == AttackRange.eClose, false);
        GridWork.UpdateGridExploredAndBlocked();
        return true;
    }
}
