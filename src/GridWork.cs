using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board helpers. The explored ground is GameData.openedGridList; a fog mask next to ground is
/// clickable (eUnblock) unless a living monster next to it blocks it (eBlock, counted in
/// GridBase.gridEdgeUsedMap).
/// </summary>
public class GridWork
{
    static readonly int[,] around = { { -1, -1 }, { -1, 0 }, { -1, 1 }, { 0, -1 }, { 0, 1 }, { 1, -1 }, { 1, 0 }, { 1, 1 } };

    /// <summary>
    /// Cells of dead ranged monsters that were out of reach; they open once reachable.
    /// </summary>
    public static List<Vector2> remoteMonsterGridList = new List<Vector2>();
    /// <summary>
    /// Marked or cleared cells that count as known ground.
    /// </summary>
    public static List<Vector2> trapClearGridList = new List<Vector2>();
    /// <summary>
    /// Cells left by moved monsters; UpdateGridExploredAndBlocked turns them into ground.
    /// </summary>
    public static List<Vector2> gridBlockList = new List<Vector2>();
    /// <summary>
    /// Cells whose traps were cleared.
    /// </summary>
    public static List<Vector2> collectionList = new List<Vector2>();

    /// <summary>
    /// Fresh cell lists for a new board, leaving those saved with the other scene alone.
    /// </summary>
    public static void InitMatrixPosList()
    {
        remoteMonsterGridList = new List<Vector2>();
        trapClearGridList = new List<Vector2>();
        gridBlockList = new List<Vector2>();
        collectionList = new List<Vector2>();
    }

    /// <summary>
    /// Fresh explored ground for a new board.
    /// </summary>
    public static void InitMatrixAlignList()
    {
        GameData.openedGridList = new List<Vector2>();
    }

    #region Masks
    public static MaskGrid GetMaskGrid(Vector2 pos)
    {
        foreach (MaskGrid grid in GameData.maskGridList)
        {
            if (grid != null && grid.MatrixPos == pos)
            {
                return grid;
            }
        }
        // Masks of a scene whose list was replaced are still found by name while closed.
        MaskGrid found = MaskGrid.GetMaskGridByXMatrix((int)pos.x, (int)pos.y);
        return found != null && found.MatrixPos == pos ? found : null;
    }

    /// <summary>
    /// The mask a plant can hide under: still closed and with nothing bound; null otherwise.
    /// </summary>
    public static MaskGrid CreatePlantGrid(Vector2 pos)
    {
        MaskGrid grid = GetMaskGrid(pos);
        if (grid == null || !grid.gameObject.activeSelf || grid.bindType != MaskGridBindType.eUnknow)
        {
            return null;
        }
        return grid;
    }

    public static bool HasBind(Vector2 pos, MaskGridBindType type)
    {
        MaskGrid grid = GetMaskGrid(pos);
        return grid != null && grid.bindType == type;
    }

    public static List<MaskGrid> GetGridListByBindType(MaskGridBindType type)
    {
        List<MaskGrid> list = new List<MaskGrid>();
        foreach (MaskGrid grid in GameData.maskGridList)
        {
            if (grid != null && grid.bindType == type && grid.bindObject != null)
            {
                list.Add(grid);
            }
        }
        return list;
    }

    /// <summary>
    /// Closed masks that can be clicked now.
    /// </summary>
    public static List<MaskGrid> FindEmptyGrids()
    {
        List<MaskGrid> list = new List<MaskGrid>();
        foreach (MaskGrid grid in GameData.maskGridList)
        {
            if (grid != null && grid.gameObject.activeSelf && grid.gridState == GridState.eUnblock)
            {
                list.Add(grid);
            }
        }
        return list;
    }

    /// <summary>
    /// The closed masks joined to pos (side by side) that share its state.
    /// </summary>
    public static List<MaskGrid> FindSameTerrainBlock(Vector2 pos)
    {
        List<MaskGrid> block = new List<MaskGrid>();
        MaskGrid first = GetMaskGrid(pos);
        if (first == null)
        {
            return block;
        }
        Queue<MaskGrid> queue = new Queue<MaskGrid>();
        queue.Enqueue(first);
        block.Add(first);
        while (queue.Count > 0)
        {
            Vector2 p = queue.Dequeue().MatrixPos;
            foreach (int i in new int[] { 1, 3, 4, 6 })
            {
                MaskGrid next = GetMaskGrid(new Vector2(p.x + around[i, 0], p.y + around[i, 1]));
                if (next != null && next.gameObject.activeSelf && next.gridState == first.gridState && !block.Contains(next))
                {
                    block.Add(next);
                    queue.Enqueue(next);
                }
            }
        }
        return block;
    }
    #endregion

    #region Ground and blocks
    protected static List<Vector2> Around(int x, int y)
    {
        List<Vector2> list = new List<Vector2>();
        for (int i = 0; i < 8; i++)
        {
            Vector2 p = new Vector2(x + around[i, 0], y + around[i, 1]);
            if (GetMaskGrid(p) != null)
            {
                list.Add(p);
            }
        }
        return list;
    }

    protected static bool IsGround(Vector2 pos)
    {
        return GameData.openedGridList.Contains(pos) || trapClearGridList.Contains(pos);
    }

    protected static bool IsBlocked(Vector2 pos)
    {
        List<Vector2> blockers;
        return TryGetBlockers(pos, out blockers) && blockers.Count > 0;
    }

    static bool TryGetBlockers(Vector2 pos, out List<Vector2> blockers)
    {
        return GridBase.gridEdgeUsedMap.TryGetValue(pos, out blockers);
    }

    /// <summary>
    /// Whether a cell touches explored ground (a ranged monster there can be hit in melee).
    /// </summary>
    public static bool IsNextToGround(int x, int y)
    {
        foreach (Vector2 p in Around(x, y))
        {
            if (IsGround(p))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether a cell is explored ground or blocked by a monster.
    /// </summary>
    public static bool IsGridExploredAndBlocked(int x, int y)
    {
        Vector2 pos = new Vector2(x, y);
        return IsGround(pos) || IsBlocked(pos);
    }

    /// <summary>
    /// Sets a closed mask's state from its surroundings. A clickable mask stays so unless a
    /// monster blocks it.
    /// </summary>
    protected static void RefreshMask(Vector2 pos)
    {
        MaskGrid grid = GetMaskGrid(pos);
        if (grid == null || !grid.gameObject.activeSelf || grid.gridState == GridState.eFree)
        {
            return;
        }
        GridState state = GridState.eMask;
        if (IsBlocked(pos))
        {
            state = GridState.eBlock;
        }
        else if (grid.gridState == GridState.eUnblock || IsGround(pos) || IsNextToGround((int)pos.x, (int)pos.y))
        {
            state = GridState.eUnblock;
        }
        if (grid.gridState != state)
        {
            grid.gridState = state;
            grid.RefreshGridStateSprite(state);
        }
    }

    /// <summary>
    /// An actor or object shows on (x, y): a living monster blocks the cells around it; otherwise
    /// (a dead monster, an item, an opened cell) the cell becomes explored ground, unless isIgnore,
    /// which only lifts a monster's block. Returns the board cells around.
    /// </summary>
    public static Vector2[] UpdateGridActor(int x, int y, bool isMonster, bool isAlive, bool isIgnore)
    {
        Vector2 pos = new Vector2(x, y);
        List<Vector2> near = Around(x, y);
        foreach (Vector2 p in near)
        {
            List<Vector2> blockers;
            if (!TryGetBlockers(p, out blockers))
            {
                blockers = new List<Vector2>();
                GridBase.gridEdgeUsedMap[p] = blockers;
            }
            if (isMonster)
            {
                blockers.Remove(pos);
                if (isAlive)
                {
                    blockers.Add(pos);
                }
            }
        }
        if (!(isMonster && isAlive) && !isIgnore && !GameData.openedGridList.Contains(pos))
        {
            GameData.openedGridList.Add(pos);
        }
        foreach (Vector2 p in near)
        {
            RefreshMask(p);
        }
        return near.ToArray();
    }

    /// <summary>
    /// An empty mask's cell counts as explored (the entry at the start, or a cell just opened;
    /// what is bound under a mask registers itself), and ranged monsters waiting are checked.
    /// </summary>
    public static Vector2[] UpdateGridByMask(MaskGrid grid)
    {
        int x = (int)grid.MatrixPos.x;
        int y = (int)grid.MatrixPos.y;
        Vector2[] near = grid.bindType == MaskGridBindType.eUnknow ? UpdateGridActor(x, y, false, false, false) : Around(x, y).ToArray();
        UpdateGridTrapGround();
        return near;
    }

    /// <summary>
    /// Cells left by moved monsters become ground.
    /// </summary>
    public static void UpdateGridExploredAndBlocked()
    {
        List<Vector2> list = new List<Vector2>(gridBlockList);
        gridBlockList.Clear();
        foreach (Vector2 p in list)
        {
            UpdateGridActor((int)p.x, (int)p.y, false, false, false);
        }
    }

    /// <summary>
    /// Opens the masks next to marked cells, and the cells of dead ranged monsters that can now
    /// be reached.
    /// </summary>
    public static void UpdateGridTrapGround()
    {
        foreach (Vector2 p in trapClearGridList)
        {
            foreach (Vector2 n in Around((int)p.x, (int)p.y))
            {
                RefreshMask(n);
            }
        }
        for (int i = remoteMonsterGridList.Count - 1; i >= 0; i--)
        {
            Vector2 p = remoteMonsterGridList[i];
            if (IsNextToGround((int)p.x, (int)p.y))
            {
                remoteMonsterGridList.RemoveAt(i);
                MaskControl.instance.OpenGrid((int)p.x, (int)p.y, UpdateGridActor((int)p.x, (int)p.y, false, false, false));
            }
        }
    }
    #endregion
}
