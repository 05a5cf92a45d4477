/*
 * Checks every equipment entry at affix levels 1 to 50, as magic and as rare quality, on two
 * background threads. Each thread writes the levels with too few allowed prefixes or suffixes to
 * its own timestamped XML file under Application.dataPath. Verify raises workCount by 2 and each
 * worker lowers it by one when done, so a new Verify returns at once until both workers have
 * finished. Magic needs at least one prefix and one suffix, and rare needs two of each.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipAffixVerify
{
    /// <summary>
    /// Under Application.dataPath, unlike DataStatistics, which writes under persistentDataPath.
    /// </summary>
    protected static string xmlDirPath = Application.dataPath + @"/Xml_work";
    public static int workCount = 0;

    /// <summary>
    /// The counter only holds off a new start while a worker is already running; both threads are
    /// counted, then started at once.
    /// </summary>
    public static void Verify()
    {
        if (workCount > 0)
        {
            return;
        }
        System.Threading.Interlocked.Add(ref workCount, 2);

        System.Threading.Thread magicThread = new System.Threading.Thread(new System.Threading.ThreadStart(VerifyMagic));
        magicThread.Start();

        System.Threading.Thread rareThread = new System.Threading.Thread(new System.Threading.ThreadStart(VerifyRare));
        rareThread.Start();
    }

    protected static void VerifyMagic()
    {
        // Lowered from two threads atomically, also when the work throws.
        try
        {
            // Magic quality must allow at least one prefix and one suffix at each level.
            EquipAffixInfo badList = GetBadList(1, 1, EquipQuality.eMagic);
            Save(xmlDirPath + @"/VerifyMagic_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml", badList);
        }
        finally
        {
            System.Threading.Interlocked.Decrement(ref workCount);
        }
    }

    protected static void VerifyRare()
    {
        try
        {
            // Rare quality needs at least two of each.
            EquipAffixInfo badList = GetBadList(2, 2, EquipQuality.eRare);
            Save(xmlDirPath + @"/VerifyRare_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml", badList);
        }
        finally
        {
            System.Threading.Interlocked.Decrement(ref workCount);
        }
    }

    /// <summary>
    /// Creates the file if it is absent, then serializes the result into it.
    /// </summary>
    protected static void Save(string path, EquipAffixInfo data)
    {
        // if not exist, create file
        if (!XmlWork.CheckExist(path))
        {
            XmlWork.CreateFile(path);
        }

        XmlWork.Save<EquipAffixInfo>(path, data);
    }

    /// <summary>
    /// 获取不满足要求的道具装备
    /// </summary>
    /// <returns></returns>
    protected static EquipAffixInfo GetBadList(int prefixCount, int suffixCount, EquipQuality quality)
    {
        EquipAffixInfo badList = new EquipAffixInfo();

        for (int i = 0; i < GameData.equipList.Count; i++)
        {
            EquipAttribute equip = GameData.equipList[i].DeepClone();
            // The quality is set on the object DeepClone returns, not on the GameData.equipList
            // entry.
            equip.quality = quality;
            if (equip == null)
            {
                continue;
            }

            // Checks 50 levels, 1 through 50 inclusive, for each equipment.
            for (int affixLvl = 1; affixLvl <= 50; affixLvl++)
            {
                List<EquipPrefixAttribute> prefix = EquipDatabase.GetAllowedPrefixes(affixLvl, equip);
                List<EquipSuffixAttribute> suffix = EquipDatabase.GetAllowedSuffixes(affixLvl, equip);

                EquipAffixObject row = new EquipAffixObject();
                row.equipId = equip.id;
                row.name = equip.name;
                row.affixLvl = affixLvl;

                // A null list counts as zero allowed. For rare quality with one allowed prefix, 1
                // < 2, so isHasPrefix becomes false and prefixNum is 1.
                if (prefix == null || prefix.Count < prefixCount)
                {
                    row.isHasPrefix = false;
                    if (prefix == null)
                    {
                        row.prefixNum = 0;
                    }
                    else
                    {
                        row.prefixNum = prefix.Count;
                    }
                }

                if (suffix == null || suffix.Count < suffixCount)
                {
                    row.isHasSuffix = false;
                    if (suffix == null)
                    {
                        row.suffixNum = 0;
                    }
                    else
                    {
                        row.suffixNum = suffix.Count;
                    }
                }

                // A row is kept when either side fails. The count for a side that passed stays at
                // its default of 0, because counts are recorded only for a failing side.
                if (!row.isHasPrefix || !row.isHasSuffix)
                {
                    badList.rows.Add(row);
                }
                else
                {
                    Debug.Log(string.Format("equip affix valid: equip name => {0}, equip id => {1}, equip quality => {2}, equip affix level => {3}", equip.name, equip.id, quality.ToString(), affixLvl));
                }
            }
        }

        return badList;
    }
}
