/*
 * Floor tiles are named grid_ followed by row and column, and FindTileGrid turns a matrix position
 * back into the tile's script, or null if no object has that name. GetUsableTileGridList applies
 * that lookup to GameData.usableGridList. A left click hands the tile to PropUI.
 */
using UnityEngine;
using System.Collections.Generic;
using CommunityExpress;

public class TileGrid : GridBase
{
    public UISprite gridSprite;

    /// <summary>
    /// For example, row 2, column 5 gives grid_25.
    /// </summary>
    public static string GetGridObjName(int row, int col)
    {
        return "grid_" + row.ToString() + col.ToString();
    }
    
    public static TileGrid GetScriptComponent(GameObject actor)
    {
        return GetScriptComponent(actor, "TileGrid") as TileGrid;
    }

    public static TileGrid FindTileGrid(Vector2 matirxPos)
    {
        // The float coordinates are truncated to integers before the name is built.
        GameObject grid = GameObject.Find(GetGridObjName((int)matirxPos.x, (int)matirxPos.y));
        if (grid == null)
        {
            return null;
        }
        return GetScriptComponent(grid);
    }

    /// <summary>
    /// Collects grids at positions recorded in GameData.usableGridList, skipping positions whose grid object
    /// is gone.
    /// </summary>
    public static List<GridBase> GetUsableTileGridList()
    {
        List<GridBase> list = new List<GridBase>();
        // A position listed twice yields its tile twice.
        foreach(Vector2 matirxPos in GameData.usableGridList)
        {
            TileGrid grid = FindTileGrid(matirxPos);
            if(grid != null)
            {
                list.Add(grid);
            }
        }

        return list;
    } 
       
    public override void OnLeftClick()
    {
        PropUI.SetGrid(this);
    }

    public override void OnRightClick()
    {
    }
}
