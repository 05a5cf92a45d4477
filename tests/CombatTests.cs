/*
 * Each test reaches floor 1 with hero2 and makes monsters from clone table rows through Make.
 * Fights run through scripted clicks or direct calls such as AttackTarget, SetBeHurted and
 * EveryRound, followed by frames for effects to play out. Hero hp, mana, level, tokens and soul
 * (MagicBltUI) are asserted against the changes each step makes. Death tests then go through the
 * revive, give-up and restart buttons and check PlayerPrefs and the town scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class CombatTests
{
    // From the logo to floor 1 as the README's session types it (the Witch, no god).
    static Hero Floor()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2",
            "click startButton", "frames 60", "click exitBtn", "frames 60", "click exitBtn", "frames 60");
        return Hero.getInstance();
    }

    // A monster of the table row made as the floor makes them, and shown as its opened mask shows it.
    static Monster Make(int id)
    {
        MonsterFactory.CreateMonster(GameData.monsterCloneMap[id]);
        // CreateMonster adds the new monster at the end of GameData.monsterList.
        Monster m = (Monster)GameData.monsterList[GameData.monsterList.Count - 1];
        GridWork.GetMaskGrid(m.matrixPos).OnlyOpenGrid();
        // Three frames let the opened mask show the monster.
        TestGame.Run("frames 3");
        return m;
    }

    [Fact]
    public void ClickingTilesAndAMonsterFightsItToTheKill()
    {
        Hero h = Floor();
        // Sixty extra base hp keep the hero alive through a whole fight.
        h.AddAttrBase(new BaseAttribute { hp = 60 }, true);
        h.ResetHp();
        Monster m = null;
        // Opens up to 60 grids, one per turn, until a close-range monster is in view.
        for (int i = 0; i < 60 && m == null; i++)
        {
            MaskGrid g = GameData.maskGridList.First(x => x.gridState == GridState.eUnblock && x.gameObject.activeInHierarchy);
            TestGame.Run("click " + g.name, "frames 30");
            m = GameData.visiableMonsterList.OfType<Monster>().FirstOrDefault(x => x.rangeMode == AttackRange.eClose);
        }
        int hp = m.curAttr.hp, heroHp = h.curAttr.hp;
        TestGame.Run("click " + m.name, "frames 30");
        // One click runs an exchange: at least one side must have lost hp.
        Assert.True(m.curAttr.hp < hp || h.curAttr.hp < heroHp);
        for (int i = 0; i < 30 && m.state != ActorState.eDied; i++)
            TestGame.Run("click " + m.name, "frames 30");
        // The 60 frames let the death finish before the monster's object is checked as hidden.
        TestGame.Run("frames 60");
        Assert.False(m.gameObject.activeSelf);
        Assert.True(h.exp > 0);
        // Exactly one kill is counted across the normal and remote counters, and the kill adds
        // soul.
        Assert.Equal(1, DataStatistics.data.killNormalMonsterCounts + DataStatistics.data.killRemoteMonsterCounts);
        Assert.True(MagicBltUI.MagicVal() > 0);
    }

    [Fact]
    public void MonsterAffixesAndSkillsActAtTheirTriggers()
    {
        Hero h = Floor();
        Monster boss = Make(20);   // Lich King: Venom skill, Dread aura, Undying
        // The Dread aura lowers the hero's armour rate as soon as the boss exists.
        Assert.True(h.fullAttr.extAttr.armorRate < 0);
        Assert.True(boss.HasSkill((int)((MonsterActiveSkillAttribute)boss.skillList[0]).skillType));
        boss.EveryRound();
        TestGame.Run("frames 3");
        Assert.True(h.HasDebuffState(ActorDebuffState.ePoison));
        boss.SetState(ActorState.eDied);
        TestGame.Run("frames 3");
        // The first death is undone by Undying, which brings the boss back at 60 hp; the second
        // death sticks and the aura's armour loss ends.
        Assert.Equal(ActorState.eAlive, boss.state);
        Assert.Equal(60, boss.curAttr.hp);
        boss.SetState(ActorState.eDied);
        TestGame.Run("frames 3");
        Assert.False(boss.gameObject.activeSelf);
        Assert.Equal(0f, h.fullAttr.extAttr.armorRate);

        // A hidden goblin made elite draws the floor's affix (Fierce: strikes again after its attack).
        MonsterFactory.CreateMonster(GameData.monsterCloneMap[2]);
        Monster elite = (Monster)GameData.monsterList[GameData.monsterList.Count - 1];
        MonsterFactory.PromoteToEliteMonster(ref elite);
        GridWork.GetMaskGrid(elite.matrixPos).OnlyOpenGrid();
        TestGame.Run("frames 3");
        Assert.Equal(MonsterLevelType.eElite, elite.monsterLvlType);
        // A single combat attack affix of type SpecialAttackAffix.
        Assert.IsType<SpecialAttackAffix>(Assert.Single(elite.combatAtkAffixList));
    }

    [Fact]
    public void ExperienceLevelsUpAndPointsGoToAttributes()
    {
        Hero h = Floor();
        Assert.True(h.ChangeProperty(10, false));
        // A change of -1000 is refused.
        Assert.False(h.ChangeProperty(-1000, true));
        Assert.True(h.ChangeTokenCoins(1));
        h.AddExp(25);
        // 25 exp takes the hero to level 2 with one attribute point.
        Assert.Equal(2, h.level);
        Assert.Equal(1, h.attrPoints);
        TestGame.Run("frames 60", "look");
        Assert.True(CommonTooltip.Instance.pointModify.gameObject.activeSelf);
        int str = h.baseAttr.strength;
        TestGame.Run("click strengthBtn");
        Assert.Equal(str + 1, h.baseAttr.strength);
        Assert.Equal(0, h.attrPoints);
        // The coin label reads 110 after the 10 coins added, and the token label 3 after the one
        // token added.
        Assert.Equal("110", Program.Find("coinLabel").GetComponent<UILabel>().text);
        Assert.Equal("3", Program.Find("tokenCoinLabel").GetComponent<UILabel>().text);
    }

    [Fact]
    public void DeathOffersARevivalThenRestartsInTown()
    {
        Hero h = Floor();
        Monster goblin = Make(2);
        h.SetBeHurted(11, false, false);
        for (int i = 0; i < 10 && h.state != ActorState.eDied; i++)
            TestGame.Run("click " + goblin.name, "frames 30");
        Assert.Equal(ActorState.eDied, h.state);
        // Revival costs 2 tokens; after it the hero has full hp and the revive button is gone.
        Assert.Equal("2", Program.Find("reviveCostLabel").GetComponent<UILabel>().text);
        TestGame.Run("click reviveBtn", "frames 3");
        Assert.Equal(ActorState.eAlive, h.state);
        Assert.False(Program.Find("reviveBtn"));
        Assert.Equal(h.MaxHp, h.curAttr.hp);
        Assert.Equal(4, h.reliveTokenCoins);
        h.SetBeHurted(100, false, true);
        // 100 damage kills the hero outright; giving up and restarting lands in the town with the
        // shop.
        TestGame.Run("frames 3", "click giveUpBtn", "frames 3", "click restartBtn", "frames 60");
        Assert.NotNull(Object.FindObjectOfType<ShopScene>());
    }

    [Fact]
    public void TheDeadHerosTombstoneGivesItsGiftToTheNextHero()
    {
        Hero h = Floor();
        h.SetBeHurted(100, false, true);
        TestGame.Run("frames 3", "click giveUpBtn", "frames 3", "click restartBtn", "frames 60");
        // The death floor is stored; arriving on floor 1 again places its tombstone and clears the
        // key.
        Assert.Equal(1, PlayerPrefs.GetInt("diedLevel"));
        TestGame.Run("click exitBtn", "frames 60", "click exitBtn", "frames 60");
        TombStone tomb = Engine.AllObjects.SelectMany(o => o.GetComponents<TombStone>()).Single();
        Assert.Equal(0, PlayerPrefs.GetInt("diedLevel"));
        h = Hero.getInstance();
        h.SetBeHurted(10, false, false);
        h.DecreaseMP(10);
        GridWork.GetMaskGrid(tomb.MatrixPos).OnlyOpenGrid();
        TestGame.Run("frames 3", "click " + tomb.name);
        Assert.True(CommonTooltip.Instance.tombStoneTip.gameObject.activeSelf);
        TestGame.Run("click tombStoneTip/confirmBtn", "frames 3");
        // 14 - 10 leaves 4 hp, plus the gift's 7; mana is 2 plus 6; afterwards the gift key is
        // empty.
        Assert.Equal(4 + 7, h.curAttr.hp);
        Assert.Equal(2 + 6, h.curAttr.magic);
        Assert.Equal("", PlayerPrefs.GetString("HeroGift"));
    }

    [Fact]
    public void TheEndingPoemClosesOnTheSummaryWithoutATombstone()
    {
        Floor();
        CommonTooltip.Instance.ShowPoem(true);   // as the eGameOver event result does
        TestGame.Run("frames 3");
        Assert.True(CommonTooltip.Instance.poemPanel.gameObject.activeSelf);
        TestGame.Run("click poemPanel/closeBtn");
        // The ending offers no revival and its title reads completed.
        Assert.False(Program.Find("reviveBtn"));
        Assert.Equal(Localization.Get("cm_completed"), Program.Find("titleLabel").GetComponent<UILabel>().text);
        TestGame.Run("click restartBtn", "frames 60");
        // diedLevel is 0, so the next run places no tombstone.
        Assert.Equal(0, PlayerPrefs.GetInt("diedLevel"));
        Assert.NotNull(Object.FindObjectOfType<ShopScene>());
    }

    // A goblin strikes the hero (2, physical): dodge comes first, then block, then the critical
    // doubles the blow and armour takes its share before hp. The lich's magic passes armour.
    [Fact]
    public void ABlowIsDodgedBlockedDoubledThenTakenByArmour()
    {
        Hero h = Floor();
        Monster m = Make(2);
        BaseAttribute.ExtAttribute ext = h.curAttr.extAttr;
        // Dodge and block rates of 1 make both certain; gearDamage 3 is the armour's share.
        ext.dodgeRate = 1; ext.blkRate = 1; h.gearDamage = 3;
        m.AttackTarget(h);
        Assert.Equal(BeAttackStatusType.eDodge, h.beAttackState);
        ext.dodgeRate = 0;
        m.AttackTarget(h);
        Assert.Equal(BeAttackStatusType.eBlock, h.beAttackState);
        // The blocked blow leaves hp at 14.
        Assert.Equal(14, h.curAttr.hp);
        ext.blkRate = 0; m.curAttr.extAttr.criticalAtkRate = 1;
        m.AttackTarget(h);
        Assert.Equal(0, h.gearDamage);
        // The critical doubles 2 to 4; armour takes 3 and is used up, and hp loses 1 to 13.
        Assert.Equal(14 - (2 * 2 - 3), h.curAttr.hp);

        Monster lich = Make(50);   // a witch: magic
        h.gearDamage = 3;
        ext.resistRate = 1;
        lich.AttackTarget(h);
        // A resist rate of 1 makes the hero immune to magic.
        Assert.Equal(BeAttackStatusType.eImmune, h.beAttackState);
        ext.resistRate = 0;
        lich.AttackTarget(h);
        Assert.Equal(3, h.gearDamage);
        // Magic passes armour, so gearDamage stays 3 and hp drops by 3 to 10.
        Assert.Equal(13 - 3, h.curAttr.hp);
    }

    [Fact]
    public void ARangedMonsterNeedsARangedWeapon()
    {
        Hero h = Floor();
        Monster archer = Make(3);
        TestGame.Run("click " + archer.name, "frames 30");
        Assert.Equal(Localization.Get("at_please_use_remote_weapon"), CommonTooltip.Instance.toast.label.text);
        // A melee click on an archer only shows the toast: neither side loses hp.
        Assert.Equal(6, archer.curAttr.hp);
        Assert.Equal(14, h.curAttr.hp);
    }

    [Fact]
    public void ExperienceStopsAtTheLevelCapOfTheNormalMode()
    {
        Hero h = Floor();
        h.level = 10;
        h.exp = 900;
        h.AddExp(200);
        // At level 10 in normal mode, the 200 exp is dropped and exp stays 900.
        Assert.Equal(900, h.exp);
        GameData.mode = GameMode.eInfinite;
        h.AddExp(200);
        // The infinite mode has no such cap, so the same exp levels the hero up to 11.
        Assert.Equal(11, h.level);
    }

    [Fact]
    public void ARevivalWithoutEnoughTokensEndsTheRun()
    {
        Hero h = Floor();
        h.ChangeTokenCoins(-1);
        h.SetBeHurted(100, false, true);
        TestGame.Run("frames 3", "click reviveBtn", "frames 3");
        Assert.Equal(ActorState.eDied, h.state);
        // One token short, the revival is refused and the single token is kept.
        Assert.Equal(1, GameData.userProperty.tokenCoins);
        Assert.False(Program.Find("reviveBtn"));
        Assert.True(Program.Find("restartBtn"));
    }

    [Fact]
    public void TheBottleWorksFromTwentySoulsByTier()
    {
        Hero h = Floor();
        h.AddAttrBase(new BaseAttribute { hp = 86 }, true);
        h.ResetHp();
        // Hp is set to 55% of max, with integer division, before the bottle is used.
        int max = h.MaxHp, hp = max * 55 / 100;
        h.SetBeHurted(max - hp, false, false);
        h.DecreaseMP(10);
        MagicBltUI.IncreaseVal(19);
        TestGame.Run("click magicBottle");
        // At 19 soul the bottle does nothing: soul and hp are unchanged.
        Assert.Equal(19, MagicBltUI.MagicVal());
        Assert.Equal(hp, h.curAttr.hp);
        MagicBltUI.IncreaseVal(6);
        TestGame.Run("click magicBottle");
        Assert.Equal(0, MagicBltUI.MagicVal());
        // At 25 soul the bottle uses all of it, heals 15% of max plus 5 and adds 2 mana.
        Assert.Equal(hp + max * 15 / 100 + 5, h.curAttr.hp);
        Assert.Equal(2 + 2, h.curAttr.magic);
        MagicBltUI.IncreaseVal(40);
        TestGame.Run("click magicBottle");
        // At 40 soul the bottle heals to full and adds 4 mana.
        Assert.Equal(max, h.curAttr.hp);
        Assert.Equal(4 + 4, h.curAttr.magic);
        // A cap raised past 60 drinks as the largest bottle, which heals a hero hurt below a tenth
        // whose mana is full.
        MagicBltUI.IncMaxLvl(30);
        MagicBltUI.IncreaseVal(70);
        h.SetBeHurted(max - max / 10, false, false);
        h.curAttr.magic = h.fullAttr.GetFullMp();
        TestGame.Run("click magicBottle");
        Assert.Equal(0, MagicBltUI.MagicVal());
        Assert.Equal(max, h.curAttr.hp);
        // The largest bottle plays its own sound, drink_magic_bottle3.
        Assert.EndsWith("drink_magic_bottle3", Singleton2Mono<AudioManager>.GetInstance().lastSound);
    }

    [Fact]
    public void ADeeperElitesTwoAffixesComeFromTheRowsItsFloorReaches()
    {
        Floor();
        DiabloScene.GotoLevel(16);
        TestGame.Run("frames 60");
        MonsterFactory.CreateMonster(GameData.monsterCloneMap[2]);
        Monster elite = (Monster)GameData.monsterList[GameData.monsterList.Count - 1];
        MonsterFactory.PromoteToEliteMonster(ref elite);
        GridWork.GetMaskGrid(elite.matrixPos).OnlyOpenGrid();
        TestGame.Run("frames 3");
        MonsterAffixAttribute[] affixes = elite.affixList.Cast<MonsterAffixAttribute>().ToArray();
        // On floor 16, the elite's two affixes are different, each has a level from 1 to 16 and
        // each appears in its tooltip skill list.
        Assert.Equal(2, affixes.Distinct().Count());
        Assert.All(affixes, a => Assert.InRange(a.level, 1, 16));
        Assert.All(affixes, a => Assert.Contains(elite.GetTooltipSkillList(), s => s.name == a.affixName));
    }

    [Fact]
    public void TwoGridLockElitesKeepTheFreeCellsBlockedUntilTheLastDies()
    {
        Floor();
        TestGame.Run("click " + GridWork.GetMaskGrid(GameData.entryPos).name, "frames 30");
        Monster a = Make(2), b = Make(2);
        // The free grids are captured before the locks, so the same cells are checked throughout.
        var free = GridWork.FindEmptyGrids();
        Assert.NotEmpty(free);
        foreach (Monster m in new[] { a, b })
        {
            AffixSkillBase gridLock = MonsterAffixFactory.GenerateByType(MonsterAffixType.eEliteGridLock);
            // Each goblin gets a grid-lock affix with an empty attribute row.
            gridLock.SetAffixAttr(new MonsterAffixAttribute());
            gridLock.SetOwner(m);
        }
        Assert.All(free, g => Assert.Equal(GridState.eBlock, g.gridState));
        // The eTesting build type is kept only for the F10 step and set back to eRelease before
        // the final asserts.
        DevelopmentInfo.buildType = BuildType.eTesting;
        TestGame.Run("key F10", "frames 3", "click " + a.name, "frames 30");
        // With one locker dead, the other still keeps every free cell blocked.
        Assert.All(free, g => Assert.Equal(GridState.eBlock, g.gridState));
        TestGame.Run("click " + b.name, "frames 30");
        DevelopmentInfo.buildType = BuildType.eRelease;
        Assert.Equal(ActorState.eDied, b.state);
        // The last locker's death unblocks all of them.
        Assert.All(free, g => Assert.Equal(GridState.eUnblock, g.gridState));
    }
}
