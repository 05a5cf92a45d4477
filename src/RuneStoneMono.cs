/*
 * A rune stone lying on a board cell. Start picks its sprite from its grade and kind. A left click
 * while isInScene adds one stone of that grade and kind to RuneStoneManager, frees the cell and
 * destroys the object. A right click shows its tooltip.
 */
using UnityEngine;

/// <summary>
/// A rune stone dropped on the board (RuneStoneManager.CreateByMonster); a click picks it up.
/// </summary>
public class RuneStoneMono : GridBase
{
    public SceneStarType type;
    public SceneStarSubType subType;
    public bool isInScene;
    public UISprite sprite;

    public static string GetRuneStoneSpriteName(SceneStarType type, SceneStarSubType subType)
    {
        // Built from the enum numbers, so eGold with eTypeII gives "rune_stone_3_2".
        return "rune_stone_" + (int)type + "_" + (int)subType;
    }

    public static Color GetStarColor(SceneStarType type)
    {
        switch (type)
        {
            case SceneStarType.eGold:
                return new Color(1f, 0.84f, 0f);
            case SceneStarType.eSilver:
                return new Color(0.75f, 0.75f, 0.8f);
            case SceneStarType.eCopper:
                return new Color(0.8f, 0.5f, 0.2f);
        }
        // eUnknow and any unlisted grade show white.
        return Color.white;
    }

    protected override void Start()
    {
        sprite.spriteName = GetRuneStoneSpriteName(type, subType);
    }

    public override void OnLeftClick()
    {
        if (!isInScene)
        {
            return;
        }
        // Cleared before anything else, so a second click on the same stone adds nothing.
        isInScene = false;
        RuneStoneManager.AddStarGotBy(type, subType, 1);
        // The cell is free again.
        SetOccupancyTypeByMatrixPos(matrixPos, GridOccupancyType.eOccupancyNone);
        GameData.usableGridList.Add(matrixPos);
        NGUITools.Destroy(gameObject);
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_rune_stone"), Localization.Get("bt_rune_stone_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }
}
