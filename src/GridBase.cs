using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every object on the board. It holds the object's cell (matrixPos: x is the row, y the
/// column, as in MaskGrid.PositionToMatrixIndex), places it there, keeps the board's occupancy map,
/// and turns NGUI clicks into OnLeftClick / OnRightClick and hovering into OnCursorOn.
/// </summary>
public class GridBase : ObjectBase
{
    /// <summary>
    /// Which kind of object holds each cell; a missing cell is free.
    /// </summary>
    public static Dictionary<Vector2, GridOccupancyType> gridUsedMap = new Dictionary<Vector2, GridOccupancyType>();
    /// <summary>
    /// For each cell, the cells of the living monsters whose edge blocks it (see GridWork).
    /// </summary>
    public static Dictionary<Vector2, List<Vector2>> gridEdgeUsedMap = new Dictionary<Vector2, List<Vector2>>();

    public Vector2 matrixPos;
    public GridOccupancyType occupancyType = GridOccupancyType.eOccupancyAlone;

    public Vector2 MatrixPos
    {
        get { return matrixPos; }
        set { matrixPos = value; }
    }

    #region Occupancy
    /// <summary>
    /// Clears the maps between floors.
    /// </summary>
    public static void Clean()
    {
        gridUsedMap.Clear();
        gridEdgeUsedMap.Clear();
        GridWork.gridBlockList.Clear();
        GridWork.collectionList.Clear();
    }

    /// <summary>
    /// Starts new maps for a new board (a sub scene), leaving the maps saved with the other scene alone.
    /// </summary>
    public static void RenewMaps()
    {
        gridUsedMap = new Dictionary<Vector2, GridOccupancyType>();
        gridEdgeUsedMap = new Dictionary<Vector2, List<Vector2>>();
    }

    public static void SetOccupancyTypeByMatrixPos(Vector2 pos, GridOccupancyType type)
    {
        if (type == GridOccupancyType.eOccupancyNone)
        {
            gridUsedMap.Remove(pos);
        }
        else
        {
            gridUsedMap[pos] = type;
        }
    }

    /// <summary>
    /// Board cells where an object of the given kind may still go: the cell is free (or shared by
    /// Coexist objects when a Coexist one asks) and nothing is bound under its mask.
    /// </summary>
    public static List<Vector2> GetAloneVacancy(GridOccupancyType type)
    {
        List<Vector2> list = new List<Vector2>();
        foreach (MaskGrid grid in GameData.maskGridList)
        {
            if (grid == null || grid.bindType != MaskGridBindType.eUnknow)
            {
                continue;
            }
            GridOccupancyType used;
            if (!gridUsedMap.TryGetValue(grid.MatrixPos, out used)
                || (used == GridOccupancyType.eOccupancyCoexist && type == GridOccupancyType.eOccupancyCoexist))
            {
                list.Add(grid.MatrixPos);
            }
        }
        return list;
    }

    public static List<Vector2> GetAloneIndexPool()
    {
        return GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
    }
    #endregion

    #region Position
    /// <summary>
    /// Local position of a cell on the battle layers; rows go down from the scene's origin.
    /// </summary>
    public static Vector3 GetGridPosition(int row, int col, float z)
    {
        bool isMain = GameData.curSceneType == SceneType.eMain;
        float originX = isMain ? GameMacro.MainOriginX : GameMacro.SubOriginX;
        float originY = isMain ? GameMacro.MainOriginY : GameMacro.SubOriginY;
        return new Vector3(originX + col * GameMacro.GridWidth, originY - row * GameMacro.GridHeight, z);
    }

    public static Vector3 GetLocalPositionByMatrixPos(int row, int col)
    {
        return GetGridPosition(row, col, 0f);
    }

    public static MaskGrid GetMaskGrid(int row, int col)
    {
        return GridWork.GetMaskGrid(new Vector2(row, col));
    }

    /// <summary>
    /// Moves the object onto its cell, keeping its depth.
    /// </summary>
    public virtual void FitPosition()
    {
        transform.localPosition = GetGridPosition((int)matrixPos.x, (int)matrixPos.y, transform.localPosition.z);
    }

    /// <summary>
    /// Called once the type and cell are set on a newly made object.
    /// </summary>
    public virtual void Init()
    {
        FitPosition();
    }
    #endregion

    #region Board state
    /// <summary>
    /// Tells the board that this object shows on its cell: a living monster blocks the masks
    /// around it; anything else (or a monster that died) makes its cell explored ground, so the
    /// masks around become clickable. isIgnore only lifts a monster's block.
    /// </summary>
    public virtual void UpdateGrids(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        int x = (int)matrixPos.x;
        int y = (int)matrixPos.y;
        SetOccupancyTypeByMatrixPos(matrixPos, isMonster && !isAlive ? GridOccupancyType.eOccupancyNone : occupancyType);
        Vector2[] nearby = GridWork.UpdateGridActor(x, y, isMonster, isAlive, isIgnore);
        if (!isIgnore)
        {
            MaskControl.instance.OpenGrid(x, y, isMonster && isAlive ? null : nearby);
        }
    }

    /// <summary>
    /// A marked or cleared cell counts as known ground: the masks next to it become clickable.
    /// </summary>
    public void UpdateTrapGround()
    {
        if (GridWork.trapClearGridList.IndexOf(matrixPos) == -1)
        {
            GridWork.trapClearGridList.Add(matrixPos);
        }
        GridWork.UpdateGridTrapGround();
    }

    /// <summary>
    /// The object leaves its cell, which is free again; hiding or destroying it is up to the caller.
    /// </summary>
    public void SetDisappear()
    {
        SetOccupancyTypeByMatrixPos(matrixPos, GridOccupancyType.eOccupancyNone);
    }

    /// <summary>
    /// Takes the object off the board. On a mask this removes what is bound under it, so the cell
    /// opens empty.
    /// </summary>
    public void DestoryMyself()
    {
        SetDisappear();
        MaskGrid mask = this as MaskGrid;
        if (mask == null)
        {
            NGUITools.Destroy(gameObject);
        }
        else if (mask.bindObject != null)
        {
            NGUITools.Destroy(mask.bindObject);
            mask.ResetBindObject();
        }
    }
    #endregion

    #region Input
    /// <summary>
    /// NGUI sends OnClick for both buttons; a right click has touch id -2.
    /// </summary>
    protected override void OnClick()
    {
        if (!OnClicked())
        {
            return;
        }
        if (UICamera.currentTouchID == -2)
        {
            OnRightClick();
        }
        else
        {
            OnLeftClick();
        }
    }

    /// <summary>
    /// Leaving the object puts the normal cursor back.
    /// </summary>
    protected virtual void OnHover(bool isOver)
    {
        if (isOver)
        {
            OnCursorOn();
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eNormal;
        }
    }

    /// <summary>
    /// Whether a click reaches the handlers.
    /// </summary>
    public virtual bool OnClicked()
    {
        return enabled && gameObject.activeInHierarchy;
    }

    public virtual void OnLeftClick()
    {
    }

    public virtual void OnRightClick()
    {
    }

    public virtual void OnCursorOn()
    {
    }
    #endregion
}
