/*
 * Debug helpers that spawn a treasure box in the battle layer and fill it with equipment showing
 * every prefix, every suffix or every unique item. Each affix gets one rolled effect value:
 * MakeEffectValue picks a value inside the affix's range and writes it into both ends, so the
 * range collapses to that single value.
 */
using UnityEngine;
using System.Collections;

public class EquipPackage
{
    /// <summary>
    /// Returns 0 and leaves both ends untouched when min is 0 or less, or when max is below min.
    /// For min of 1 or more, the integer overload of Random.Range excludes its upper bound, hence
    /// the +1: min 2 and max 5 call Range(2, 6) and yield 2 to 5.
    /// </summary>
    protected static float MakeEffectValue(ref float minVal, ref float maxVal)
    {
        float effectVal = 0;
        if (minVal <= 0 || maxVal < minVal)
        {
            return effectVal;
        }
        // 大于1的取整数效果值
        if (minVal >= 1 && maxVal >= minVal)
        {
            effectVal = UnityEngine.Random.Range((int)minVal, (int)(maxVal + 1));
        }
        // 小于1的取小数效果值
        else if (maxVal < 1 && minVal <= maxVal)
        {
            effectVal = UnityEngine.Random.Range(minVal, maxVal);
        }
        // A range from below 1 to 1 or more rolls nothing and keeps its ends.
        else
        {
            return effectVal;
        }
        Debug.Log("effect val => " + effectVal);
        // Writing back through the refs turns the affix into a fixed value equal to the roll.
        minVal = maxVal = effectVal;
        return effectVal;
    }

    /// <summary>
    /// Instantiates the box prefab under battleLayer2 at half the cartoon offset with z -8. It
    /// returns that box's attr, so equipment added to the result appears in the spawned box.
    /// </summary>
    protected static TreasureBoxAttr GenerateTreasureBox()
    {
        GameObject boxPrefab = Resources.Load(GameData.GetBattlePath("treasure_box_in_main_game")) as GameObject;
        GameObject go = Object.Instantiate(boxPrefab) as GameObject;
        go.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
        go.transform.localPosition = new Vector3(GameData.cartoonOffset.x / 2, GameData.cartoonOffset.y / 2, -8f);
        go.transform.localScale = Vector3.one;

        TreasureBoxMainGame treasureBox = go.GetComponent<TreasureBoxMainGame>();
        return treasureBox.attr;
    }

    /// <summary>
    /// Fills a fresh TreasureBoxAttr that is never spawned, and only logs the name and quality of
    /// each equipment placed in it.
    /// </summary>
    public static void TestTcSearch()
    {
        TreasureBoxAttr attrs = new TreasureBoxAttr();
        TreasureManager.FillBox(35, 15, attrs, null);
        foreach (EquipAttribute equip in attrs.equipList)
        {
            Debug.Log("Test Tc => " + equip.name + ", " + equip.quality.ToString());
        }
    }

    /// <summary>
    /// Produces one item per prefix, each a clone of attrDataMap[1] carrying that single prefix.
    /// </summary>
    public static void GeneratePrefixPackage()
    {
        TreasureBoxAttr attrs = GenerateTreasureBox();

        System.Collections.Generic.List<EquipPrefixAttribute> attrList = EquipDatabase.GetAllPrefixes();
        for (int i = 0; i < attrList.Count; i++)
        {
            EquipAttribute equip = ((EquipAttribute)GameData.attrDataMap[1]).DeepClone();
            EquipPrefixAttribute newAttr = attrList[i];
            MakeEffectValue(ref newAttr.minVal, ref newAttr.maxVal);
            equip.prefixList.Add(newAttr);
            attrs.equipList.Add(equip);
        }
    }

    public static void GenerateSuffixPackage()
    {
        TreasureBoxAttr attrs = GenerateTreasureBox();

        System.Collections.Generic.List<EquipSuffixAttribute> attrList = EquipDatabase.GetAllSuffixes();
        for (int i = 0; i < attrList.Count; i++)
        {
            EquipAttribute equip = ((EquipAttribute)GameData.attrDataMap[1]).DeepClone();
            EquipSuffixAttribute newAttr = attrList[i];
            MakeEffectValue(ref newAttr.minVal, ref newAttr.maxVal);
            equip.suffixList.Add(newAttr);
            attrs.equipList.Add(equip);
        }
    }

    /// <summary>
    /// Each unique item keeps all its own affixes, and every one of them is rolled once.
    /// </summary>
    public static void GenerateUniqueEquipPackage()
    {
        TreasureBoxAttr attrs = GenerateTreasureBox();

        System.Collections.ArrayList attrList = EquipDatabase.GetUniqueEquipList();
        for (int i = 0; i < attrList.Count; i++)
        {
            EquipAttribute equip = ((EquipAttribute)attrList[i]).DeepClone();

            //前缀属性效果值随机
            for (int j = 0; j < equip.prefixList.Count; j++)
            {
                EquipPrefixAttribute newAttr = equip.prefixList[j];
                MakeEffectValue(ref newAttr.minVal, ref newAttr.maxVal);
            }
            //后缀属性随机
            for (int j = 0; j < equip.suffixList.Count; j++)
            {
                EquipSuffixAttribute newAttr = equip.suffixList[j];
                MakeEffectValue(ref newAttr.minVal, ref newAttr.maxVal);
            }
            attrs.equipList.Add(equip);
        }
    }
}
