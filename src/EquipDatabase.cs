using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Equipment data: the item list (GameData.equipList / attrDataMap), the user's items
/// (UserHeroEquipAttribute with their bound prefixes and suffixes) and the affix queries.
/// </summary>
public class EquipDatabase
{
    public static void InitEquipData()
    {
        GameData.equipList = DbObjectBase<EquipAttribute>.Select(null);
        GameData.attrDataMap.Clear();
        foreach (EquipAttribute equip in GameData.equipList)
        {
            GameData.attrDataMap[equip.id] = equip;
        }
    }

    /// <summary>
    /// Stores the item as the hero's, with its affixes, and returns its userEquipId.
    /// </summary>
    public static int InsertOne(int userHeroId, EquipAttribute attr)
    {
        UserHeroEquipAttribute row = new UserHeroEquipAttribute();
        row.userHeroId = userHeroId;
        row.equipId = attr.id;
        row.name = attr.name;
        row.nameEn = attr.nameEn;
        row.quality = attr.quality;
        row.isPutOn = attr.isPutOn;
        row.isBackup = attr.isBackup;
        row.slot = attr.curEquipedSlot;
        int userEquipId = DbObjectBase<UserHeroEquipAttribute>.Insert(row, "userHeroId", "equipId", "name", "nameEn", "quality", "isPutOn", "isBackup", "slot");
        foreach (EquipPrefixAttribute prefix in attr.prefixList)
        {
            Bind("EquipBindPrefixAttribute", userEquipId, prefix);
        }
        foreach (EquipSuffixAttribute suffix in attr.suffixList)
        {
            Bind("EquipBindSuffixAttribute", userEquipId, suffix);
        }
        return userEquipId;
    }

    /// <summary>
    /// Removes the item (sold, thrown away or destroyed) with its affixes.
    /// </summary>
    public static void DeleteEquip(Hero hero, EquipAttribute attr)
    {
        DbManager db = DbManagerEx.GetInstance();
        db.Execute("DELETE FROM UserHeroEquipAttribute WHERE id = @p0 AND userHeroId = @p1", attr.userEquipId, hero.userHeroId);
        db.Execute("DELETE FROM EquipBindPrefixAttribute WHERE userEquipId = @p0", attr.userEquipId);
        db.Execute("DELETE FROM EquipBindSuffixAttribute WHERE userEquipId = @p0", attr.userEquipId);
    }

    /// <summary>
    /// Stores whether the item is worn, in the main or the backup set, and in which slot.
    /// </summary>
    public static void EquipEquip(int userEquipId, bool isPutOn, bool isBackup, EquipSlot slot)
    {
        DbManagerEx.GetInstance().Execute("UPDATE UserHeroEquipAttribute SET isPutOn = @p0, isBackup = @p1, slot = @p2 WHERE id = @p3",
            isPutOn, isBackup, slot, userEquipId);
    }

    /// <summary>
    /// The hero's stored items, each a copy of its item row with its rolled affixes.
    /// </summary>
    public static List<EquipAttribute> GetUserEquipList(int userHeroId)
    {
        List<EquipAttribute> list = new List<EquipAttribute>();
        foreach (UserHeroEquipAttribute row in DbObjectBase<UserHeroEquipAttribute>.Select("userHeroId = @p0", userHeroId))
        {
            // equipList, not attrDataMap: ResetGameData clears the map at each new run.
            EquipAttribute template = GameData.equipList.Find(e => e.id == row.equipId);
            if (template == null)
            {
                continue;
            }
            EquipAttribute equip = template.DeepClone();
            equip.userEquipId = row.id;
            equip.name = row.name;
            equip.nameEn = row.nameEn;
            equip.quality = row.quality;
            equip.isPutOn = row.isPutOn;
            equip.isBackup = row.isBackup;
            equip.curEquipedSlot = row.slot;
            equip.prefixList = EquipBindPrefixAttribute.GetEquipBindPrefixList(row.id, false);
            equip.suffixList = EquipBindSuffixAttribute.GetEquipBindSuffixList(row.id, false);
            list.Add(equip);
        }
        return list;
    }

    /// <summary>
    /// The affixes bound to a user's item, with their rolled values.
    /// </summary>
    public static List<A> GetBindList<A>(string bindTable, int userEquipId, bool isClose) where A : new()
    {
        List<A> list = DbObjectBase<A>.Query("SELECT a.*, b.minVal, b.maxVal FROM " + DbObjectBase<A>.TableName + " a JOIN "
            + bindTable + " b ON b.affixId = a.id WHERE b.userEquipId = @p0", userEquipId);
        DbManagerEx.CloseIf(isClose);
        return list;
    }

    protected static void Bind(string bindTable, int userEquipId, AffixBaseAttribute affix)
    {
        DbManagerEx.GetInstance().Execute("INSERT INTO " + bindTable + " (userEquipId, affixId, minVal, maxVal) VALUES (@p0, @p1, @p2, @p3)",
            userEquipId, affix.id, affix.minVal, affix.maxVal);
    }

    /// <summary>
    /// The prefixes an item may roll at the affix level (EquipPrefixTemplete rows).
    /// </summary>
    public static List<EquipPrefixAttribute> GetAllowedPrefixes(int affixLvl, EquipAttribute equip)
    {
        return GetAllowedAffixes<EquipPrefixAttribute>("EquipPrefixTemplete", affixLvl, equip);
    }

    /// <summary>
    /// The suffixes an item may roll at the affix level (EquipSuffixTemplete rows).
    /// </summary>
    public static List<EquipSuffixAttribute> GetAllowedSuffixes(int affixLvl, EquipAttribute equip)
    {
        return GetAllowedAffixes<EquipSuffixAttribute>("EquipSuffixTemplete", affixLvl, equip);
    }

    public static List<EquipPrefixAttribute> GetAllPrefixes()
    {
        return DbObjectBase<EquipPrefixAttribute>.ReadAll(false);
    }

    public static List<EquipSuffixAttribute> GetAllSuffixes()
    {
        return DbObjectBase<EquipSuffixAttribute>.ReadAll(false);
    }

    /// <summary>
    /// The unique items.
    /// </summary>
    public static ArrayList GetUniqueEquipList()
    {
        ArrayList list = new ArrayList();
        foreach (EquipAttribute equip in GameData.equipList)
        {
            if (equip.quality == EquipQuality.eUnique)
            {
                list.Add(equip);
            }
        }
        return list;
    }

    /// <summary>
    /// A requirement row allows the affix when its affix level is reached and each requirement
    /// is -1 (any) or lists the item's value (comma separated ints).
    /// </summary>
    protected static List<A> GetAllowedAffixes<A>(string templeteTable, int affixLvl, EquipAttribute equip) where A : new()
    {
        List<A> list = new List<A>();
        List<int> added = new List<int>();
        DbManager db = DbManagerEx.GetInstance();
        using (Microsoft.Data.Sqlite.SqliteDataReader reader = db.Query("SELECT affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality FROM "
            + templeteTable + " WHERE reqAffixLevel <= @p0", affixLvl))
        {
            int[] values = { (int)equip.type, (int)equip.attackRange, (int)equip.classType, (int)equip.subType, (int)equip.weaponByHand, (int)equip.quality };
            while (reader.Read())
            {
                bool isFit = true;
                for (int i = 0; i < values.Length && isFit; i++)
                {
                    string req = reader.GetString(i + 1);
                    isFit = req == "-1" || System.Array.IndexOf(req.Split(','), values[i].ToString()) >= 0;
                }
                int affixId = reader.GetInt32(0);
                if (isFit && !added.Contains(affixId))
                {
                    added.Add(affixId);
                }
            }
        }
        foreach (int affixId in added)
        {
            list.AddRange(DbObjectBase<A>.Select("id = @p0", affixId));
        }
        return list;
    }
}
