/*
 * The tests drive the game with TestGame's scripted commands (click, rclick, key, set, frames,
 * quit) and then read the static state the game keeps, such as CommonTooltip.Instance, GameData,
 * PlayerPrefs and DataStatistics. They cover the settings panel, the tooltip panel queue, toasts,
 * saving and resuming a run, the gods' levels, the statistics totals and the build-gated keys.
 * Each test begins with StartAtMenu or StartOnFloor. Steps within a test depend on each other,
 * because every command changes state that the next one reads.
 */
using System.IO;
using UnityEngine;
using Xunit;

[FreshStatics]
public class SettingsTests
{
    /// <summary>
    /// The getter reads CommonTooltip.Instance on every access, so after a restart it returns the
    /// instance that the new start created.
    /// </summary>
    static CommonTooltip Tip { get { return CommonTooltip.Instance; } }

    static void StartAtMenu()
    {
        TestGame.Start();
        // The 60 frames let the menu finish loading before the test acts on it.
        TestGame.Run("click enterBtn", "frames 60");
    }

    // From the start: a hero, the town, the gods' hall, then floor 1.
    static Hero StartOnFloor()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        // This fills GameData.userProperty for the current user before the walk to floor 1; later
        // tests read goldCoins from it.
        GameData.userProperty = UserPropertyAttribute.GetUserProperty(GameData.userId);
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn", "click hero2", "click startButton", "frames 60",
            "click exitBtn", "frames 60", "click exitBtn", "frames 60");
        return Hero.getInstance();
    }

    [Fact]
    public void EscapeInTheMenuOpensTheSettingsWhoseVolumesComeBackAtTheNextStart()
    {
        StartAtMenu();
        TestGame.Run("key Escape", "frames 2");
        CommonTooltipSetting setting = Tip.settingPanel;
        // In the menu the panel is 150 high and has no quit button. On a floor it is 230 high, as
        // the quit test checks.
        Assert.Equal(150, setting.bgSprite.height);
        Assert.False(setting.quitBtn.gameObject.activeSelf);

        // confirmBtn applies the resolution and full screen and closes the panel. The quit that
        // follows ends the run, so the volumes stay in storage.
        TestGame.Run("set musicVolume 0.3", "set soundVolume 0.6", "set popList 1024*768", "click fullScreenCheck", "click confirmBtn");
        Assert.False(setting.gameObject.activeSelf);
        Assert.Equal(1024, Screen.width);
        Assert.True(Screen.fullScreen);
        TestGame.Run("quit");

        // The next start, as a new program.
        string folder = Application.persistentDataPath;
        Engine.Reset();
        TestGame.RestoreStatics();
        // The data folder is read before Engine.Reset and RestoreStatics, so the new start reads
        // the same stored settings.
        TestGame.Start(folder);
        Assert.Equal(0.3f, GameData.GetMusic());
        Assert.Equal(0.6f, GameData.GetSoundEffect());
    }

    [Fact]
    public void CloseUndoesTheLiveVolumeAndOffersOnlyTheKnownAspects()
    {
        StartAtMenu();
        // The volume is set to a known 0.75 first, so the test can check that closeBtn throws away
        // the live change to 0.1.
        GameData.SetMusic(0.75f);
        TestGame.Run("key Escape", "frames 2", "set musicVolume 0.1");
        Assert.Equal(0.1f, GameData.GetMusic());
        TestGame.Run("click closeBtn");

        Assert.Equal(0.75f, GameData.GetMusic());
        // 4:3, 16:9 and 16:10 only: 1366*768 is not offered.
        CommonTooltipSetting setting = Tip.settingPanel;
        Assert.Contains("1920*1080", setting.popList.items);
        Assert.DoesNotContain("1366*768", setting.popList.items);
    }

    [Fact]
    public void QuitOnAFloorWaitsForTheHintsConfirmAndGoesBackToTheMenu()
    {
        StartOnFloor();
        TestGame.Run("key Escape", "frames 2");
        CommonTooltipSetting setting = Tip.settingPanel;
        Assert.Equal(230, setting.bgSprite.height);

        // The handler is called directly. It hides the settings and shows the hint, and the level
        // changes only after the hint's confirm.
        setting.OnQuitBtnClick();
        Assert.False(setting.gameObject.activeSelf);
        Assert.True(Tip.hint.gameObject.activeSelf);
        TestGame.Run("click confirmBtn", "frames 60");

        Assert.Equal("main", Application.loadedLevelName);
        // Leaving a floor through the menu's quit clears the stored run.
        Assert.Equal("", PlayerPrefs.GetString("HeroStash"));
        TestGame.Run("key Escape", "frames 2");
        Assert.Equal(150, setting.bgSprite.height);
    }

    [Fact]
    public void RestartOnAFloorGoesBackToTheTown()
    {
        StartOnFloor();
        Tip.ShowSetting(true, true);
        Tip.settingPanel.OnRestartBtnClick();
        TestGame.Run("frames 60");

        Assert.Equal("diablo_shop", Application.loadedLevelName);
        Assert.False(Tip.settingPanel.gameObject.activeSelf);
    }

    [Fact]
    public void PanelsQueueOneAtATimeAndEscapeClosesTheFrontOne()
    {
        StartAtMenu();
        Tip.ShowPauseMenu(true);
        // This request waits behind the pause panel. Only the panel at the front of the queue is
        // active.
        Tip.ShowHintTip(true, "t", "d", "ok", null, null);
        Tip.ShowPointModify(true);

        Assert.True(Tip.pausePanel.gameObject.activeSelf);
        Assert.False(Tip.hint.gameObject.activeSelf);
        // The point panel is taken out of the queue before Escape, so the hint is the one left
        // waiting.
        Tip.ShowPointModify(false);
        TestGame.Run("key Escape", "frames 2");

        // Escape closed the pause panel, not opened the settings; the hint is next.
        Assert.False(Tip.pausePanel.gameObject.activeSelf);
        Assert.False(Tip.settingPanel.gameObject.activeSelf);
        Assert.True(Tip.hint.gameObject.activeSelf);
        Assert.Equal("d", Tip.hint.detailLabel.text);
        // With null callbacks the hint shows no cancel button, and a click on the black mask
        // leaves it open.
        Assert.False(Tip.hint.cancelBtn.gameObject.activeSelf);
        Tip.OnBlackMaskClick();
        Assert.True(Tip.hint.gameObject.activeSelf);
        // Only the hint remains in the list, so hiding and closing removed the pause and point
        // panels.
        Assert.Single(CommonTooltipPanelBase.list);
    }

    [Fact]
    public void AToastHidesAfterItsDelay()
    {
        StartAtMenu();
        Tip.ShowToast("hello", 1f);
        Assert.True(Tip.toast.gameObject.activeSelf);
        Assert.Equal("hello", Tip.toast.label.text);

        // 35 frames are enough for the 1-second delay given to ShowToast.
        TestGame.Run("frames 35");
        Assert.False(Tip.toast.gameObject.activeSelf);
    }

    [Fact]
    public void QuittingOnAFloorKeepsTheRunThatTheNextStartResumes()
    {
        Hero hero = StartOnFloor();
        // The hp is halved and rounded up. For example, MaxHp 45 gives 23, and hpRate is then read
        // back as the stored rate.
        hero.curAttr.hp = Mathf.CeilToInt(hero.MaxHp / 2f);
        float rate = hero.hpRate;
        DataStatistics.total.trapCounts = 3;
        TestGame.Run("quit");

        // Quitting on a floor sets GamePause to 1 and stores the hero as XML whose hpRate matches.
        Assert.Equal(1, PlayerPrefs.GetInt("GamePause"));
        Assert.Equal(rate, XmlWork.Convert2Obj<HeroStashInfo>(PlayerPrefs.GetString("HeroStash")).hpRate);

        // The next start; the run goes on where a hero is made (no menu button of src resumes it).
        DataStatistics.Reset();
        TestGame.Start(Application.persistentDataPath);
        TestGame.Run("click enterBtn", "frames 60");
        Application.LoadLevelAsync("diablo_shop");
        TestGame.Run("frames 5");
        Hero next = Hero.getInstance();
        Assert.NotSame(hero, next);
        // The resumed hp is ceil(MaxHp * rate). For example, MaxHp 45 and rate 23/45 give 23.
        Assert.Equal(Mathf.CeilToInt(next.MaxHp * rate), next.curAttr.hp);
        Assert.Equal(3, DataStatistics.total.trapCounts);
    }

    [Fact]
    public void ASaveKeepsTheGodsLevelsAndDeathWipesIt()
    {
        Hero hero = StartOnFloor();
        GodAttribute rock = GameData.godMap[GodType.eGodOfRock], magic = GameData.godMap[GodType.eGodOfMagic], cure = GameData.godMap[GodType.eGodOfCure];
        rock.isUnlock = magic.isUnlock = cure.isUnlock = true;
        rock.SetUnLockLevel(0);
        // Two Sati calls take the rock god from level 0 to 2; that is the level the save keeps.
        rock.Sati(true);
        rock.Sati(true);
        magic.SetUnLockLevel(3);
        cure.SetUnLockLevel(1);
        hero.StashSave();
        // All levels are zeroed after the save, so whatever GodStash restores comes from the
        // stored data alone.
        rock.SetUnLockLevel(0);
        magic.SetUnLockLevel(0);
        cure.SetUnLockLevel(0);

        hero.GodStash();

        // The hero's own god comes back whole; another keeps its level from 2 up.
        Assert.Equal(2, rock.GetUnLockLevel());
        Assert.Same(rock, GodAttribute.curGod);
        Assert.Equal(3, magic.GetUnLockLevel());
        // The cure god was saved at level 1, which is below 2, so it comes back at 0.
        Assert.Equal(0, cure.GetUnLockLevel());

        hero.state = ActorState.eDied;
        // For a dead hero the level update clears GamePause, the hero stash and the god's own key.
        GameData.UpdateCurLvlPoint();
        Assert.Equal(0, PlayerPrefs.GetInt("GamePause"));
        Assert.Equal("", PlayerPrefs.GetString("HeroStash"));
        Assert.Equal("", PlayerPrefs.GetString(GodType.eGodOfRock.ToString()));
    }

    [Fact]
    public void TheStatisticsAddUpToTheScoreAndSaveAsXml()
    {
        Hero hero = StartOnFloor();
        hero.ChangeProperty(50, false);
        MagicBltUI.DecreaseVal(4);
        DataStatistics.data.killNormalMonsterScores += 10;
        DataStatistics.data.trapScores += -2;
        DataStatistics.data.propScores += 100;

        // SubTotal adds data into total and clears data: the gained coins go from 50 in data to 0,
        // and total holds 50.
        DataStatistics.SubTotal();

        Assert.Equal(0, DataStatistics.data.gainedCoins);
        Assert.Equal(50, DataStatistics.total.gainedCoins);
        // Kill 10, trap -2 and soul 4; prop scores do not count.
        Assert.Equal(12, DataStatistics.total.CalculateScores());

        string path = DataStatistics.Save();
        // The save lands in a folder named Xml_work, and loading the file back gives the same
        // score of 12.
        Assert.Equal("Xml_work", Path.GetFileName(Path.GetDirectoryName(path)));
        Assert.Equal(12, XmlWork.Load<DataInfo>(path).CalculateScores());
    }

    [Fact]
    public void TestBuildKeysWorkOnlyInATestBuild()
    {
        Hero hero = StartOnFloor();
        int gold = GameData.userProperty.goldCoins;
        DevelopmentInfo.buildType = BuildType.eRelease;
        // In a release build F3 adds no gold, while B still opens the bag.
        TestGame.Run("key F3", "frames 1", "key B", "frames 1");
        Assert.Equal(gold, GameData.userProperty.goldCoins);
        // The bag's key (as the skills' and props') works in every build.
        Assert.True(BackpackInit.Instance.isOpen);
        TestGame.Run("key B", "frames 1");
        Assert.False(BackpackInit.Instance.isOpen);

        DevelopmentInfo.buildType = BuildType.eTesting;
        // In a testing build F3 adds 1000 gold and F11 turns on god mode for the hero and the
        // statistics. B opens the bag again after it was closed.
        TestGame.Run("key F3", "frames 1", "key F11", "frames 1", "key B", "frames 1");
        // The build type is set back so later steps in this test run as a release build.
        DevelopmentInfo.buildType = BuildType.eRelease;

        Assert.Equal(gold + 1000, GameData.userProperty.goldCoins);
        Assert.True(hero.isGodMode);
        Assert.True(DataStatistics.data.isGodMode);
        Assert.True(BackpackInit.Instance.isOpen);
    }

    [Fact]
    public void AShowcaseBuildKeepsOnlyTheFirstCheats()
    {
        Hero hero = StartOnFloor();
        int gold = GameData.userProperty.goldCoins;
        DevelopmentInfo.buildType = BuildType.eIndiecade;
        // In this build F3 still adds 1000 gold but F11 gives no god mode.
        TestGame.Run("key F3", "frames 1", "key F11", "frames 1", "key B", "frames 1");
        DevelopmentInfo.buildType = BuildType.eRelease;

        Assert.Equal(gold + 1000, GameData.userProperty.goldCoins);
        Assert.False(hero.isGodMode);
        Assert.True(BackpackInit.Instance.isOpen);
    }
}
