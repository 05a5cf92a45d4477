using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts props from the drop pool on the board, up to the floor's prop cap (GameData.dmsAttr.propMax).
/// </summary>
public class PropPool
{
    public static int propGenerateCount = 0;    // props made on this floor
    public static int needFrushCount = 0;       // props made since the hero's data was reset

    /// <summary>
    /// Binds a random drop-pool prop to the cell; it stays hidden until the cell opens unless isDisplay.
    /// </summary>
    public static void GenerateRandPropPool(MaskGrid grid, bool isDisplay)
    {
        if (propGenerateCount >= GameData.dmsAttr.propMax)
        {
            return;
        }
        BindRandProp(grid, isDisplay);
    }

    /// <summary>
    /// Binds a random drop-pool prop to the cell, with no cap; false when the pool is empty.
    /// </summary>
    public static bool BindRandProp(MaskGrid grid, bool isDisplay)
    {
        List<PropAttribute> pool = new List<PropAttribute>();
        foreach (PropAttribute attr in GameData.propPool.Values)
        {
            if (attr.isInDropPool && attr.canDrop)
            {
                pool.Add(attr);
            }
        }
        if (pool.Count == 0)
        {
            return false;
        }

        PropAttribute propAttr = pool[Random.Range(0, pool.Count)];
        GameObject obj = Object.Instantiate(Resources.Load(GameData.GetBattlePath("prop"))) as GameObject;
        obj.name = "prop_" + grid.MatrixPos.x.ToString() + grid.MatrixPos.y.ToString();
        obj.transform.parent = GameData.GetCurrentTarget("battleLayer1").transform;
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<UISprite>().spriteName = propAttr.spriteName;
        PropItem item = obj.GetComponent<PropItem>();
        item.attr = propAttr;
        item.matrixPos = grid.MatrixPos;
        item.FitPosition();
        obj.SetActive(isDisplay);
        HelpBehavior.InitGridBind(grid, MaskGridBindType.eProp, obj);

        propGenerateCount++;
        needFrushCount++;
        return true;
    }

    /// <summary>
    /// Debug key: puts the prop of that PropType index on the prop bar.
    /// </summary>
    public static void GenerateProp(int propIndex)
    {
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType((PropType)propIndex), 0);
    }
}
