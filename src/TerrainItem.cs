/*
 * Base for terrain tiles. At start it only opens the mask over its own cell, ignoring the flags
 * UpdateGrids receives. Right click shows a generic terrain tooltip with the tile's sprite, and
 * left click does nothing.
 */
using UnityEngine;
using CommunityExpress;

public class TerrainItem : GridBase
{
    public TerrainType type;
    public UISprite sprite;

    /// <summary>
    /// Row and column digits are joined, so row 3, column 4 gives terrain_34.
    /// </summary>
    public static string GetTerrainObjName(int row, int col)
    {
        return "terrain_" + row.ToString() + col.ToString();
    }

	public override void OnLeftClick()
    {
    }

	public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_terrain"), Localization.Get("bt_terrain_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }

    /// <summary>
    /// This does not call the GridBase start.
    /// </summary>
    override protected void Start()
    {
        UpdateGrids(false, false, false);
    }

    override public void UpdateGrids(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y);
    }
}
