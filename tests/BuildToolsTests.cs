/*
 * Tests for the build-side tools, each arranging files, the working directory or database rows and
 * then running one tool. The script re-encoder runs against a temporary tree through a swapped
 * Engine.dataPath. The version step runs a generated shell script on a background thread from a
 * temporary working directory. The database reset and the affix verify first boot to the menu, so
 * the game's database is in place. Each test puts back the global setting it changes (data path,
 * current directory) before it asserts, so a failed assertion does not leave it changed.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[FreshStatics]
public class BuildToolsTests
{
    // The start: the menu has copied the bundled database to the data folder.
    static void StartAtMenu()
    {
        TestGame.Start();
        // The 60 frames give the menu scene time to finish starting before any database access.
        TestGame.Run("click enterBtn", "frames 60");
    }

    static object Value(string sql, params object[] args)
    {
        // Returns the first column of the first row, so count(*) queries come back as long; hence
        // the 0L comparisons below.
        return DbManagerEx.GetInstance().Scalar(sql, args);
    }

    [Fact]
    public void FileEncodeWorkGivesTheScriptsWithoutBomABom()
    {
        // A fresh tree holds three files: a nested .cs file without a BOM, a .cs file that already
        // has one, and a .txt file.
        string root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(root, "Scripts", "Sub"));
        string plain = Path.Combine(root, "Scripts", "Sub", "A.cs");
        string withBom = Path.Combine(root, "Scripts", "B.cs");
        File.WriteAllText(plain, "class A {} // é", new System.Text.UTF8Encoding(false));
        File.WriteAllText(withBom, "class B {}", new System.Text.UTF8Encoding(true));
        File.WriteAllText(Path.Combine(root, "Scripts", "note.txt"), "x");
        string dataPath = Engine.dataPath;
        // DoWork reads its root from Engine.dataPath, so the temp tree stands in for the asset
        // folder until it is put back two lines on.
        Engine.dataPath = root;

        FileEncodeWork.DoWork();
        Engine.dataPath = dataPath;

        byte[] bytes = File.ReadAllBytes(plain);
        // The first three bytes must now be the UTF-8 BOM; ReadAllText strips it again, so the
        // text, including the two-byte é, reads back unchanged.
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
        Assert.Equal("class A {} // é", File.ReadAllText(plain));
        // "class B {}" is 10 bytes, so 3 + 10 means the existing BOM stays and no second one is
        // added.
        Assert.Equal(3 + 10, File.ReadAllBytes(withBom).Length);
        // A first byte still 'x' rather than 0xEF shows that files other than .cs are left alone.
        Assert.Equal((byte)'x', File.ReadAllBytes(Path.Combine(root, "Scripts", "note.txt"))[0]);
    }

    [Fact]
    public void VersionWorkReadsTheSumThatTheBuildScriptWritesIntoTheBuildInfo()
    {
        StartAtMenu();
        string dir = Directory.CreateTempSubdirectory().FullName;
        string script = Path.Combine(dir, "Assets", "BuildWork", "build.bat");
        Directory.CreateDirectory(Path.GetDirectoryName(script));
        // More output than a pipe holds, on both streams.
        File.WriteAllText(script, "#!/bin/sh\nseq 100000\nseq 100000 >&2\necho sum:24650 > sum.txt\n");
        // The execute bit lets the script run directly through its #! line.
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        string cwd = Directory.GetCurrentDirectory();
        // The working directory becomes the temp folder, whose Assets/BuildWork holds the script.
        Directory.SetCurrentDirectory(dir);

        // A background thread with a 30-second join makes a hang fail the assertion on done rather
        // than stall the test run, and it does not keep the process alive.
        Thread build = new Thread(BuildWork.VersiontWork) { IsBackground = true };
        build.Start();
        bool done = build.Join(30000);
        // The directory is restored before asserting, so a failure does not leave it changed for
        // later tests.
        Directory.SetCurrentDirectory(cwd);

        Assert.True(done);

        // 24650 - 4627 = 20023: middle 2, low 23.
        Assert.Equal("1.2.23", BuildWork.buildVer);
        // The same version string must also be stored in row 1 of BuildInfoAttribute.
        Assert.Equal("1.2.23", Value("SELECT buildVer FROM BuildInfoAttribute WHERE id = 1"));
    }

    [Fact]
    public void RestDatabaseResetsTheProgressTablesOnly()
    {
        StartAtMenu();
        // Each line below dirties one kind of progress: current level, a user property, a saved
        // counter, the god flags and the monster seen flags.
        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, 7);
        UserPropertyAttribute.UpdateUserProrperty(9, 999);
        DataFactory.saveValue("died_count", 4);
        DbManagerEx.GetInstance().Execute("UPDATE GodAttribute SET isEnabled = 0");
        DbManagerEx.GetInstance().Execute("UPDATE MonsterAttrClone SET isSeen = 1");
        // The row count is taken before the reset to show afterwards that rows are rewritten, not
        // deleted.
        long monsters = (long)Value("SELECT count(*) FROM MonsterAttrClone");

        BuildWork.RestDatabase();

        Assert.Equal(0, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.userId).curLvl);
        // Gold back at 100 shows the user property row is rewritten to its starting values.
        Assert.Equal(100, UserPropertyAttribute.GetUserProperty(GameData.userId).goldCoins);
        // The default of -1 would show a missing key; 0 means died_count is stored as zero.
        Assert.Equal(0, DataFactory.getValue("died_count", -1));
        Assert.Equal(0L, Value("SELECT count(*) FROM GodAttribute WHERE isEnabled = 0"));
        Assert.Equal(0L, Value("SELECT count(*) FROM MonsterAttrClone WHERE isSeen = 1"));
        Assert.Equal(monsters, Value("SELECT count(*) FROM MonsterAttrClone"));
    }

    [Fact]
    public void EquipAffixVerifyReportsTheLevelsWhereRareItemsLackTwoAffixes()
    {
        StartAtMenu();
        MainScene.MainSceneHeroDataInit();
        // The second suffix comes at affix level 3: rare items fall short below it, magic ones never.
        DbManagerEx.GetInstance().Execute("UPDATE EquipSuffixTemplete SET reqAffixLevel = 3 WHERE affixId = 2");
        string dir = Application.dataPath + "/Xml_work";
        // One second of slack keeps a report written straight away from comparing as older than
        // start when file times are coarser than the clock.
        System.DateTime start = System.DateTime.Now.AddSeconds(-1);

        // Another test's reports may stand in the same folder: only this run's are read.
        foreach (string old in Directory.Exists(dir) ? Directory.GetFiles(dir, "Verify*.xml") : new string[0])
        {
            File.Delete(old);
        }
        EquipAffixVerify.Verify();

        // Verify works in the background: this polls every 100 ms for up to 10 s until workCount
        // is zero and both reports exist with content.
        for (int i = 0; i < 100 && (EquipAffixVerify.workCount > 0 || Report(dir, "VerifyMagic_", start) == null || Report(dir, "VerifyRare_", start) == null); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Empty(XmlWork.Load<EquipAffixInfo>(Report(dir, "VerifyMagic_", start)).rows);
        EquipAffixInfo rare = XmlWork.Load<EquipAffixInfo>(Report(dir, "VerifyRare_", start));
        // Each equipment item gives two rows, each at an affix level under 3 with the prefix but
        // only a single suffix.
        Assert.Equal(GameData.equipList.Count * 2, rare.rows.Count);
        Assert.All(rare.rows, r => Assert.True(r.affixLvl < 3 && r.suffixNum == 1 && r.isHasPrefix && !r.isHasSuffix));
    }

    static string Report(string dir, string prefix, System.DateTime since)
    {
        // Only a non-empty file written since the start counts, so a report that is still empty is
        // not read; no folder or no match gives null.
        return Directory.Exists(dir) ? Directory.GetFiles(dir, prefix + "*.xml").FirstOrDefault(f => File.GetLastWriteTime(f) >= since && new FileInfo(f).Length > 0) : null;
    }
}
