using UnityEngine;

/// <summary>
/// Base of the single-use buildings on the board (idols, cleaners, tent, ballista, rune temples).
/// The first building of each type the player meets shows its tooltip when it appears.
/// </summary>
public class AuxiliaryBase : GridBase
{
    public AuxiliaryType type;
    public UISprite sprite;
    /// <summary>
    /// A copy of the type's row, so a building may change its own text.
    /// </summary>
    public AuxiliaryAttribute auxiliaryAttr;
    protected bool isUsed;
    protected bool hasStartShowed;

    /// <summary>
    /// Counts one more building used in this run's statistics.
    /// </summary>
    public static void StatisticsAuxiliary()
    {
        DataStatistics.data.usedAuxiliaries++;
        DataStatistics.data.auxiliarySores++;
    }

    protected override void Start()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        AuxiliaryAttribute row = null;
        auxiliaryAttr = new AuxiliaryAttribute();
        if (GameData.auxiliaryMap != null && GameData.auxiliaryMap.TryGetValue(type, out row))
        {
            auxiliaryAttr.name = row.name;
            auxiliaryAttr.detail = row.detail;
        }
        else
        {
            auxiliaryAttr.name = type.ToString();
            auxiliaryAttr.detail = string.Empty;
        }
        // The totem stands on its own fixed cell, apart from the masks.
        if (type != AuxiliaryType.eTotem)
        {
            UpdateGrids(false, false, false);
        }

        // The player's data keeps which types have shown their first appearance.
        hasStartShowed = row != null && row.isShowed;
        if (!hasStartShowed)
        {
            OnRightClick();
            hasStartShowed = true;
            if (row != null)
            {
                row.Change2Showed(true);
            }
        }
    }

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, sprite.spriteName, null, null, !hasStartShowed);
    }
}
