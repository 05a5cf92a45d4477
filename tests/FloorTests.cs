/*
 * Floor 1 is reached through the menus by Floor, and each test then works the board. They cover
 * turning mask cells over, monsters blocking their neighbours, fights, pickups, floor tasks,
 * doors, a side dungeon and the boss floor. Kill uncovers a monster (and, for a ranged one, a
 * neighbour) and clicks it until it dies. Mask, Monsters and Toast are lookups on the shared
 * static GameData and CommonTooltip. Many tests set GameData fields such as keyCount directly to
 * reach a case, and DiabloScene.GotoLevel jumps straight to a floor.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class FloorTests
{
    // From the start to the first floor: logo, main menu, hero, town, gods, whose exit goes down.
    static void Floor()
    {
        TestGame.Start();
        // The same route as the event tests' ToFloor, plus the gods' hall exit that leads down.
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2", "click startButton", "frames 60",
            "click exitBtn", "frames 60", "click exitBtn", "frames 60");
    }

    static MaskGrid Mask(Vector2 pos) { return GridWork.GetMaskGrid(pos); }

    // One of the eight cells around.
    static bool Near(Vector2 a, Vector2 b) { return System.Math.Abs(a.x - b.x) <= 1 && System.Math.Abs(a.y - b.y) <= 1; }

    /// <summary>
    /// Returns a copy, so loops that kill each monster do not walk a list that the deaths can
    /// change.
    /// </summary>
    static Monster[] Monsters() { return GameData.monsterList.Cast<Monster>().ToArray(); }

    static string Toast() { return CommonTooltip.Instance.toast.label.text; }

    // Shows a monster as a skill does; the hero strikes it down (made weak, so no roll decides).
    static void Kill(Monster m)
    {
        // A covered monster is uncovered first, and closeBtn shuts the popup the reveal brings up.
        if (Mask(m.matrixPos).gameObject.activeSelf)
        {
            Mask(m.matrixPos).CMDOpenGrid(false);
            TestGame.Run("frames 5", "click closeBtn");
        }
        // A ranged monster is reached in melee once a tile next to it is open.
        foreach (MaskGrid g in GameData.maskGridList.Where(g => m.rangeMode == AttackRange.eRemote && g.gameObject.activeSelf
            && Near(g.MatrixPos, m.matrixPos)).Take(1).ToArray())
        {
            // The range check sits inside the filter, so a melee monster yields no cell. Take(1)
            // opens at most one neighbour, and ToArray fixes the pick before any cell changes.
            g.CMDOpenGrid(false);
            TestGame.Run("frames 5", "click closeBtn");
        }
        m.curAttr.hp = 1;
        m.gearDamage = 0;
        // Up to ten strikes, stopping once the monster dies. If it still lives after ten, Kill
        // returns anyway and the caller's asserts report it.
        for (int i = 0; i < 10 && m.state != ActorState.eDied; i++)
        {
            TestGame.Run("click " + m.name, "frames 20");
        }
    }

    [Fact]
    public void J38_TheFirstLaunchLeadsFromTheLogoIntoTheTutorial_TheNextStartToTheMenu()
    {
        TestGame.Start(firstLaunch: true);
        // The persistent data folder is kept so the second start reads what the first launch
        // saved.
        string folder = Application.persistentDataPath;
        TestGame.Run("click enterBtn", "frames 120");
        Assert.Equal("diablo_tutorial", Application.loadedLevelName);
        Assert.Equal(Localization.Get("tutorial_step_0"), TutorialTip.GetInstance().tipLabel.text);

        // Quitting ends the first session, and the second start on the same folder goes to the
        // main menu instead of the tutorial.
        TestGame.Run("quit");
        TestGame.Start(folder, true);
        TestGame.Run("click enterBtn", "frames 120");
        Assert.Equal("main", Application.loadedLevelName);
    }

    [Fact]
    public void J9_TheFirstFloorIsBuiltUnderFogWithEntryLockedExitAndMonsters()
    {
        Floor();
        Assert.Equal("diablo", Application.loadedLevelName);
        // There is one mask per board cell: totalMatrixHor × totalMatrixVer.
        Assert.Equal(GameMacro.totalMatrixHor * GameMacro.totalMatrixVer, GameData.maskGridList.Count);
        Assert.Equal(GridState.eUnblock, Mask(GameData.entryPos).gridState);
        // The exit lies half the board's width or more from the entry, its door under the mask.
        Assert.True(Math.Abs(GameData.exitPos.x - GameData.entryPos.x) >= GameMacro.totalMatrixHor / 2);
        MaskGrid exit = Mask(GameData.exitPos);
        Assert.Equal(MaskGridBindType.eDoor, exit.bindType);
        Assert.Same(GameData.curPortal.gameObject, exit.bindObject);
        // The door object stays inactive while its cell is covered.
        Assert.False(exit.bindObject.activeSelf);
        // Floor 1 always has a key: the door is locked, one of the three monsters holds it.
        Assert.True(GameData.curPortal.isLocked);
        // There are exactly three monsters, each on a monster-bound cell, and exactly one holds
        // the key; a kill-all task joins the floor's tasks.
        Assert.Equal(3, Monsters().Length);
        Assert.All(Monsters(), m => Assert.Equal(MaskGridBindType.eMonster, Mask(m.matrixPos).bindType));
        Assert.Single(Monsters(), m => m.isHasKey);
        Assert.Contains(GameData.mCurSceneConnectedTasks, t => t is KillAllMonsterTask);
    }

    [Fact]
    public void J10_TurningTheEntryOverShowsWhatItHidesAndMakesItsNeighboursClickable()
    {
        Floor();
        MaskGrid entry = Mask(GameData.entryPos);
        GameObject hint = entry.bindObject;
        Assert.Equal(MaskGridBindType.eHint, entry.bindType);
        // Before the click, the entry is the only unblocked cell.
        Assert.All(GameData.maskGridList.Where(g => g != entry), g => Assert.NotEqual(GridState.eUnblock, g.gridState));

        TestGame.Run("click " + entry.name, "frames 5");

        // The entry's mask is hidden, the hint it covered shows, and each of the eight neighbours
        // becomes unblocked. Near also counts a cell as near itself, hence the g != entry.
        Assert.False(entry.gameObject.activeSelf);
        Assert.True(hint.activeSelf);
        Assert.All(GameData.maskGridList.Where(g => g != entry && Near(g.MatrixPos, entry.MatrixPos)),
            g => Assert.Equal(GridState.eUnblock, g.gridState));
        // The hint tells what to do; its tip closes with its button.
        TestGame.Run("click " + hint.name, "frames 2");
        Assert.Equal(GameData.hintAttr.detail, CommonTooltip.Instance.hint.detailLabel.text);
    }

    [Fact]
    public void AMultipleGridPrefixLeavesTheFloorItsMasks()
    {
        Floor();
        // The prefix is built by type, given a target count of 2 and owned by the hero before the
        // entry is turned over.
        AffixSkillBase twice = EquipPrefixFactory.GenerateByType(EquipPrefixType.eMultipleGrid);
        twice.SetAffixAttr(new EquipPrefixAttribute { targetNum = 2 });
        twice.SetOwner(Hero.getInstance());
        int masks = GameData.maskGridList.Count;

        TestGame.Run("click " + Mask(GameData.entryPos).name, "frames 30");

        // Turned-over masks are deactivated, as the entry test shows, rather than dropped from the
        // list, so the count holds however many cells the prefix turned.
        Assert.Equal(masks, GameData.maskGridList.Count);
    }

    [Fact]
    public void ALivingMonsterBlocksTheTilesAroundIt_BlockedAndFoggedTilesStayShut()
    {
        Floor();
        // A melee monster is picked, so that no open neighbour is needed to hit it.
        Monster m = Monsters().First(x => x.rangeMode == AttackRange.eClose);
        Mask(m.matrixPos).CMDOpenGrid(false);
        TestGame.Run("frames 5");
        // A still-covered neighbour of the living monster reads eBlock, while a covered cell
        // reading eMask is fog.
        MaskGrid blocked = GameData.maskGridList.First(g => g.gameObject.activeSelf && Near(g.MatrixPos, m.matrixPos));
        Assert.Equal(GridState.eBlock, blocked.gridState);
        MaskGrid fogged = GameData.maskGridList.First(g => g.gameObject.activeSelf && g.gridState == GridState.eMask);

        // Clicking a blocked cell and a fogged one does nothing: both masks stay.
        TestGame.Run("click " + blocked.name, "frames 5", "click " + fogged.name, "frames 5");

        Assert.True(blocked.gameObject.activeSelf && fogged.gameObject.activeSelf);
        // The crush skill breaks one (other) blocked tile, under its dust, which settles and goes.
        MaskGrid crushed = GameData.maskGridList.First(g => g != blocked && g.gameObject.activeSelf && g.gridState == GridState.eBlock);
        // The crush skill is learnt and the skill bar refreshed, so the skill sits at skill1.
        SkillUI.learnSkill(HeroSkillTemplete.GetSkillByType(SkillType.eCrush), false);
        SkillUI.RefreshSkills();
        // Pressing skill1 arms isCrushBlockGrid. The next blocked cell clicked then breaks, and
        // that click disarms the flag.
        TestGame.Run("click skill1", "frames 5");
        Assert.True(Hero.getInstance().isCrushBlockGrid);
        TestGame.Run("click " + crushed.name, "frames 30");
        Assert.False(crushed.gameObject.activeSelf);
        Assert.False(Hero.getInstance().isCrushBlockGrid);
        // One dust effect shows while it settles, and two hundred frames later it is gone.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<CrushGridFx>());
        TestGame.Run("frames 200");
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<CrushGridFx>());
        // Once the monster dies, the cell it blocked becomes unblocked.
        Kill(m);
        Assert.Equal(GridState.eUnblock, blocked.gridState);
    }

    [Fact]
    public void J10_ARangedMonsterInSightShootsWhenTheHeroTurnsATileOver()
    {
        Floor();
        Monster m = Monsters()[0];
        // The argument is passed by ref, so m names whatever monster the promotion leaves in its
        // place.
        MonsterFactory.PromoteToRemoteMonster(ref m);
        Mask(m.matrixPos).CMDOpenGrid(false);
        TestGame.Run("frames 5", "click closeBtn");
        Hero hero = Hero.getInstance();
        // No monster has attacked the hero yet.
        Assert.Null(hero.attackActor);

        // Turning the entry over while the ranged monster is uncovered draws its shot.
        TestGame.Run("click " + Mask(GameData.entryPos).name, "frames 60");

        // Its shot reached the hero (hit, dodged or blocked), and the exchange is over: the hero may act again.
        Assert.Same(m, hero.attackActor);
        Assert.True(Hero.isActionsAllOk);
    }

    [Fact]
    public void J12_RightClickShowsTheTooltip_HoverSetsTheCursor()
    {
        Floor();
        Monster m = Monsters().First(x => !x.isHasKey);
        Mask(m.matrixPos).CMDOpenGrid(false);
        // Right-clicking opens the monster tooltip with its name and max hp.
        TestGame.Run("frames 5", "click closeBtn", "rclick " + m.name, "frames 2");
        CommonTooltipMonster tip = CommonTooltip.Instance.monsterTip;
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal(m.actorName, tip.nameLabel.text);
        Assert.Equal(m.MaxHp.ToString(), tip.hpLabel.text);
        // Hovering a monster switches the custom cursor to attack, and its sprite to match.
        TestGame.Run("hover " + m.name);
        Assert.Equal(CustomCursorType.eAttack, CustomCursor.Instance.Type);
        Assert.Equal("cursor_attack", UICursor.instance.GetComponent<UISprite>().spriteName);

        TestGame.Run("click closeBtn");
        Kill(Monsters().First(x => x.isHasKey));
        // This is the key dropped by the dead key holder; its right-click tooltip names it.
        GameObject key = GameObject.FindObjectOfType<Key>().gameObject;
        TestGame.Run("click closeBtn", "rclick " + key.name, "frames 2");
        Assert.Equal(Localization.Get("bt_key"), CommonTooltip.Instance.battleItem.nameLabel.text);
    }

    [Fact]
    public void J15_PickingUpTheKeyBloodAndATreasureBox()
    {
        Floor();
        Hero hero = Hero.getInstance();
        Kill(Monsters().First(x => x.isHasKey));
        // Picking up the key puts one in GameData.keyCount.
        TestGame.Run("click closeBtn", "click " + GameObject.FindObjectOfType<Key>().name, "frames 30");
        Assert.Equal(1, GameData.keyCount);

        // With hp at 1, any rise shows the blood's heal.
        hero.curAttr.hp = 1;
        MaskGrid bloodMask = GameData.maskGridList.First(g => g.bindType == MaskGridBindType.eBlood);
        bloodMask.CMDOpenGrid(false);
        TestGame.Run("frames 5", "click " + bloodMask.bindObject.name, "frames 30");
        Assert.True(hero.curAttr.hp > 1);

        // A box of coins, tokens and an item, opened and taken whole.
        int gold = GameData.userProperty.goldCoins, tokens = GameData.userProperty.tokenCoins;
        // A box at the entry cell with 7 coins; one token and one normal item are added before it
        // opens.
        MonsterBase.DropCoinBox(GameData.entryPos, Mask(GameData.entryPos).transform.localPosition, 7);
        TreasureBoxMainGame box = GameObject.FindObjectOfType<TreasureBoxMainGame>();
        box.attr.tokenCoins = 1;
        EquipAttribute item = TreasureManager.CreateEquipAttributes(EquipQuality.eNormal, 1)[0];
        box.attr.equipList.Add(item);
        // Take all hands over each part: 7 gold, 1 token, and the item into gear or bag.
        TestGame.Run("click " + box.name, "frames 20", "click takeAllBtn", "frames 5");
        Assert.Equal(gold + 7, GameData.userProperty.goldCoins);
        Assert.Equal(tokens + 1, GameData.userProperty.tokenCoins);
        Assert.True(hero.equipList.Contains(item) || hero.itemList.Contains(item));
        // Unity's overloaded == makes the box compare equal to null once it is destroyed.
        Assert.True(box == null);
    }

    [Fact]
    public void J28_KillingEveryMonsterCompletesTheFloorTaskAndOpensTheStairs()
    {
        Floor();
        int bonus = DataStatistics.data.extraBonus;
        foreach (Monster m in Monsters())
        {
            Kill(m);
        }
        Assert.True(KillAllMonsterTask.isCompleted);
        // Clearing floor 1 adds 10 to extraBonus and sets the level-cleared condition.
        Assert.Equal(bonus + 10, DataStatistics.data.extraBonus);
        Assert.True(GameData.mapEventCondition[QuestEventCondType.eIsLevelCleared]);
        // The stairs that appear take the hero a floor down without the key.
        TestGame.Run("click boss_entry(Clone)", "frames 60");
        Assert.Equal(2, GameData.curLvlPoint);
    }

    [Fact]
    public void J29_ANewFloorShowsNoStairsUntilItsOwnMonstersAreKilled()
    {
        Floor();
        // Going down leaves floor 1's monsters alive and uncounted.
        DiabloScene.GotoLevel(2);
        TestGame.Run("frames 60");
        // The first floor's monsters went with their floor: they did not walk out.
        Assert.Null(GameData.stairUpFx);
        foreach (Monster m in Monsters())
        {
            Kill(m);
        }
        // The stairs appear only once floor 2's own monsters are dead.
        Assert.NotNull(GameData.stairUpFx);
    }

    [Fact]
    public void J28_TheOtherTasks_KillAll2PunishesLeavingMonsters_PlantsWantAllThree()
    {
        Floor();
        Hero hero = Hero.getInstance();
        // The task is begun by hand, and leaving for floor 2 with monsters alive brings its
        // punishment.
        new RandomTaskKillAll2().Begin();
        int hp = hero.curAttr.hp;
        DiabloScene.GotoLevel(2);
        TestGame.Run("frames 60");
        // The loss is half the hp, rounded up: 25 hp loses 13 and keeps 12.
        Assert.Equal(hp - Mathf.CeilToInt(hp * 0.5f), hero.curAttr.hp);
        Assert.Equal(Localization.Get("at_task_not_complete_punish"), Toast());

        RandomTaskPlant plants = new RandomTaskPlant();
        plants.Begin();
        MaskGrid[] masks = GameData.maskGridList.Where(g => g.bindType == MaskGridBindType.eSavior).ToArray();
        // The plant task places exactly three plant cells.
        Assert.Equal(3, masks.Length);
        foreach (MaskGrid g in masks)
        {
            // Each plant is read off its cell before the cell opens, then clicked.
            GameObject plant = g.bindObject;
            g.CMDOpenGrid(false);
            TestGame.Run("frames 5", "click closeBtn", "click " + plant.name, "frames 2");
        }
        // After the third plant the task completes and leaves the floor's task list.
        Assert.Equal(Localization.Get("at_collect_feather_complete"), Toast());
        Assert.DoesNotContain(plants, GameData.mCurSceneConnectedTasks);
    }

    [Fact]
    public void J29_TheLockedDoorTakesAKeyThenLeadsToTheNextFloor()
    {
        Floor();
        Portal door = GameData.curPortal;
        Mask(GameData.exitPos).CMDOpenGrid(false);
        // Without a key the door only shows the toast and stays locked.
        TestGame.Run("frames 5", "click closeBtn", "click " + door.name, "frames 2");
        Assert.Equal(Localization.Get("at_not_enough_key"), Toast());
        Assert.True(door.isLocked);

        GameData.keyCount = 1;
        // The first click with one key unlocks the door and spends the key; a second click then
        // goes down to floor 2.
        TestGame.Run("click " + door.name, "frames 15");
        Assert.False(door.isLocked);
        Assert.Equal(0, GameData.keyCount);
        TestGame.Run("click " + door.name, "frames 60");
        Assert.Equal(2, GameData.curLvlPoint);
    }

    [Fact]
    public void J30_AFloorsSideDungeonEntryTakesAKeyIntoTheSideDungeonWhoseGateLeadsBack()
    {
        Floor();
        MaskGrid entry = null;
        // Floors 2 to 7 are tried in turn until one holds a common side-dungeon entry cell, which
        // DMSystem.palace must also name.
        for (int level = 2; level < 8 && entry == null; level++)
        {
            DiabloScene.GotoLevel(level);
            TestGame.Run("frames 60");
            entry = GameData.maskGridList.FirstOrDefault(g => g.bindType == MaskGridBindType.eSubSceneCommon);
        }
        Assert.Same(entry, DMSystem.palace);
        // The main floor's monster count is saved, to be checked again on return.
        int floorMonsters = GameData.mCurLevelMonsterNums;
        GameObject door = entry.bindObject;
        entry.CMDOpenGrid(false);
        GameData.keyCount = 1;
        TestGame.Run("frames 5", "click closeBtn", "click " + door.name, "frames 90");

        // Through the entry the side scene loads, the key is spent and the main floor's
        // DiabloScene object is no longer found.
        Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
        Assert.Equal(0, GameData.keyCount);
        Assert.Null(Program.Find("DiabloScene"));
        // The gate refuses while any side-dungeon monster lives.
        TestGame.Run("click sub_scene_gate(Clone)", "frames 5");
        Assert.Equal(Localization.Get("at_must_kill_all_monster"), Toast());
        Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
        // Monsters() now lists the side dungeon's monsters.
        foreach (Monster m in Monsters())
        {
            Kill(m);
        }
        TestGame.Run("click sub_scene_gate(Clone)", "frames 30");
        // Back on the main floor its scene object is found again, the entry's door is still active
        // and the monster count is unchanged.
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
        Assert.NotNull(Program.Find("DiabloScene"));
        Assert.True(door.activeInHierarchy);
        Assert.Equal(floorMonsters, GameData.mCurLevelMonsterNums);
    }

    [Fact]
    public void J14_Floor20IsTheBossFloor_EachExchangeIsARoundInWhichTheBossSummonsAndGrowsStronger()
    {
        Floor();
        DiabloScene.GotoLevel(20);
        TestGame.Run("frames 60");
        Assert.True(GameData.isBossFloor);
        // The boss floor has no active mask cells at all.
        Assert.DoesNotContain(GameData.maskGridList, g => g != null && g.gameObject.activeInHierarchy);
        SpawnerBossMonster boss = GameObject.FindObjectOfType<SpawnerBossMonster>();
        // The boss stands at the board's centre (rows / 2, cols / 2), with 6 monsters alive.
        Assert.Equal(new Vector2(GameMacro.MainGridRows / 2, GameMacro.MainGridCols / 2), boss.matrixPos);
        Assert.Equal(6, GameData.AliveMonsterList.Count);

        // Each exchange is a round there. Below ten alive a minion comes every third round; below
        // 70% hp the boss strikes harder, once.
        Hero.getInstance().isGodMode = true;
        float rate = boss.curAttr.extAttr.atkRate;
        // Three exchanges with 6 alive, which is below ten, bring one minion, making 7.
        for (int i = 0; i < 3; i++)
        {
            TestGame.Run("click " + boss.name, "frames 30");
        }
        Assert.Equal(7, GameData.AliveMonsterList.Count);
        // Half hp is under 70%, so one more exchange adds 0.15 to the boss's attack rate, compared
        // to three decimals.
        boss.curAttr.hp = boss.MaxHp / 2;
        TestGame.Run("click " + boss.name, "frames 30");
        Assert.Equal(rate + 0.15f, boss.curAttr.extAttr.atkRate, 3);
    }
}
