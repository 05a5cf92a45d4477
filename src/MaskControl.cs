using UnityEngine;

/// <summary>
/// The fog overlay over the whole board (the "mask" object), apart from the per-cell MaskGrid
/// objects. maskMatrix is what each cell should show; doneTexture marks the cells drawn clear,
/// redrawn by Flush. Both are kept per scene in GameData's scene stack.
/// </summary>
public class MaskControl
{
    public static MaskControl instance = new MaskControl();

    public MaskExploreType[,] maskMatrix;
    public bool[,] doneTexture;

    /// <summary>
    /// New fog for a floor; the cells GetGridMask opened (GameData.gridList) show explored.
    /// </summary>
    public void Reset()
    {
        ResetEx(false);
        for (int x = 0; x < GameData.gridList.Count; x++)
        {
            bool[] col = GameData.gridList[x] as bool[];
            for (int y = 0; col != null && y < col.Length; y++)
            {
                if (col[y])
                {
                    DrawGrid(x, y, MaskExploreType.eExplore);
                }
            }
        }
    }

    /// <summary>
    /// Covers the board in fog; isNew starts new arrays so the other scene's saved fog stays as it is.
    /// </summary>
    public void ResetEx(bool isNew)
    {
        int rows = GameMacro.MaxGridRowNumber;
        int cols = GameMacro.MaxGridColNumber;
        if (isNew || maskMatrix == null || maskMatrix.GetLength(0) != rows || maskMatrix.GetLength(1) != cols)
        {
            maskMatrix = new MaskExploreType[rows, cols];
            doneTexture = new bool[rows, cols];
        }
        else
        {
            System.Array.Clear(maskMatrix, 0, maskMatrix.Length);
        }
        Flush();
    }

    public void DrawGrid(int x, int y, MaskExploreType type)
    {
        if (maskMatrix == null || x < 0 || y < 0 || x >= maskMatrix.GetLength(0) || y >= maskMatrix.GetLength(1))
        {
            return;
        }
        // An opened cell never fogs up again.
        if (maskMatrix[x, y] != MaskExploreType.eOpen)
        {
            maskMatrix[x, y] = type;
        }
        doneTexture[x, y] = maskMatrix[x, y] == MaskExploreType.eOpen;
    }

    /// <summary>
    /// Clears the fog on (x, y) and thins it on the cells around.
    /// </summary>
    public void OpenGrid(int x, int y, Vector2[] nearby = null)
    {
        DrawGrid(x, y, MaskExploreType.eOpen);
        if (nearby == null)
        {
            return;
        }
        foreach (Vector2 p in nearby)
        {
            DrawGrid((int)p.x, (int)p.y, MaskExploreType.eExplore);
        }
    }

    public void OpenAllMask()
    {
        if (maskMatrix == null)
        {
            ResetEx(true);
        }
        for (int x = 0; x < maskMatrix.GetLength(0); x++)
        {
            for (int y = 0; y < maskMatrix.GetLength(1); y++)
            {
                maskMatrix[x, y] = MaskExploreType.eOpen;
            }
        }
        Flush();
    }

    /// <summary>
    /// Redraws the overlay from maskMatrix, e.g. after a scene switch restored it.
    /// </summary>
    public void Flush()
    {
        if (maskMatrix == null)
        {
            return;
        }
        if (doneTexture == null || doneTexture.Length != maskMatrix.Length)
        {
            doneTexture = new bool[maskMatrix.GetLength(0), maskMatrix.GetLength(1)];
        }
        for (int x = 0; x < maskMatrix.GetLength(0); x++)
        {
            for (int y = 0; y < maskMatrix.GetLength(1); y++)
            {
                doneTexture[x, y] = maskMatrix[x, y] == MaskExploreType.eOpen;
            }
        }
    }
}
