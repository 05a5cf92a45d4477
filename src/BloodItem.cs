/*
 * A blood pickup on the grid. Clicking it hides the object, frees its cell in usableGridList, and
 * sends an effect either to a default point or to the monster holding the HP-restore lock. Static
 * GetVal computes the restore amount from a base and a rate that SetBaseVal and SetRateVal raise
 * and Reset restores.
 */
using UnityEngine;

public class BloodItem : GridBase
{
    public UISprite sprite;
    protected static float restoreRate;

    public static string GetBloodObjName(int row, int col)
    {
        // Row and column are concatenated with no separator, e.g. row 2 and column 3 give
        // "blood_23".
        return "blood_" + row + col;
    }

    protected static int restoreBase = 1;
    protected override void Start()
    {
        SkillFxManager.ShowBloodAppearFx(transform.localPosition);
        UpdateGrids(false, false, false);
    }

    public override void OnLeftClick()
    {
        Hero her = Hero.getInstance();
        if(her != null)
        {
            SetDisappear();
            gameObject.SetActive(false);
            Monster monster = GameData.GetHpRestoreLockHolder();
            if (monster == null)
            {
                SkillFxManager.GenerateAuxiliaryFx(transform.localPosition, new Vector3(GameMacro.defaultFxTargetX, GameMacro.defaultFxTargetY, 0), true);
            }
            else
            {
                SkillFxManager.GenerateAuxiliaryFx(transform.localPosition, monster.transform.localPosition, false);
            }

            GameData.usableGridList.Add(matrixPos);
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_blood"), Localization.Get("bt_blood_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }

    public static BloodItem GetScriptComponent(GameObject actor)
    {
        return ObjectBase.GetScriptComponent(actor, "BloodItem") as BloodItem;
    }

    /// <summary>
    /// With base 1 and rate 0.5, isPlus gives ceil(1 × 1.5) = 2, and isPlus false gives 1. When
    /// RollChance(0.05f) succeeds, redLumpDrop is added on top.
    /// </summary>
    public static int GetVal(bool isPlus = true)
    {
        float rate = 1;
        if (isPlus)
        {
            rate += restoreRate;
        }
        int val = 0;
        if (CommonUtils.RollChance(0.05f))
        {
            val = GameData.redLumpDrop;
        }
        return Mathf.CeilToInt(restoreBase * rate)+val;
    }

    /// <summary>
    /// Adds to the base instead of replacing it; Reset sets it back to 1.
    /// </summary>
    public static void SetBaseVal(int val)
    {
        restoreBase += val;
    }

    public static void SetRateVal(float val)
    {
        restoreRate += val;
    }

    public static void Reset()
    {
        restoreBase = 1;
        restoreRate = 0;
    }
}
