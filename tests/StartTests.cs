/*
 * Tests that drive the game as a player would, through typed commands given to TestGame.Run, then
 * check scene names, label texts, sprites and the game's static data. Each test starts a fresh
 * program: the FreshStatics attribute restores every static before the test, and Dispose clears
 * the tooltip queue and the chosen god after it. The helpers ToMain, ToTown and ToFloor each build
 * on the one before, so a test can begin at the main menu, the town or floor one. Object paths
 * such as "hero2/nameLabel" are found with Program.Find, which gives null for an object that is
 * not there.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Before each test the attribute resets the engine, puts every static back to the values taken
/// before the first test and seeds Random with 1, so no test depends on the order the tests run in.
/// </summary>
[FreshStatics]
public class StartTests : System.IDisposable
{
    // A panel left open or a god worshipped stays in the game's statics: none before or after a test.
    static void Start()
    {
        TestGame.Start();
        // xUnit calls Dispose on each test's own instance after the test; calling it here on a
        // throwaway instance clears the same statics before the test as well.
        new StartTests().Dispose();
    }

    public void Dispose()
    {
        CommonTooltipPanelBase.list.Clear();
        CommonTooltipPanelBase.currentPanel = null;
        GodAttribute.curGod = null;
    }

    // The menu loads the user once a run (MainScene.MainSceneHeroDataInit): this test's user is reloaded.
    static void ToMain()
    {
        Start();
        // Each scene change is followed by "frames 60", so the next command finds the new scene's
        // objects.
        TestGame.Run("click enterBtn", "frames 60");
        GameData.userProperty = UserPropertyAttribute.GetUserProperty(GameData.userId);
    }

    // Main menu -> hero screen -> the Witch -> the town.
    static void ToTown()
    {
        ToMain();
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn", "click hero2", "click startButton", "frames 60");
    }

    /// <summary>
    /// This works only for a label that exists: when Program.Find returns null, GetComponent throws
    /// instead of returning an empty text.
    /// </summary>
    static string Text(string name) { return Program.Find(name).GetComponent<UILabel>().text; }

    [Fact]
    public void EnterOnTheLogoLoadsTheMainMenu()
    {
        TestGame.Start();
        // "enter_button" is the Chinese sprite; EnglishAndChineseComeFromTheSameKeys expects
        // "enter_button_e" once Chinese is no longer forced.
        Assert.Equal("enter_button", Program.Find("enterBtn").GetComponent<UIButton>().normalSprite);

        TestGame.Run("click enterBtn", "frames 60");

        Assert.Equal("main", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType<MainScene>());
    }

    [Fact]
    public void FirstLaunchInstallsTheDatabaseAndSetsTheLanguage()
    {
        ToMain();

        // The database lands under the test's own temporary folder, because TestGame.Start points
        // PlatformWork.writePath there.
        Assert.True(File.Exists(Application.persistentDataPath + "/ff"));
        Assert.Equal("0.9", PlayerPrefs.GetString("CurVersion"));
        Assert.Equal("Chinese", Localization.language);
        // A new user starts with 100 gold, and the town tests count down from it: 100 - 50 = 50
        // for the item shop, 100 - 5 = 95 for a god.
        Assert.Equal(100, GameData.userProperty.goldCoins);
    }

    [Fact]
    public void TheTeamScreenKeepsTheChosenFriends()
    {
        ToMain();
        TestGame.Run("click teamBtn", "frames 60", "click friend_3/Checkbox");
        Assert.Equal("team_select", Application.loadedLevelName);
        // The two friend slots hold ids, with -1 for an empty one: friend 3 takes the first slot
        // and the second stays empty.
        Assert.Equal(new[] { 3, -1 }, TeamSelectScene.selectedFriendsId);

        // Loading the same scene again checks that the toggle and the team head are rebuilt from
        // the static choice.
        Application.LoadLevelAsync("team_select");
        TestGame.Run("frames 2");

        Assert.True(Program.Find("friend_3/Checkbox").GetComponent<UIToggle>().value);
        Assert.Equal("friend_head", Program.Find("team_1").GetComponent<UISprite>().spriteName);
        TeamSelectScene.selectedFriendsId = new[] { -1, -1 };
    }

    [Fact]
    public void AMenuButtonWithAnUnknownMethodOnlyClicks()
    {
        ToMain();
        // A method name the button cannot find must neither throw nor change the scene.
        Program.Find("teamBtn").GetComponent<MainViewButton>().clickMethodName = "OnNoSuchClick";
        TestGame.Run("click teamBtn", "frames 60");
        Assert.Equal("main", Application.loadedLevelName);
    }

    [Fact]
    public void ChoosingAHeroLoadsTheTownWithThatHero()
    {
        ToMain();
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn");
        Assert.Equal("冒险者", Text("hero1/nameLabel"));
        // A hero that is not yet known shows "?" in place of its name.
        Assert.Equal("?", Text("hero3/nameLabel"));

        TestGame.Run("click hero2");
        Assert.Equal("6", Text("intlligenceLabel"));
        Assert.Equal("3%", Text("hitLabel"));
        TestGame.Run("click startButton", "frames 60");

        Assert.Equal("diablo_shop", Application.loadedLevelName);
        // Career id 2 is the hero behind the hero2 button.
        Assert.Equal(2, HeroDatabase.GetCurrentCareerId(GameData.userId));
        Assert.Equal(HeroType.eWitch, Hero.instance.heroType);
    }

    [Fact]
    public void TheLastHeroOfTheListCanBeChosenToo()
    {
        ToMain();
        // With the Mystery career gone, the list is shorter, and the same clicks must still start
        // the Witch.
        GameData.heroAttrCloneList.RemoveAll(h => h.id == (int)CareerDefine.Mystery);
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn", "click hero2", "click startButton", "frames 60");

        Assert.Equal("diablo_shop", Application.loadedLevelName);
        Assert.Equal(HeroType.eWitch, Hero.instance.heroType);
    }

    [Fact]
    public void ACopyOfTheTooltipThatALaterSceneBringsLeavesTheFirstInPlace()
    {
        ToMain();
        CommonTooltip first = CommonTooltip.Instance;
        // This is a second tooltip like the one a newly loaded scene would bring; two frames later
        // only the first is left.
        Object.Instantiate(Resources.Load(GameData.GetPrefabPath("common_tooltip"), typeof(GameObject)));
        TestGame.Run("frames 2");

        Assert.Same(first, CommonTooltip.Instance);
        Assert.Single(Object.FindObjectsOfType<CommonTooltip>());
    }

    [Fact]
    public void ALockedHeroShowsItsUnlockFloorAndTheCurrentOneOnlyCloses()
    {
        ToMain();
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn");
        HeroAttrClone witch = Program.Find("hero2").GetComponent<MainSceneHeroButton>().heroAttr;
        // RestoreStatics copies lists only one level deep, so this HeroAttrClone is the same
        // object in the next test; the finally puts it back even if an assert fails.
        witch.isUnlock = false;
        try
        {
            TestGame.Run("click hero2");
            Assert.Equal("?", Text("strengthLabel"));
            // A locked hero hides its stats and shows the floor that unlocks it, here floor 3.
            Assert.Equal("到达第3层解锁", Text("descriptionLabel"));
            Assert.False(Program.Find("startButton").GetComponent<UIButton>().isEnabled);
        }
        finally
        {
            witch.isUnlock = true;
        }

        // hero1 is the hero already in use, so Start only closes the panel and the scene stays
        // hero_select.
        TestGame.Run("click hero1", "click startButton", "frames 60");
        Assert.Equal("hero_select", Application.loadedLevelName);
        Assert.Null(Program.Find("selectHeroPanel"));
    }

    [Fact]
    public void AStartingPropMovesIntoAnEmptySlotAndSwapsWithAFilledOne()
    {
        ToMain();
        TestGame.Run("click prepareBtn", "frames 2");
        MainScenePropSelectButton slot = Program.Find("slot1").GetComponent<MainScenePropSelectButton>();
        PropAttribute first = Program.Find("prop_0").GetComponent<MainScenePropSelectButton>().Attr;
        PropAttribute second = Program.Find("prop_1").GetComponent<MainScenePropSelectButton>().Attr;

        // Choose a prop, choose the slot, then switch: the prop moves into the empty slot and
        // leaves the list.
        TestGame.Run("click prop_0", "click slot1", "click switchButton");
        Assert.Same(first, slot.Attr);
        Assert.Null(Program.Find("prop_0"));

        // Against a filled slot the switch swaps them: the second prop goes into the slot and the
        // first one returns to the list in its place.
        TestGame.Run("click prop_1", "click slot1", "click switchButton");
        Assert.Same(second, slot.Attr);
        Assert.Same(first, Program.Find("prop_1").GetComponent<MainScenePropSelectButton>().Attr);
    }

    [Fact]
    public void ALockedPropStaysOutOfTheSlots()
    {
        ToMain();
        TestGame.Run("click prepareBtn", "frames 2");
        PropAttribute attr = Program.Find("prop_0").GetComponent<MainScenePropSelectButton>().Attr;
        // A prop outside the drop pool counts as locked; as with the hero, the finally undoes the
        // change on a shared object.
        attr.isInDropPool = false;
        try
        {
            TestGame.Run("click prop_0", "click slot1", "click switchButton");
            Assert.Null(Program.Find("slot1").GetComponent<MainScenePropSelectButton>().Attr);
            Assert.NotNull(Program.Find("prop_0"));
        }
        finally
        {
            attr.isInDropPool = true;
        }
    }

    [Fact]
    public void TheLeaderboardShowsTheUploadedScores()
    {
        ToMain();
        // The arguments are board "RSK", score 120, floor 7 and the Witch; rows 198 to 200 read
        // back the rank, the score and the floor.
        SteamWork.GetInstance().UploadScores("RSK", 120, 7, HeroType.eWitch);
        TestGame.Run("click leaderboardBtn");

        Assert.Equal("01", Text("row1/rankingLabel"));
        Assert.Equal("120", Text("row1/scoreLabel"));
        Assert.Equal("7", Text("row1/floorLabel"));
        Assert.Equal("1", Text("yourRankingLabel"));
        Assert.Null(Program.Find("row2"));

        // Left from the first board wraps round to the last ("RSK_DT"), which holds no score.
        TestGame.Run("click modeLeftBtn");
        // Left from index 0 wraps round to index 1, so the list holds two boards.
        Assert.Equal(1, Object.FindObjectOfType<MainSceneLeaderBoardPanel>().CurModeIndex);
        Assert.Null(Program.Find("row1"));
        Assert.Equal("-", Text("yourRankingLabel"));

        TestGame.Run("click backBtn");
        Assert.NotNull(Program.Find("heroBtn"));
    }

    [Fact]
    public void TheTownUnlocksTheItemShopForGoldAndLeavesForTheGods()
    {
        ToTown();
        // Confirming the unlock takes 50 gold and stores 0 under "prop_shop_lock".
        TestGame.Run("click propShopSprite", "click confirmBtn");
        Assert.Equal(50, GameData.userProperty.goldCoins);
        Assert.Equal(0, PlayerPrefs.GetInt("prop_shop_lock"));
        Assert.Equal(Color.white, Program.Find("propShopSprite").GetComponent<UISprite>().color);

        TestGame.Run("click propShopSprite");
        // Once the shop is unlocked, the same sprite opens the backpack as the item shop.
        Assert.Equal(BackpackType.ePropShop, BackpackInit.Instance.type);

        TestGame.Run("click exitBtn", "frames 60");
        Assert.Equal("diablo_god", Application.loadedLevelName);
    }

    [Fact]
    public void WithoutEnoughGoldTheShopStaysLocked()
    {
        ToTown();
        GameData.userProperty.goldCoins = 30;
        TestGame.Run("click carryOverShop", "click confirmBtn");

        Assert.Equal(30, GameData.userProperty.goldCoins);
        // The default of 1 makes an absent key read as locked too.
        Assert.Equal(1, PlayerPrefs.GetInt("carry_over_shop_lock", 1));
        Assert.Equal("金币不足", Text("label"));

        // A second toast stays its own three seconds, whatever the first one's timer.
        TestGame.Run("frames 60", "click carryOverShop", "click confirmBtn", "frames 45");
        Assert.True(CommonTooltip.Instance.toast.gameObject.activeSelf);
    }

    [Fact]
    public void WorshippingAGodCostsGoldAndTheExitStartsFloorOne()
    {
        ToTown();
        TestGame.Run("click exitBtn", "frames 60", "click god1", "click confirmBtn");

        Assert.Equal(95, GameData.userProperty.goldCoins);
        Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
        Assert.Equal("god_rock_hl", Program.Find("god1").GetComponent<UISprite>().spriteName);
        // Once a god is chosen, the gods not chosen are shown in gray.
        Assert.Equal(Color.gray, Program.Find("god4").GetComponent<UISprite>().color);

        TestGame.Run("click exitBtn", "frames 60");
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(GameMode.eNormal, GameData.mode);
        Assert.Equal(1, GameData.curLvlPoint);
    }

    [Fact]
    public void AGodNeedsGoldAndTheEndlessDoorAKill()
    {
        ToTown();
        TestGame.Run("click exitBtn", "frames 60");
        GameData.userProperty.goldCoins = 4;
        TestGame.Run("click god2");
        // With 4 gold, clicking god2 opens no confirm dialog at all, while god4 below opens one
        // and then refuses with the price.
        Assert.Null(Program.Find("confirmBtn"));

        TestGame.Run("click god4", "click confirmBtn");
        Assert.Equal(4, GameData.userProperty.goldCoins);
        Assert.Equal("金币不足：信仰需要5金币", Text("label"));

        TestGame.Run("click endlessSprite");
        // Without a kill, the endless door shows a message with no cancel button, and confirming
        // only closes it.
        Assert.Null(Program.Find("cancelBtn"));
        TestGame.Run("click confirmBtn");
        // A kill count of 1 is enough to open the endless mode.
        PlayerPrefs.SetInt("WiKilledCounts", 1);
        TestGame.Run("click endlessSprite", "click confirmBtn", "frames 60");
        Assert.Equal(GameMode.eInfinite, GameData.mode);
        Assert.Equal("diablo", Application.loadedLevelName);
    }

    [Fact]
    public void EnglishAndChineseComeFromTheSameKeys()
    {
        // With Chinese no longer forced, the language follows the engine's setting; the finally
        // restores the Chinese settings that the other tests expect.
        DevelopmentInfo.forceChinese = false;
        try
        {
            Start();
            Assert.Equal("enter_button_e", Program.Find("enterBtn").GetComponent<UIButton>().normalSprite);
            TestGame.Run("click enterBtn", "frames 60");
            Assert.Equal("English", Localization.language);
        }
        finally
        {
            DevelopmentInfo.forceChinese = true;
            Localization.language = "Chinese";
        }
    }

    // Main menu -> ... -> the gods -> floor 1.
    static void ToFloor()
    {
        ToTown();
        // The first exit leaves the town for the gods and the second starts floor one, as
        // WorshippingAGodCostsGoldAndTheExitStartsFloorOne checks.
        TestGame.Run("click exitBtn", "frames 60", "click exitBtn", "frames 60");
    }

    [Fact]
    public void TheBagClosesWithItsCloseButton()
    {
        ToTown();
        TestGame.Run("click bagBtn");
        Assert.True(BackpackInit.Instance.isOpen);

        TestGame.Run("click closeBtn");
        Assert.False(BackpackInit.Instance.isOpen);
    }

    [Fact]
    public void ThePropTipClosesOrThrowsThePropAway()
    {
        ToTown();
        // The chain unlocks and opens the item shop and takes a shop prop before going to floor
        // one, where a right click on prop1 opens its tip.
        TestGame.Run("click propShopSprite", "click confirmBtn", "click propShopSprite", "click shop_prop_0", "click closeBtn",
            "click exitBtn", "frames 60", "click exitBtn", "frames 60", "rclick prop1");
        Assert.True(CommonTooltip.Instance.propPanel.gameObject.activeSelf);

        TestGame.Run("click closeBtn");
        Assert.False(CommonTooltip.Instance.propPanel.gameObject.activeSelf);
        // Closing only hides the tip; the prop stays.
        Assert.NotNull(Program.Find("prop1"));

        // Opened again while the mask fades out, the tip keeps its mask.
        TestGame.Run("rclick prop1", "frames 45");
        Assert.True(CommonTooltip.Instance.blackMaskTween.gameObject.activeSelf);
        TestGame.Run("click closeBtn");

        // Confirming from the tip throws the prop away.
        TestGame.Run("rclick prop1", "click confirmBtn");
        Assert.Null(Program.Find("prop1"));
    }

    [Fact]
    public void InATestBuildF1ShowsTheToolsAndVerifyAffixWritesItsReport()
    {
        ToFloor();
        // F1 opens the tool panel only in a testing build.
        DevelopmentInfo.buildType = BuildType.eTesting;
        string dir = Application.dataPath + "/Xml_work";
        // One second is taken off the start so that a report written right away still counts even
        // with a coarse file-time resolution.
        System.DateTime start = System.DateTime.Now.AddSeconds(-1);

        // Another test's reports may stand in the same folder: only this run's are read.
        foreach (string old in Directory.Exists(dir) ? Directory.GetFiles(dir, "Verify*.xml") : new string[0])
        {
            File.Delete(old);
        }
        TestGame.Run("key F1", "click Verify Affix");

        // Poll every 100 ms for at most 100 rounds, about ten seconds, while verify work is still
        // running or either report is missing; the loop ends early once both are there.
        for (int i = 0; i < 100 && (EquipAffixVerify.workCount > 0 || Report(dir, "VerifyMagic_", start) == null || Report(dir, "VerifyRare_", start) == null); i++)
        {
            System.Threading.Thread.Sleep(100);
        }
        Assert.NotNull(Report(dir, "VerifyRare_", start));
    }

    static string Report(string dir, string prefix, System.DateTime since)
    {
        // Only a file with the prefix, written since the start and no longer empty counts, so a
        // report still being written is not taken; with no folder the result is null.
        return Directory.Exists(dir) ? Directory.GetFiles(dir, prefix + "*.xml").FirstOrDefault(f => File.GetLastWriteTime(f) >= since && new FileInfo(f).Length > 0) : null;
    }
}
