/*
 * Story events, side-dungeon entries and other floor features are driven through the game's own
 * input. TestGame.Run replays clicks by object name and waits a number of frames. Each test then
 * reads the static GameData, the hero and the on-screen labels. ToFloor must come first, since it
 * starts the game and walks the menus down to floor 1. PlaceNpc and Entry then call the floor's
 * own ElementsFactory to place one NPC or entry and turn its cell over so it can be clicked, while
 * Play and Leave wrap the click sequences that finish a conversation or walk out of a side floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem.UnityGUI;
using UnityEngine;
using Xunit;

[FreshStatics]
public class EventTests
{
    // From the start: a hero, the town, the gods' hall, then floor 1 of a normal (or collapsing) run.
    static Hero ToFloor(bool collapsing = false)
    {
        TestGame.Start();
        // As the last run's end (Loading.QuitAll) leaves them.
        SubSceneManager.Reset();
        GameData.curSceneType = SceneType.eMain;
        PlayerPrefs.SetInt("WiKilledCounts", 1);
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2",
            "click startButton", "frames 60", "click exitBtn", "frames 60");
        // The story events of a run, read again (the menu reads them once a process).
        DataFactory.ReloadDaliyQuestData();
        // The gods' hall offers two ways down: exitBtn gives a normal run and disappearSprite the
        // collapsing one, which the collapsing test checks as GameMode.eDownthrow; confirmBtn
        // accepts either.
        TestGame.Run(collapsing ? "click disappearSprite" : "click exitBtn", "click confirmBtn", "frames 60");
        return Hero.getInstance();
    }

    static EventAttribute Event(string conversation)
    {
        // First throws when no event has that conversation name. A rate of 1 is the same value the
        // diary test gives to the one event it lets come.
        EventAttribute ev = EventAttribute.GetEventsList().First(e => e.conversationName == conversation);
        ev.triggerRate = 1f;
        return ev;
    }

    // The floor places the event's NPC (ElementsFactory.CreateEvent, as if it were a random one).
    static EventNpc PlaceNpc(string conversation)
    {
        EventAttribute ev = Event(conversation);
        // The event is made random and stripped of its conditions so CreateEvent can take it on
        // any floor. The floor's list is then swapped for a one-item list holding only this event,
        // so nothing else can be chosen, and is put back afterwards.
        ev.isRandom = true;
        ev.condList.Clear();
        List<EventAttribute> events = GameData.eventLevelList;
        GameData.eventLevelList = new List<EventAttribute> { ev };
        ElementsFactory.CreateEvent();
        GameData.eventLevelList = events;
        // The NPC is found by its eventAttr being this very event, which tells it apart when two
        // NPCs stand on the floor, as in the last test.
        EventNpc npc = Engine.AllObjects.Select(o => o.GetComponents<EventNpc>().FirstOrDefault()).First(n => n != null && n.eventAttr == ev);
        // Turning the cell over uncovers the NPC so its name can be clicked; the five frames let
        // it appear.
        GridWork.GetMaskGrid(npc.MatrixPos).CMDOpenGrid(true);
        TestGame.Run("frames 5");
        return npc;
    }

    static string Shown(string name)
    {
        // Null when no object has that name, which the tests use to tell that a conversation has
        // closed.
        return Program.Find(name)?.GetComponent<GUILabel>().text;
    }

    [Fact]
    public void AStoryNpcPlaysItsConversationAndTheChosenResponseTakesEffect()
    {
        ToFloor();
        int gold = GameData.userProperty.goldCoins;
        EventNpc npc = PlaceNpc("Beggar");
        // Forty frames give the conversation time to fill its speaker and response labels.
        TestGame.Run("click " + npc.name, "frames 40");

        Assert.Equal("老乞丐", Shown("displayName"));
        Assert.Equal("给他十个金币。", Shown("response1"));

        // Besides costing 10 gold and setting the old-diary condition, response 1 moves the rain
        // count to 3 to 5 past the floor number, so 4 to 6 on floor 1.
        TestGame.Run("click response1", "click continueButton");
        Assert.Equal(gold - 10, GameData.userProperty.goldCoins);
        Assert.True(GameData.mapEventCondition[QuestEventCondType.eHasOldDiary]);
        Assert.InRange(GameData.rainedTimes, GameData.curLvlPoint + 3, GameData.curLvlPoint + 5);

        // The second continue ends the conversation, so its subtitle label is gone.
        TestGame.Run("click continueButton");
        Assert.Null(Program.Find("subtitleLine"));
    }

    // Plays the conversation from its NPC with the response picked, to its end.
    static void Play(string conversation, int response)
    {
        // The same steps as the first test: open, pick, then two continues, the second of which
        // closes it.
        TestGame.Run("click " + PlaceNpc(conversation).name, "frames 40", "click response" + response, "click continueButton", "click continueButton");
    }

    [Fact]
    public void EachResponseAppliesItsOutcomeToTheHero()
    {
        Hero hero = ToFloor();
        // On the next floor only that floor's Dialogue Manager applies the results.
        DiabloScene.GotoLevel(2);
        TestGame.Run("frames 60");
        // Baselines are taken once, on floor 2 after its load, and are not retaken between events,
        // so each check counts every event played before it.
        int gold = GameData.userProperty.goldCoins, hp = hero.baseAttr.hp, props = PropUIManager.GetCurPropCount();
        HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(hero.heroType);

        Play("Beggar", 2);
        Assert.Equal(hp - 5, hero.baseAttr.hp);
        Play("CoinTrail", 1);
        // The gold baseline predates the Beggar, so this range also holds the Beggar's second
        // response to leaving gold unchanged.
        Assert.InRange(GameData.userProperty.goldCoins - gold, 20, 50);
        Play("BloodPool", 1);
        // The Beggar's second response took 5 base hp off the baseline, so ending 0 to 5 above it
        // means the blood pool gave back 5 to 10.
        Assert.InRange(hero.baseAttr.hp - hp, 0, 5);
        Assert.Equal(plus.hp + 1, HeroAttrClonePlus.GetPlusByHeroType(hero.heroType).hp);
        Play("Peddler", 1);
        Assert.Equal(props + 1, PropUIManager.GetCurPropCount());
        Play("RockShrine", 1);
        Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
        Play("Peddler", 2);
        Assert.Equal(1, PlayerPrefs.GetInt("NothingHappenedCounts"));
        Play("LastPage", 1);
        Assert.True(CommonTooltip.Instance.poemPanel.gameObject.activeSelf);
    }

    [Fact]
    public void AOnceOnlyEventFiresFromItsTriggerOnce()
    {
        ToFloor();
        int gold = GameData.userProperty.goldCoins;
        // A coin box dropped on cell (0,0); clicking it is what sets off the coin-trail event.
        MonsterBase.DropCoinBox(new Vector2(0, 0), Vector3.zero, 10);
        TestGame.Run("click treasure_box_00", "frames 40");
        Assert.Equal("地缝里还闪着更多金币。", Shown("subtitleLine"));
        Assert.Equal(2, Event("CoinTrail").isAppearedOnce);

        // Picks the second response and closes the conversation.
        TestGame.Run("click response2", "click continueButton", "click continueButton");
        MonsterBase.DropCoinBox(new Vector2(0, 0), Vector3.zero, 10);
        TestGame.Run("click treasure_box_00", "frames 40");
        Assert.Null(Program.Find("subtitleLine"));
        // Two boxes of 10 coins make 20. So the second box pays without the event, and the second
        // response added no gold of its own.
        Assert.Equal(gold + 20, GameData.userProperty.goldCoins);
    }

    static string Toast()
    {
        // Read right after the click that should have shown a message.
        return CommonTooltip.Instance.toast.label.text;
    }

    // An entry as the floor places it (ElementsFactory), its cell turned over.
    static SubSceneEntry Entry(SubSceneType type)
    {
        // Carnival and flip-game entries have their own placing calls, given a rate of 1. Every
        // other type goes through the common CreateAllowScene and has its type set afterwards.
        if (type == SubSceneType.eCarnival)
            ElementsFactory.CreateAllowScene(1f);
        else if (type == SubSceneType.eTurnOver)
            ElementsFactory.CreateTurnOverAllowScene(1f);
        else
            ElementsFactory.CreateAllowScene();
        // When the floor holds more than one entry, as in the key test, Last takes the cell latest
        // in maskGridList's order. It throws if no entry was placed.
        MaskGrid mask = GameData.maskGridList.Last(g => g.bindObject != null && g.bindObject.GetComponents<SubSceneEntry>().Any());
        SubSceneEntry entry = mask.bindObject.GetComponent<SubSceneEntry>();
        // No floor places the arena's entry: it is the common entry's prefab with the arena's type.
        entry.type = type;
        // The cell is turned over so the entry can be clicked, and five frames let it show.
        mask.CMDOpenGrid(true);
        TestGame.Run("frames 5");
        return entry;
    }

    static void Leave()
    {
        // The gate is the last SubSceneGate among all objects; Last throws if the side floor has
        // none.
        SubSceneGate gate = Engine.AllObjects.Select(o => o.GetComponents<SubSceneGate>().FirstOrDefault()).Last(g => g != null);
        TestGame.Run("click " + gate.name, "frames 5");
    }

    [Fact]
    public void AnEntryStaysShutWithoutAKeyAndOnlyOneOpensAFloor()
    {
        ToFloor();
        SubSceneEntry entry = Entry(SubSceneType.eCommon);
        GameData.keyCount = 0;
        // With no key the click only shows the toast, and the run stays on the main floor.
        TestGame.Run("click " + entry.name, "frames 60");
        Assert.Equal(Localization.Get("at_not_enough_key"), Toast());
        Assert.Equal(SceneType.eMain, GameData.curSceneType);

        GameData.keyCount = 2;
        // With two keys, the carnival entry and then the common one are clicked in a row. The
        // carnival floor loads and one key is spent (2 becomes 1), and the common entry's click
        // opens no second floor.
        TestGame.Run("click " + Entry(SubSceneType.eCarnival).name, "frames 60", "click " + entry.name, "frames 60");
        Assert.Equal(SceneType.eSubCarnival, GameData.curSceneType);
        Assert.Equal(1, GameData.keyCount);
        Leave();
        // Back on the main floor the common entry stays shut, and the key count keeps 1.
        TestGame.Run("click " + entry.name, "frames 60");
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
        Assert.Equal(1, GameData.keyCount);
    }

    [Fact]
    public void TheArenaTakesTheDepositAndAWinPaysItsLevelAndRaisesIt()
    {
        ToFloor();
        int gold = GameData.userProperty.goldCoins;
        SubSceneEntry entry = Entry(SubSceneType.eArena);
        GameData.keyCount = 1;
        // The arena asks for its deposit in a conversation before anything is spent.
        TestGame.Run("click " + entry.name, "frames 60");
        Assert.Equal("交押金。", Shown("response1"));

        // Paying the deposit takes 50 gold as the arena loads, and its monster count matches the
        // arena's monster list.
        TestGame.Run("click response1", "click continueButton", "frames 5");
        Assert.Equal(SceneType.eSubArena, GameData.curSceneType);
        Assert.Equal(gold - 50, GameData.userProperty.goldCoins);
        Assert.Equal(SubSceneManager.curMonsterCount, GameData.arenaMonsterList.Count);

        // Marking as many monsters dead as there are makes the arena count as won within two
        // frames.
        SubSceneManager.deadMonsterCount = SubSceneManager.curMonsterCount;
        TestGame.Run("frames 2");
        // Going from gold - 50 to gold + 350 is a payout of 400, and the user's arena level rises
        // to 2.
        Assert.Equal(gold + 350, GameData.userProperty.goldCoins);
        Assert.Equal(2, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.userId).curArenaLvl);
        Leave();
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
    }

    [Fact]
    public void TheFlipGameOpensItsPanelOnce()
    {
        ToFloor();
        SubSceneEntry entry = Entry(SubSceneType.eTurnOver);
        // One click starts the flip game: the flag is set, its panel opens and the entry's sprite
        // turns gray.
        TestGame.Run("click " + entry.name);
        Assert.True(GameData.isInFlipGame);
        Assert.NotNull(Program.Find("turn_over_game"));
        Assert.Equal(Color.gray, entry.GetComponent<UISprite>().color);
    }

    [Fact]
    public void InACollapsingRunEachTurnCavesInOneMoreCell()
    {
        ToFloor(true);
        Assert.Equal(GameMode.eDownthrow, GameData.mode);
        for (int i = 1; i <= 3; i++)
        {
            // Each turn clicks the first visible unblocked cell. After the i-th turn exactly i
            // cells have caved in, e.g. three FloorBroken objects after the third.
            MaskGrid mask = GameData.maskGridList.First(g => g.gameObject.activeSelf && g.gridState == GridState.eUnblock);
            TestGame.Run("click " + mask.name, "frames 30");
            Assert.Equal(i, Engine.AllObjects.Count(o => o.GetComponents<FloorBroken>().Any()));
        }
    }

    [Fact]
    public void ASpecialFloorComesOncePerRun()
    {
        ToFloor();
        // With no WHERE clause every row in that table gets rate 1 and scene 1, so floor 5 cannot
        // miss a special scene.
        DbManagerEx.GetInstance().Execute("UPDATE SpecialSceneDistributionAttribute SET appearRate = 1, sceneIds = '1'");
        DiabloScene.GotoLevel(5);
        TestGame.Run("frames 60");
        // The scene's name shows in DMSystem.msg, and the floor holds at least three acid traps
        // and exactly one etch cleaner.
        Assert.Contains("Special Scene =>酸液层", DMSystem.msg);
        Assert.True(Engine.AllObjects.Count(o => o.GetComponents<AcidTrap>().Any()) >= 3);
        Assert.Single(Engine.AllObjects, o => o.GetComponents<EtchCleaner>().Any());
        // Floor 6 has no special scene even though every rate is still 1: one per run.
        DiabloScene.GotoLevel(6);
        TestGame.Run("frames 60");
        Assert.DoesNotContain("Special Scene", DMSystem.msg);
    }

    [Fact]
    public void TheTutorialRestartsIntoItsFloorAndItsDoorTakesTheKey()
    {
        ToFloor();
        // As in the tutorial: its settings' restart builds it again.
        GameData.curSceneType = SceneType.eTutorial;
        CommonTooltip.Instance.ShowSetting(true, true);
        CommonTooltip.Instance.settingPanel.OnRestartBtnClick();
        TestGame.Run("frames 60");
        Assert.Equal("diablo_tutorial", Application.loadedLevelName);
        Assert.Equal(Localization.Get("tutorial_step_0"), Program.Find("tipLabel").GetComponent<UILabel>().text);
        // The rebuilt tutorial has exactly one monster holding the key.
        Assert.Single(GameData.monsterList.Cast<MonsterBase>(), m => m.isHasKey);

        TutorialPortal door = Engine.AllObjects.Select(o => o.GetComponents<TutorialPortal>().FirstOrDefault()).First(p => p != null);
        GridWork.GetMaskGrid(door.MatrixPos).CMDOpenGrid(true);
        // Without a key the door only shows the toast and stays locked.
        TestGame.Run("frames 30", "click " + door.name);
        Assert.Equal(Localization.Get("at_not_enough_key"), Toast());
        Assert.True(door.isLocked);

        GameData.keyCount = 1;
        // With one key, the first click unlocks the door and spends the key. The second click,
        // thirty frames on, goes through and moves the tip to step 1.
        TestGame.Run("click " + door.name, "frames 30", "click " + door.name);
        Assert.False(door.isLocked);
        Assert.Equal(0, GameData.keyCount);
        Assert.Equal(Localization.Get("tutorial_step_1"), Program.Find("tipLabel").GetComponent<UILabel>().text);

        // Quitting it (the settings' quit) ends the tutorial: the next run is a normal one.
        CommonTooltip.Instance.settingPanel.OnHintButtonClick(0);
        TestGame.Run("frames 60");
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
    }

    [Fact]
    public void UsingTheTentFiresItsDreamAndTheAnswerTakesEffect()
    {
        Hero hero = ToFloor();
        // Indexing with [0] throws when no single-occupancy cell is free.
        Vector2 cell = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone)[0];
        TentAuxiliary tent = (TentAuxiliary)InteractivePool.GenerateAuxiliary(cell, AuxiliaryType.eTent, false);
        // Binding the cell to the tent ties them together as a floor would, so turning the cell
        // over uncovers the tent.
        HelpBehavior.InitGridBind(GridWork.GetMaskGrid(cell), MaskGridBindType.eAuxiliary, tent.gameObject);
        GridWork.GetMaskGrid(cell).CMDOpenGrid(true);
        int exp = hero.exp;
        TestGame.Run("frames 3", "click " + tent.name, "frames 40");
        Assert.NotNull(Shown("response1"));
        // The dream event offers a response, and once fired its isAppearedOnce reads 2, just as
        // the coin-trail event's does.
        Assert.Equal(2, EventAttribute.GetEventsList().First(e => e.type == QuestEventType.eInDream).isAppearedOnce);

        // Response 1 raises exp, and the conversation then closes.
        TestGame.Run("click response1", "click continueButton", "click continueButton");
        Assert.True(hero.exp > exp);
        Assert.Null(Program.Find("subtitleLine"));
    }

    [Fact]
    public void TheBeggarsDiaryBringsTheLastPageToAFloor()
    {
        ToFloor();
        // Only the last page may come as the floor's stranger.
        foreach (EventAttribute e in GameData.eventLevelList)
            e.triggerRate = e.conversationName == "LastPage" ? 1f : 0f;
        // The last page cannot come yet: no NPC is placed despite its rate of 1.
        ElementsFactory.CreateEvent();
        Assert.DoesNotContain(Engine.AllObjects, o => o.GetComponents<EventNpc>().Any());

        // Answering the Beggar with response 1 sets the old-diary condition, as the first test
        // checks. After that, the same call places the last page's NPC.
        TestGame.Run("click " + PlaceNpc("Beggar").name, "frames 40", "click response1", "click continueButton", "click continueButton");
        ElementsFactory.CreateEvent();
        Assert.Contains(Engine.AllObjects, o => o.GetComponents<EventNpc>().Any(n => n.eventAttr?.conversationName == "LastPage"));
    }

    [Fact]
    public void AnEventWaitingWhenTheFloorIsLeftPlaysOnTheNextFloorWhoseDispatcherGoesOn()
    {
        ToFloor();
        int props = PropUIManager.GetCurPropCount();
        // Two NPCs stand on one floor. The Peddler is clicked while the Beggar's conversation is
        // still open, so its event has to wait.
        EventNpc beggar = PlaceNpc("Beggar"), peddler = PlaceNpc("Peddler");
        TestGame.Run("click " + beggar.name, "frames 40", "click " + peddler.name);
        // The Peddler waits while the floor is left by its door.
        Portal door = GameData.curPortal;
        // The exit cell is uncovered and one key given, so the door can be unlocked and then taken
        // as in the floor tests.
        GridWork.GetMaskGrid(GameData.exitPos).CMDOpenGrid(false);
        GameData.keyCount = 1;
        // The first door click unlocks it, and the second, fifteen frames on, goes down.
        TestGame.Run("frames 5", "click closeBtn", "click " + door.name, "frames 15", "click " + door.name, "frames 60");
        Assert.Equal(2, GameData.curLvlPoint);
        // On floor 2 the waiting Peddler's conversation is the one shown.
        Assert.Equal("货郎", Shown("displayName"));

        TestGame.Run("click response1", "click continueButton", "click continueButton");
        Assert.Equal(props + 1, PropUIManager.GetCurPropCount());
        // A Beggar placed on the new floor still plays, so that floor's dispatcher was not left
        // stuck.
        TestGame.Run("click " + PlaceNpc("Beggar").name, "frames 40");
        Assert.Equal("老乞丐", Shown("displayName"));
    }
}
