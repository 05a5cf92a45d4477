/*
 * Shared trap start-up. It loads the trap attribute unless the type is eNone and opens grids while
 * effective. Unless the level grants immunity, it records the hero's death type from the trap
 * sprite and, if the hero is alive, counts the trap and lowers the trap score. Subclasses call
 * this and then check IsImmune again before their own effect.
 */
using UnityEngine;
using CommunityExpress;

public class TrapBase : GridBase
{
    public TrapType type;
    protected TrapAttribute trapAttr;
    public UISprite trapSprite;

    private bool mTrapEffective = true;

    public bool TrapEffective
    {
        get
        {
            return mTrapEffective;
        }
        set
        {
            mTrapEffective = value;
        }
    }

    public static string GetTrapObjName(int row, int col)
    {
        return "trap_" + row.ToString() + col.ToString();
    }

    override protected void Start()
    {
        base.Start();
        
        if(type != TrapType.eNone)
		{
			trapAttr = GameData.trapMap[type];
		}

        if (TrapEffective)
        {
            UpdateGrids(false, false, false);
        }
		
        if (IsImmune())
        {
            return;
        }

		GameData.SetHeroDieTypeByTrap(trapSprite.atlas, trapSprite.spriteName);
        if (Hero.getInstance().state != ActorState.eDied)
        {
            DataStatistics.data.trapCounts++;
			// The score drops by twice the level point: level point 5 subtracts 10.
			DataStatistics.data.trapScores += -2 * GameData.curLvlPoint;
        }
    }

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, trapAttr.name, trapAttr.detail, trapSprite.atlas, trapSprite.spriteName, null);
    }

    protected bool IsImmune()
    {
		// Immunity depends only on the current level point.
		if (CommonUtils.IsIdentifyBufInCurseEvent(GameData.curLvlPoint))
        {   
            return true;
        }
        return false;
    }
}
