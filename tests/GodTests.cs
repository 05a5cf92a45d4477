/*
 * Gods are tested at the altars (diablo_god) and on floor 1. The tests cover worship, each god's
 * blessing and price, betrayal and its curse, god grids, the reset after death, genius talents and
 * monster curses against immunities. StartAtTheAltars resets the static god state before walking
 * the menus, so each test begins with no god held and no betrayals. Many tests call hero methods
 * directly (ActiveGodData, RunAffixes, SetBeHurted) and compare affix lists through Names, which
 * joins type names in list order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class GodTests
{
    // From the start to the altars (diablo_god) with a new hero; the gods of a new run.
    static Hero StartAtTheAltars()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        // These are set after the menu has loaded and before the hero is picked, so the altars see
        // this property, a new god map, no god held and no betrayals.
        GameData.userProperty = UserPropertyAttribute.GetUserProperty(GameData.userId);
        GameData.godMap = GodAttribute.GetGodMap();
        GodAttribute.curGod = null;
        GodAttribute.betrayalCounts = 0;
        TestGame.Run("click heroBtn", "frames 60", "click heroesBtn", "click hero2", "click startButton", "frames 60",
            "click exitBtn", "frames 60");
        Assert.Equal("diablo_god", Application.loadedLevelName);
        return Hero.getInstance();
    }

    // On floor 1, with the one genius point of a level-up.
    static Hero LevelledUpOnTheFirstFloor()
    {
        Hero hero = StartAtTheAltars();
        TestGame.Run("click exitBtn", "frames 60");
        // Setting exp to the minimum for level 2 lets PreCheckUpLevel level the hero up, giving
        // one genius point.
        hero.exp = HeroDatabase.GetMinExpVal(2);
        LevelManager.PreCheckUpLevel();
        return hero;
    }

    /// <summary>
    /// Type names are joined by commas in list order, and an empty list gives an empty string.
    /// </summary>
    static string Names(System.Collections.IEnumerable list) => string.Join(",", list.Cast<object>().Select(o => o.GetType().Name));

    /// <summary>
    /// Takes any covered cell open to a click; First throws if there is none.
    /// </summary>
    static MaskGrid OpenableMask() => Object.FindObjectsOfType<MaskGrid>().First(m => m.gridState == GridState.eUnblock && m.gameObject.activeInHierarchy);

    [Fact]
    public void AGodWorshippedAtTheAltarBlessesAndCursesTheHeroOnTheFloor()
    {
        Hero hero = StartAtTheAltars();
        // The combat god is unlocked first, since only Rock and Magic are open at the start.
        GameData.godMap[GodType.eGodOfCombat].Change2Unlock(true);
        int gold = GameData.userProperty.goldCoins, strength = hero.fullAttr.strength;

        // god7 shows its blessing in detailLabel, and confirmBtn takes the god.
        TestGame.Run("click god7", "frames 2");
        Assert.Contains("战斗的祝福。", Program.Find("detailLabel").GetComponent<UILabel>().text);
        TestGame.Run("click confirmBtn", "frames 2");

        Assert.Equal(GameData.godMap[GodType.eGodOfCombat], GodAttribute.curGod);
        // Worship costs 5 gold and gives exactly one buff affix and one debuff affix.
        Assert.Equal(gold - 5, GameData.userProperty.goldCoins);
        Assert.Equal("CombateBuffAffix", Names(hero.godBuffSkillList));
        Assert.Equal("CombateDebuffOutAffix", Names(hero.godDebuffSkillList));
        Assert.Equal(strength - 2, hero.fullAttr.strength);       // the price: -2 strength and intelligence
        // The chosen god's sprite is highlighted, while the others, such as god1, turn gray.
        Assert.Equal("god_combat_hl", Program.Find("god7").GetComponent<GodSelectItem>().sprite.spriteName);
        Assert.Equal(Color.gray, Program.Find("god1").GetComponent<GodSelectItem>().sprite.color);

        // The blessing works as tiles turn over: +1 physical damage a tile, and the mana drops to 1.
        TestGame.Run("click exitBtn", "frames 60");
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(GameMode.eNormal, GameData.mode);
        Assert.Equal(1, GameData.curLvlPoint);
        int dmg = hero.dmgPhyBuff;
        TestGame.Run("click " + OpenableMask().name, "frames 30");
        // One turned tile adds 1 physical damage.
        Assert.Equal(dmg + 1, hero.dmgPhyBuff);
        Assert.Equal(1, hero.curAttr.magic);
    }

    [Fact]
    public void AGodGridOnTheFloorNeverOffersTheHerosOwnGod()
    {
        StartAtTheAltars();
        // god1 is the rock god, as the next check shows.
        TestGame.Run("click god1", "frames 2", "click confirmBtn", "frames 2", "click exitBtn", "frames 60");
        GodAttribute rock = GodAttribute.curGod;
        Assert.Same(rock, GameData.godMap[GodType.eGodOfRock]);

        // Rock and Magic are the gods open from the start: a god grid offers Magic alone.
        for (int i = 0; i < 6; i++)
        {
            // Six placements are made with the god flag set. The test expects at least one god
            // grid among them, and each to offer Magic.
            ElementsFactory.CreateAllowScene(1f, true);
        }
        GodGrid[] grids = GameData.maskGridList.Where(m => m.bindType == MaskGridBindType.eGod).Select(m => m.bindObject.GetComponent<GodGrid>()).ToArray();
        Assert.NotEmpty(grids);
        Assert.All(grids, g => Assert.Equal(GodType.eGodOfMagic, g.god.type));
    }

    [Fact]
    public void AfterDeathTheNextRunStartsWithNoSoulsAndNoGodUntilOneIsWorshipped()
    {
        Hero hero = StartAtTheAltars();
        TestGame.Run("click god1", "frames 2", "click confirmBtn", "frames 2", "click exitBtn", "frames 60");
        // The soul bottle is set to 30 and a blow of 100 kills the hero; giving up and restarting
        // leads to the shop.
        MagicBltUI.IncreaseVal(30);
        hero.SetBeHurted(100, false, true);
        TestGame.Run("frames 3", "click giveUpBtn", "frames 3", "click restartBtn", "frames 60");
        Assert.Equal("diablo_shop", Application.loadedLevelName);

        // Leaving the shop and the altars without worship reaches floor 1 with no souls and no
        // god.
        TestGame.Run("click exitBtn", "frames 60", "click exitBtn", "frames 60");
        hero = Hero.getInstance();
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(0, MagicBltUI.MagicVal());
        Assert.Null(GodAttribute.curGod);
        Assert.Empty(hero.godBuffSkillList);
    }

    [Fact]
    public void EachGodGivesItsBlessingAndItsPriceAndBetrayalItsCurse()
    {
        Hero hero = StartAtTheAltars();
        int magic = hero.baseAttr.magic;
        foreach (GodAttribute god in GameData.godMap.Values)
        {
            // Worked example: eGodOfCombat loses its six-letter prefix to become "Combat", and the
            // affix class for that god is spelled "Combate".
            string name = god.type.ToString().Substring(6).Replace("Combat", "Combate");
            // false means a bought worship with its price, while the fight case (true) comes with
            // none.
            hero.ActiveGodData(god, false);
            Assert.Equal(name + "BuffAffix", Names(hero.godBuffSkillList));
            Assert.Equal(name + "DebuffOutAffix", Names(hero.godDebuffSkillList));
            // Clearing both lists must give back the price, leaving base magic as it was.
            hero.CleanGiftBuff();
            hero.CleanGiftDebuff();
            Assert.Equal(magic, hero.baseAttr.magic);       // a price taken back leaves the magic as it was
            // curGod is cleared so the next god is not taken as betraying this one.
            GodAttribute.curGod = null;
        }

        // Bought worship of Evil, then betrayal: the curse names the god it came from.
        hero.ActiveGodData(GameData.godMap[GodType.eGodOfEvil], false);
        // Betraying the held god adds its plain debuff after the price's, and leaves no god held.
        GodAttribute.curGod.Betrayal();
        Assert.Equal("EvilDebuffOutAffix,EvilDebuffAffix", Names(hero.godDebuffSkillList));
        Assert.Equal("邪恶之神", GameData.GetGodName());
        Assert.Null(GodAttribute.curGod);
    }

    [Fact]
    public void ANewGodBetraysTheOldOneWhoStaysBetrayed()
    {
        Hero hero = StartAtTheAltars();
        GodAttribute rock = GameData.godMap[GodType.eGodOfRock], magic = GameData.godMap[GodType.eGodOfMagic];
        int armor = hero.fullAttr.extAttr.armor, dmgTaken = hero.takeDmgAllDebuff;

        // Armor rises by 10, and there is no debuff.
        hero.ActiveGodData(rock, true);       // won in a fight: no price
        Assert.Empty(hero.godDebuffSkillList);
        Assert.Equal(armor + 10, hero.fullAttr.extAttr.armor);
        // Taking Magic while Rock is held betrays Rock: the count goes to 1, Rock's buff and armor
        // are gone, and its curse adds 2 to damage taken.
        hero.ActiveGodData(magic, true);

        Assert.True(rock.isBetrayal);
        Assert.Equal(1, GodAttribute.betrayalCounts);
        Assert.Equal(magic, GodAttribute.curGod);
        Assert.Equal("MagicBuffAffix", Names(hero.godBuffSkillList));
        Assert.Equal("RockDebuffAffix", Names(hero.godDebuffSkillList));
        Assert.Equal(armor, hero.fullAttr.extAttr.armor);
        Assert.Equal(dmgTaken + 2, hero.takeDmgAllDebuff);

        hero.ActiveGodData(rock, true);       // a betrayed god gives nothing again
        Assert.Equal(magic, GodAttribute.curGod);
        Assert.Equal("MagicBuffAffix", Names(hero.godBuffSkillList));

        // Back at the altars, the god held is dropped without a curse.
        Application.LoadLevelAsync("diablo_god");
        TestGame.Run("frames 2");
        Assert.Null(GodAttribute.curGod);
        Assert.Empty(hero.godBuffSkillList);
        Assert.False(magic.isBetrayal);
        Assert.Equal("RockDebuffAffix", Names(hero.godDebuffSkillList));
    }

    [Fact]
    public void AGeniusPointFromALevelUpBuysATalentOnce()
    {
        Hero hero = LevelledUpOnTheFirstFloor();
        Assert.Equal(1, hero.geniusPoints);
        float atkRate = hero.fullAttr.extAttr.atkRate;

        // G opens the genius panel. Buying eAtkInc spends the one point, adds 0.1 attack rate
        // (compared to three decimals) and removes its button.
        TestGame.Run("key G", "frames 2", "click genius_eAtkInc", "frames 2");

        Assert.Equal(0, hero.geniusPoints);
        Assert.Equal("AttackRateAffix", Names(hero.geniusAffixSkillList));
        Assert.Equal(atkRate + 0.1f, hero.fullAttr.extAttr.atkRate, 3);
        Assert.Null(Program.Find("genius_eAtkInc"));

        // With no point left, a second talent is not bought and its button stays.
        TestGame.Run("click genius_eDodgeIncByHpDec", "frames 2");   // no point left
        Assert.Single(hero.geniusAffixSkillList);
        Assert.NotNull(Program.Find("genius_eDodgeIncByHpDec"));
    }

    [Fact]
    public void TheSoulManaTalentPaysForEachBottleLevelSinceTheLastBlow()
    {
        Hero hero = LevelledUpOnTheFirstFloor();
        TestGame.Run("key G", "frames 2", "click genius_eMpRestoreByMb", "frames 2");
        // A bare monster serves as the blow's target.
        var monster = new GameObject("monster").AddComponent<Monster>();
        hero.SetMagic(0);

        MagicBltUI.IncreaseVal(20);
        MagicBltUI.IncreaseVal(20);                               // two levels before the next blow
        // Each blow pays 1 mana per bottle level since the last one: 2 here, then 2 + 1 = 3 after
        // one more level.
        hero.RunAffixes(hero.combatAtkAffixList, monster);
        Assert.Equal(2, hero.curAttr.magic);
        MagicBltUI.IncreaseVal(20);
        hero.RunAffixes(hero.combatAtkAffixList, monster);
        Assert.Equal(3, hero.curAttr.magic);
    }

    [Fact]
    public void TheCureGodsLastTattooRevivesWithTheSameShareOfHealthAndManaHalvedEachTime()
    {
        Hero hero = StartAtTheAltars();
        TestGame.Run("click exitBtn", "frames 60");
        AffixSkillBase rebirth = new Rebirth2Affix();
        // Setting min and max both to 0.4, with a trigger rate of 1, fixes the first revival's
        // share.
        rebirth.SetAffixAttr(new GodBuffAttribute { minVal = 0.4f, maxVal = 0.4f, triggerRate = 1 });
        Gain(hero, rebirth);
        // Each death revives the hero at the share, halved each time: 0.4, then 0.2. For example,
        // MaxHp 53 and MaxMp 7 give ceil(21.2) = 22 hp and floor(2.8) = 2 mana the first time.
        foreach (float share in new[] { 0.4f, 0.2f })
        {
            hero.SetBeHurted(1000, false, true);
            Assert.Equal(ActorState.eAlive, hero.state);
            Assert.Equal(Mathf.CeilToInt(hero.MaxHp * share), hero.curAttr.hp);
            Assert.Equal(Mathf.FloorToInt(share * hero.MaxMp), hero.curAttr.magic);
        }
    }

    static AffixSkillBase MonsterAffix(Monster monster, MonsterAffixType type, Hero hero)
    {
        // Value 2 and trigger rate 1 make each monster hit apply it in full. Once its owner is
        // set, the affix runs from the monster's combatAtkAffixList, so callers may drop the
        // return value.
        AffixSkillBase affix = MonsterAffixFactory.GenerateByType(type);
        affix.SetAffixAttr(new MonsterAffixAttribute { minVal = 2, maxVal = 2, triggerRate = 1 });
        affix.SetOwner(monster);
        affix.SetTarget(hero);
        return affix;
    }

    static void Gain(Actor owner, AffixSkillBase affix)
    {
        // Owner and target are the same actor, as for a god's or talent's own affix.
        affix.SetOwner(owner);
        affix.SetTarget(owner);
    }

    [Fact]
    public void MonsterCursesLowerTheHeroUnlessAnImmunityBlocksThem()
    {
        Hero hero = StartAtTheAltars();
        var monster = new GameObject("monster").AddComponent<Monster>();
        MonsterAffix(monster, MonsterAffixType.eCurse, hero);
        int strength = hero.fullAttr.strength;

        // One hit lowers strength by the affix's 2.
        monster.RunAffixes(monster.combatAtkAffixList, hero);     // the monster's hit, as Actor's attack runs it
        Assert.Equal(strength - 2, hero.fullAttr.strength);

        Gain(hero, new CurseImmuneAffix());                       // the Cure god's second tattoo
        // The curse immunity stops a second curse: strength stays where it was and only one curse
        // is stacked.
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        Assert.Equal(strength - 2, hero.fullAttr.strength);
        Assert.Equal(1, CurseAffix.overlapCount);

        // Cleaning the curse gives the 2 strength back.
        CurseAffix.Clean();                                     // holy water, the curse cleaner
        Assert.Equal(strength, hero.fullAttr.strength);

        // Weaken and etch are blocked by an all-immunity while it lasts.
        monster.combatAtkAffixList.Clear();
        MonsterAffix(monster, MonsterAffixType.eWeaken, hero);
        MonsterAffix(monster, MonsterAffixType.eEtch, hero);
        int dmg = hero.dmgAllBuff, taken = hero.takeDmgAllDebuff;
        AffixSkillBase allImmune = new AllImmuneAffix();
        Gain(hero, allImmune);
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        // While all-immunity is held, neither affix changes damage dealt or taken.
        Assert.Equal((dmg, taken), (hero.dmgAllBuff, hero.takeDmgAllDebuff));

        // Removing the immunity lets both apply their 2: damage dealt falls by 2 and damage taken
        // rises by 2.
        allImmune.RemoveTarget();
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        Assert.Equal((dmg - 2, taken + 2), (hero.dmgAllBuff, hero.takeDmgAllDebuff));
    }
}
