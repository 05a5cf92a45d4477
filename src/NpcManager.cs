using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places the floor's NPCs after the monsters and props: the merchant, the rune furnace and the
/// temple, each by the floor's chance (SceneAttribute), and on a main floor the side scenes'
/// entries (the side dungeon, the carnival, the flip game) and a random item. The shops placed are
/// listed, so the floor reward does not offer them again.
/// </summary>
public class NpcManager
{
    public static List<ShopType> generatedShopList = new List<ShopType>();

    public static void UninitPreMap()
    {
        generatedShopList.Clear();
    }

    public static void PreGenerate()
    {
        generatedShopList.Clear();
        DMSystem.businessman = null;
        DMSystem.furnace = null;
        DMSystem.temple = null;
        DMSystem.palace = null;
        DMSystem.randomItem = null;
        SceneAttribute scene = GameData.sceneAttr;
        if (scene == null)
        {
            return;
        }

        ElementsFactory.CreateShop(scene.businessmanProb);
        if (DMSystem.businessman != null)
        {
            List<ShopType> types = new List<ShopType> { ShopType.eEquipShop, ShopType.ePropShop, ShopType.eSkillShop };
            SetShop(DMSystem.businessman, types[Random.Range(0, types.Count)]);
        }
        ElementsFactory.CreateFurnace(scene.furnaceProb);
        if (DMSystem.furnace != null)
        {
            SetShop(DMSystem.furnace, ShopType.eRuneStoneFurnace);
        }
        CreateTemple(scene.templeProb);
        CreateRandomItem(scene.randomItemProb);
        if (!GameData.IsInMainScene())
        {
            return;
        }
        if (CommonUtils.RollChance(scene.palaceProb))
        {
            DataStatistics.data.palaceAppearCounts++;
            ElementsFactory.CreateAllowScene();
        }
        ElementsFactory.CreateAllowScene(scene.carnivalProb);
        ElementsFactory.CreateTurnOverAllowScene(scene.turnOverProb);
    }

    /// <summary>
    /// A prop of the drop pool on a free cell, beside the floor's own props.
    /// </summary>
    protected static void CreateRandomItem(float rate)
    {
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }
        DataStatistics.data.randomItemAppearCounts++;
        List<Vector2> cells = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        if (cells.Count == 0)
        {
            return;
        }
        MaskGrid grid = GridWork.GetMaskGrid(cells[Random.Range(0, cells.Count)]);
        if (PropPool.BindRandProp(grid, false))
        {
            DMSystem.randomItem = grid;
            DMSystem.msg += "Random item =>" + grid.MatrixPos + "\n";
        }
    }

    protected static void SetShop(MaskGrid grid, ShopType type)
    {
        ShopGrid shop = grid.bindObject.GetComponent<ShopGrid>();
        shop.type = type;
        shop.MatrixPos = grid.MatrixPos;
        generatedShopList.Add(type);
        DMSystem.msg += "Npc =>" + type + "\n";
    }

    protected static void CreateTemple(float rate)
    {
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }
        DataStatistics.data.templeAppearCounts++;
        List<Vector2> cells = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        if (cells.Count == 0)
        {
            return;
        }
        ElementInfo info = HelpBehavior.GenerateInstance(cells, GameData.GetBattlePath("temple"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null)
        {
            info.maskGrid.bindType = MaskGridBindType.eNpc;
            info.objInst.GetComponent<Temple>().MatrixPos = info.matrixPos;
            DMSystem.temple = info.maskGrid;
        }
    }
}
