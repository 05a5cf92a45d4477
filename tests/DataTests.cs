/*
 * Integration tests that drive the game through TestGame scripts and check its SQLite store, the
 * file ff under Application.persistentDataPath. They read that store in two ways: through the
 * game's own loader classes, and through ReadFile, which opens a separate connection to see what
 * another program would see. Tests that restart pass the folder to TestGame.Start so the second
 * launch finds the first one's file. Several tests rely on the order start, enter, change, quit,
 * read, because in-memory changes are checked to reach the file only at the quit step.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

[FreshStatics]
public class DataTests
{
    // What another program would read from the file now (only what is committed).
    static object ReadFile(string path, string sql)
    {
        // Pooling=False makes disposing the connection close the file itself, so no handle stays
        // open on the game's database and each call sees the file as it is at that moment.
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
        {
            conn.Open();
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // ExecuteScalar returns the first column of the first row as the provider's type, so
            // integer columns come back as long (hence 100L and 321L below) and text as string.
            return cmd.ExecuteScalar();
        }
    }

    static MainSceneSelectHeroPanel OpenHeroPanel()
    {
        // The 90 frames let the hero screen load before the heroes button opens the selection
        // panel that is then looked up.
        TestGame.Run("click heroBtn", "frames 90", "click heroesBtn");
        return UnityEngine.Object.FindObjectOfType<MainSceneSelectHeroPanel>();
    }

    [Fact]
    public void FirstLaunchInstallsTheDatabaseAndTheMenuShowsItsHeroes()
    {
        TestGame.Start();
        string folder = Application.persistentDataPath;
        // A fresh start has no database file yet; it appears only after the first enter.
        Assert.False(File.Exists(folder + "/ff"));

        TestGame.Run("click enterBtn", "frames 60");

        Assert.True(File.Exists(folder + "/ff"));
        Assert.Equal("0.9", PlayerPrefs.GetString("CurVersion"));
        Assert.Equal("Chinese", Localization.language);
        Assert.Equal(100, UserPropertyAttribute.GetUserProperty(GameData.userId).goldCoins);
        MainSceneSelectHeroPanel panel = OpenHeroPanel();
        // The names shown for the first two heroes must match the HeroAttrClone rows 1 and 2 read
        // straight from the installed file, and the third slot is flagged CommingSoon.
        Assert.Equal(ReadFile(folder + "/ff", "SELECT actorName FROM HeroAttrClone WHERE id = 1"), panel.heroBase[0].nameLabel.text);
        Assert.Equal(ReadFile(folder + "/ff", "SELECT actorName FROM HeroAttrClone WHERE id = 2"), panel.heroBase[1].nameLabel.text);
        Assert.True(panel.heroBase[2].CommingSoon);
        Assert.Equal("5", panel.strengthLabel.text);

        // Progress, saved on quit; a second start finds the file and neither rebuilds nor resets it.
        HeroDatabase.SetCurrentCareerId(GameData.userId, 2);
        TestGame.Run("quit");
        // Passing the same folder lets this launch find the file left by the quit, so it must not
        // install a new one.
        TestGame.Start(folder);
        TestGame.Run("click enterBtn", "frames 60");

        Assert.Equal(2, HeroDatabase.GetCurrentCareerId(GameData.userId));
        // Career id 2, set before the quit, makes the panel's selected hero the one whose
        // actorName is checked.
        Assert.Equal("女巫", OpenHeroPanel().Select.heroAttr.actorName);
    }

    [Fact]
    public void QuittingSavesTheDatabase()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        UserPropertyAttribute.UpdateUserProrperty(7, 321);
        string sql = "SELECT goldCoins FROM UserPropertyAttribute WHERE userId = 'cimu_001'";
        // Before the quit, an outside read still sees the installed 100, because the change is not
        // yet in the file.
        Assert.Equal(100L, ReadFile(PlatformWork.writePath, sql));

        TestGame.Run("quit");

        Assert.Equal(321L, ReadFile(PlatformWork.writePath, sql));
    }

    [Fact]
    public void TheGamesLoadersReadAHeroAMonsterAndAProp()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(HeroType.eAdventurer);
        plus.hp += 5;
        // SaveRow writes the raised hp back before GameData.Fetch reloads, so the hero read below
        // comes from the stored row, not from the object edited here.
        plus.SaveRow(null, null);

        GameData.Fetch();

        HeroAttrClone hero = GameData.heroAttrCloneList.Find(h => h.id == 1);
        Assert.Equal(HeroType.eAdventurer, hero.heroType);
        Assert.True(hero.isUnlock);
        Assert.Equal(25, hero.baseAttr.hp);
        Assert.Equal(0.05f, hero.baseAttr.extAttr.criticalAtkRate);
        MonsterAttrClone boss = MonsterDatabase.CreateMonsterAttrClone(20);
        Assert.Equal(20, boss.level);
        Assert.Single(boss.skillList);
        Assert.Equal(5, boss.affixList.Count);
        // Each call builds a new object rather than returning the cached monsterCloneMap entry,
        // and an id with no row (999) gives null.
        Assert.NotSame(GameData.monsterCloneMap[20], boss);
        Assert.Null(MonsterDatabase.CreateMonsterAttrClone(999));
        PropAttribute prop = GameData.propPool[PropType.eMonsterMark];
        Assert.Equal(PropType.eMonsterMark, prop.type);
        Assert.Equal("prop_monstermark", prop.spriteName);
        // propPool holds one entry per PropType value except two.
        Assert.Equal(Enum.GetValues(typeof(PropType)).Length - 2, GameData.propPool.Count);
    }

    [Fact]
    public void AnUpdatedDatabaseKeepsTheProgressPlatformWorkCarriesOver()
    {
        TestGame.Start();
        string folder = Application.persistentDataPath;
        TestGame.Run("click enterBtn", "frames 60");
        HeroDatabase.SetCurrentCareerId(GameData.userId, 2);
        UserPropertyAttribute.UpdateUserProrperty(7, 321);
        GodAttribute.GetByType(GodType.eGodOfEvil).Change2Unlock(true);
        MonsterDatabase.SetMonsterSeen(1);
        // After the update, the career, gold and god unlock must survive, while the seen monster
        // and died_count return to their shipped values.
        DataFactory.saveValue("died_count", 3);
        // The player's copy is from an older version.
        PlayerPrefs.SetString("CurVersion", "0.8");
        TestGame.Run("quit");

        // The flag is static, so the finally block clears it even when an assertion throws; left
        // set, it would carry into later tests.
        DevelopmentInfo.isUpdateDB = true;
        try
        {
            TestGame.Start(folder);
            TestGame.Run("click enterBtn", "frames 60");

            // The file is the new one, with the kept columns written back; the rest is as shipped.
            Assert.Equal("0.9", PlayerPrefs.GetString("CurVersion"));
            Assert.Equal(2, HeroDatabase.GetCurrentCareerId(GameData.userId));
            Assert.Equal(321, UserPropertyAttribute.GetUserProperty(GameData.userId).goldCoins);
            Assert.True(GodAttribute.GetGodMap()[GodType.eGodOfEvil].isUnlock);
            Assert.False(MonsterDatabase.IsMonsterSeen(1));
            // -1 is only the fallback, so 0 shows the key exists in the new file with its shipped
            // value.
            Assert.Equal(0, DataFactory.getValue("died_count", -1));

            // A later launch of the same version keeps the file as it is.
            DataFactory.saveValue("died_count", 3);
            TestGame.Run("quit");
            TestGame.Start(folder);
            TestGame.Run("click enterBtn", "frames 60");
            // The 3 survives because the stored version now matches, so this launch keeps the
            // file.
            Assert.Equal(3, DataFactory.getValue("died_count", -1));
        }
        finally
        {
            DevelopmentInfo.isUpdateDB = false;
        }
    }

    [Fact]
    public void AFloorWithoutItsOwnRowsUsesTheNearestFloorBelow()
    {
        TestGame.Start();

        // Each lookup gives the row of the nearest floor at or below the one asked for.
        Assert.Equal(8, DMSAttribute.GetByLevel(7).generalMonsterMax);
        Assert.Equal(0, DMSAttribute.GetByLevel(20).generalMonsterMax);
        Assert.Equal(4, MonsterDatabase.GetSceneMonsterAttr(25, false).minAppear);
        Assert.Equal(3, MonsterDatabase.GetSceneMonsterAttr(0, false).minAppear);
        Assert.Equal(1.0f, DataFactory.GetSceneAttr(3, SceneMode.eNormal).keyProb);
    }

    [Fact]
    public void AStoredItemComesBackWithItsRolledAffixes()
    {
        TestGame.Start();
        // InitEquipData fills GameData.attrDataMap, which is read next; DeepClone keeps the
        // affixes added below off the shared row.
        EquipDatabase.InitEquipData();
        EquipAttribute sword = GameData.attrDataMap[1] as EquipAttribute;
        // With 0 as first argument no prefix is allowed for the sword; with 1 at least one is, as
        // the [0] below requires.
        Assert.Empty(EquipDatabase.GetAllowedPrefixes(0, sword));
        EquipAttribute item = sword.DeepClone();
        item.quality = EquipQuality.eMagic;
        item.prefixList.Add(EquipDatabase.GetAllowedPrefixes(1, sword)[0]);
        item.suffixList.Add(EquipDatabase.GetAllowedSuffixes(1, sword)[0]);
        // Setting both bounds to 0.07 fixes the rolled value, so the read-back can be compared
        // exactly.
        item.prefixList[0].minVal = item.prefixList[0].maxVal = 0.07f;

        // InsertOne returns the new row's id; the [0] below relies on this being the only item
        // stored under 7.
        int userEquipId = EquipDatabase.InsertOne(7, item);

        EquipAttribute back = EquipDatabase.GetUserEquipList(7)[0];
        Assert.Equal(userEquipId, back.userEquipId);
        Assert.Equal(EquipQuality.eMagic, back.quality);
        Assert.Equal(0.07f, back.prefixList[0].maxVal);
        Assert.Equal(item.suffixList[0].id, back.suffixList[0].id);
    }
}
