using System.Collections.Generic;
using Microsoft.Data.Sqlite;

/// <summary>
/// Hero data: the careers (GameData.heroAttrCloneList, with their permanent bonus added), the
/// experience table (HeroLevel), and the user's heroes (UserHero: level, experience, points,
/// attributes and, through EquipDatabase, items) that the Hero is loaded from and saved to.
/// </summary>
public class HeroDatabase
{
    public static void InitHeroData()
    {
        GameData.heroAttrCloneList = DbObjectBase<HeroAttrClone>.ReadAll(false);
        foreach (HeroAttrClone clone in GameData.heroAttrCloneList)
        {
            HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(clone.heroType);
            if (plus != null)
            {
                clone.baseAttr.hp += plus.hp;
                clone.baseAttr.magic += plus.magic;
                clone.baseAttr.strength += plus.strength;
                clone.baseAttr.dex += plus.dex;
                clone.baseAttr.intelligence += plus.intelligence;
                clone.baseAttr.stamina += plus.stamina;
            }
        }
    }

    public static HeroAttrClone GetHeroAttrClone(int heroId)
    {
        if (GameData.heroAttrCloneList.Count == 0)
        {
            InitHeroData();
        }
        return GameData.heroAttrCloneList.Find(clone => clone.id == heroId);
    }

    /// <summary>
    /// Loads the user's current hero into Hero.instance: career data, level, experience, points,
    /// attributes, backpack and items. A hero played for the first time gets a new UserHero row.
    /// </summary>
    public static void HeroAttrInit(string userId)
    {
        Hero hero = Hero.getInstance();
        HeroAttrClone clone = GetHeroAttrClone(GetCurrentCareerId(userId));
        DbManager db = DbManagerEx.GetInstance();

        hero.id = clone.id;
        hero.heroType = clone.heroType;
        hero.actorName = clone.actorName;
        hero.avatarName = clone.avatarName;
        hero.stamina2Hp = clone.stamina2Hp;
        hero.attackMode = clone.attackMode;
        hero.rangeMode = clone.rangeMode;
        hero.magicType = clone.magicType;
        hero.baseAttr.damage = clone.baseAttr.damage;
        hero.baseAttr.maxATK = clone.baseAttr.maxATK;
        hero.baseAttr.maxDEF = clone.baseAttr.maxDEF;
        hero.baseAttr.extAttr = Copy(clone.baseAttr.extAttr);

        string select = "SELECT userHeroId, level, exp, attrPoints, geniusPoints, storageSlotNums, hp, magic, strength, dex, intelligence, stamina FROM UserHero WHERE userId = @p0 AND heroId = @p1";
        if (db.Scalar(select, userId, clone.id) == null)
        {
            db.Execute("INSERT INTO UserHero (userId, heroId, hp, magic, strength, dex, intelligence, stamina) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                userId, clone.id, clone.baseAttr.hp, clone.baseAttr.magic, clone.baseAttr.strength, clone.baseAttr.dex, clone.baseAttr.intelligence, clone.baseAttr.stamina);
        }
        using (SqliteDataReader reader = db.Query(select, userId, clone.id))
        {
            reader.Read();
            hero.userHeroId = reader.GetInt32(0);
            hero.level = reader.GetInt32(1);
            hero.exp = reader.GetInt32(2);
            hero.attrPoints = reader.GetInt32(3);
            hero.geniusPoints = reader.GetInt32(4);
            hero.storageSlotNums = reader.GetInt32(5);
            hero.baseAttr.hp = reader.GetInt32(6);
            hero.baseAttr.magic = reader.GetInt32(7);
            hero.baseAttr.strength = reader.GetInt32(8);
            hero.baseAttr.dex = reader.GetInt32(9);
            hero.baseAttr.intelligence = reader.GetInt32(10);
            hero.baseAttr.stamina = reader.GetInt32(11);
        }

        hero.itemList.Clear();
        for (int i = 0; i < hero.storageSlotNums; i++)
        {
            hero.itemList.Add(null);
        }
        foreach (EquipAttribute equip in EquipDatabase.GetUserEquipList(hero.userHeroId))
        {
            equip.owner = hero;
            if (!equip.isPutOn)
            {
                hero.AddItem2Backpack(equip);
            }
            else
            {
                (equip.isBackup ? hero.backupEquipList : hero.equipList)[(int)BackpackItemSlot.ChangeSlotType(equip.curEquipedSlot)] = equip;
            }
        }
    }

    protected static T Copy<T>(T obj) where T : class
    {
        return XmlWork.Convert2Obj<T>(XmlWork.Convert2String<T>(obj));
    }

    public static void SaveHeroData(Hero hero)
    {
        DbManagerEx.GetInstance().Execute("UPDATE UserHero SET level = @p0, exp = @p1, attrPoints = @p2, geniusPoints = @p3, hp = @p4, magic = @p5, "
            + "strength = @p6, dex = @p7, intelligence = @p8, stamina = @p9 WHERE userHeroId = @p10",
            hero.level, hero.exp, hero.attrPoints, hero.geniusPoints, hero.baseAttr.hp, hero.baseAttr.magic,
            hero.baseAttr.strength, hero.baseAttr.dex, hero.baseAttr.intelligence, hero.baseAttr.stamina, hero.userHeroId);
    }

    /// <summary>
    /// After a level-up: refreshes the hero's attributes for the new level and saves it.
    /// </summary>
    public static void AdvancedLevel(Hero hero)
    {
        hero.RefreshEquipBonus(false, true);
        SaveHeroData(hero);
    }

    protected static int GetExpVal(string column, int level)
    {
        object val = DbManagerEx.GetInstance().Scalar("SELECT " + column + " FROM HeroLevel WHERE level = @p0", level);
        return val == null ? 0 : System.Convert.ToInt32(val);
    }

    public static int GetMinExpVal(int level)
    {
        return GetExpVal("minExp", level);
    }

    public static int GetMaxExpVal(int level)
    {
        return GetExpVal("maxExp", level);
    }

    /// <summary>
    /// The highest level whose minimum experience is reached (at least 1).
    /// </summary>
    public static int CalcHeroLevelByExp(int exp)
    {
        object val = DbManagerEx.GetInstance().Scalar("SELECT MAX(level) FROM HeroLevel WHERE minExp <= @p0", exp);
        return val == null || val is System.DBNull ? 1 : System.Convert.ToInt32(val);
    }

    public static int GetCurrentCareerId(string userId)
    {
        return UserActiveHeroAttribute.GetUserActiveHeroId(userId);
    }

    public static void SetCurrentCareerId(string userId, int heroId)
    {
        UserActiveHeroAttribute.UpdateUserActiveHero(userId, heroId);
    }

    /// <summary>
    /// On a new floor: unlocks the careers whose unlock floor is reached.
    /// </summary>
    public static void UnlockReachedCareers()
    {
        foreach (HeroAttrClone clone in DbObjectBase<HeroAttrClone>.Select("isUnlock = 0 AND unlockLvl <= @p0", GameData.curLvlPoint))
        {
            clone.Change2Unlock(true);
        }
    }

    /// <summary>
    /// Resets the hero tables: careers locked again (but those open from the start), the user's
    /// heroes and their items removed.
    /// </summary>
    public static void ResetHeroTables()
    {
        DbManager db = DbManagerEx.GetInstance();
        db.Execute("UPDATE HeroAttrClone SET isUnlock = (unlockLvl <= 0)");
        db.Execute("DELETE FROM UserHero");
        db.Execute("DELETE FROM UserHeroEquipAttribute");
        db.Execute("DELETE FROM EquipBindPrefixAttribute");
        db.Execute("DELETE FROM EquipBindSuffixAttribute");
    }
}
