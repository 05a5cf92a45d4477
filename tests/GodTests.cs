using System.Linq;
using UnityEngine;
using Xunit;

public class GodTests
{
    // The god scene with the hero made as the game makes it (its data loaded first, as the menu does).
    static (GodSelectScene scene, Hero hero) GodScene()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        MainScene.MainSceneHeroDataInit();
        GameData.ResetGameData();             // a new run, as Loading.ResetScene starts it
        GameData.godMap = GodAttribute.GetGodMap();
        Application.LoadLevel("diablo_god");
        TestGame.Run("frames 2");
        Hero hero = Hero.getInstance() ?? new GameObject("Hero").AddComponent<Hero>();
        TestGame.Run("frames 2");
        return (Object.FindObjectOfType<GodSelectScene>(), hero);
    }

    static string Names(System.Collections.IEnumerable list) => string.Join(",", list.Cast<object>().Select(o => o.GetType().Name));

    [Fact]
    public void WorshipAtTheAltarBlessesAndCursesTheHero()
    {
        var (scene, hero) = GodScene();
        int gold = GameData.userProperty.goldCoins, armor = hero.fullAttr.extAttr.armor;

        TestGame.Run("click god1", "frames 2");
        Assert.Contains("The blessing of rock.", Program.Find("detailLabel").GetComponent<UILabel>().text);
        TestGame.Run("click confirmBtn", "frames 2");

        Assert.Equal(GameData.godMap[GodType.eGodOfRock], GodAttribute.curGod);
        Assert.Equal(gold - 5, GameData.userProperty.goldCoins);
        Assert.Equal("RockBuffAffix", Names(hero.godBuffSkillList));
        Assert.Equal("RockDebuffOutAffix", Names(hero.godDebuffSkillList));
        Assert.Equal(armor + 10, hero.fullAttr.extAttr.armor);
        Assert.Equal("god_rock_hl", Program.Find("god1").GetComponent<GodSelectItem>().sprite.spriteName);
        Assert.Equal(Color.gray, Program.Find("god4").GetComponent<GodSelectItem>().sprite.color);
    }

    [Fact]
    public void EachGodGivesItsBlessingAndItsPriceAndBetrayalItsCurse()
    {
        var (_, hero) = GodScene();
        foreach (GodAttribute god in GameData.godMap.Values)
        {
            string name = god.type.ToString().Substring(6).Replace("Combat", "Combate");
            hero.ActiveGodData(god, false);
            Assert.Equal(name + "BuffAffix", Names(hero.godBuffSkillList));
            Assert.Equal(name + "DebuffOutAffix", Names(hero.godDebuffSkillList));
            hero.CleanGiftBuff();
            hero.CleanGiftDebuff();
            GodAttribute.curGod = null;
        }

        // Bought worship of Evil, then betrayal: the curse names the god it came from.
        hero.ActiveGodData(GameData.godMap[GodType.eGodOfEvil], false);
        GodAttribute.curGod.Betrayal();
        Assert.Equal("EvilDebuffOutAffix,EvilDebuffAffix", Names(hero.godDebuffSkillList));
        Assert.Equal("God of Evil", GameData.GetGodName());
        Assert.Null(GodAttribute.curGod);
    }

    [Fact]
    public void ANewGodBetraysTheOldOneWhoStaysBetrayed()
    {
        var (_, hero) = GodScene();
        GodAttribute rock = GameData.godMap[GodType.eGodOfRock], magic = GameData.godMap[GodType.eGodOfMagic];
        int armor = hero.fullAttr.extAttr.armor, dmgTaken = hero.takeDmgAllDebuff;

        hero.ActiveGodData(rock, true);       // won in a fight: no price
        Assert.Empty(hero.godDebuffSkillList);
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
        Application.LoadLevel("diablo_god");
        TestGame.Run("frames 2");
        Assert.Null(GodAttribute.curGod);
        Assert.Empty(hero.godBuffSkillList);
        Assert.False(magic.isBetrayal);
        Assert.Equal("RockDebuffAffix", Names(hero.godDebuffSkillList));
    }

    [Fact]
    public void WorshippingTheSameGodAgainTeachesATattooTheTattooistShows()
    {
        var (_, hero) = GodScene();
        var tattooist = new GameObject("tattooist").AddComponent<Tattooist>();
        tattooist.OnLeftClick();
        Assert.False(BackpackInit.Instance.isOpen);

        hero.ActiveGodData(GameData.godMap[GodType.eGodOfRock], true);
        hero.ActiveGodData(GameData.godMap[GodType.eGodOfRock], true);
        Assert.Equal("ResistAllAffix", Names(hero.godLearnedSkillList));

        tattooist.OnLeftClick();
        TestGame.Run("frames 2");
        Assert.NotNull(Program.Find("tattoo_0"));
        Assert.Null(Program.Find("tattoo_1"));
    }

    [Fact]
    public void AGeniusPointBuysATalentOnce()
    {
        var (_, hero) = GodScene();
        DataFactory.GetAdvancedLevelGifts(1);
        int points = hero.geniusPoints;
        float atkRate = hero.fullAttr.extAttr.atkRate;

        HeadUI.GenniusHotKey(false);
        TestGame.Run("frames 2", "click genius_eAtkInc", "frames 2");

        Assert.Equal(points - 1, hero.geniusPoints);
        Assert.Equal("AttackRateAffix", Names(hero.geniusAffixSkillList));
        Assert.Equal(atkRate + 0.1f, hero.fullAttr.extAttr.atkRate, 3);
        Assert.Null(Program.Find("genius_eAtkInc"));

        hero.geniusPoints = 0;
        TestGame.Run("click genius_eDodgeIncByHpDec", "frames 2");
        Assert.Single(hero.geniusAffixSkillList);
        Assert.NotNull(Program.Find("genius_eDodgeIncByHpDec"));
    }

    static AffixSkillBase MonsterAffix(Monster monster, MonsterAffixType type, Hero hero)
    {
        AffixSkillBase affix = MonsterAffixFactory.GenerateByType(type);
        affix.SetAffixAttr(new MonsterAffixAttribute { minVal = 2, maxVal = 2, triggerRate = 1 });
        affix.SetOwner(monster);
        affix.SetTarget(hero);
        return affix;
    }

    static void Gain(Actor owner, AffixSkillBase affix)
    {
        affix.SetOwner(owner);
        affix.SetTarget(owner);
    }

    [Fact]
    public void MonsterCursesLowerTheHeroUnlessAnImmunityBlocksThem()
    {
        var (_, hero) = GodScene();
        var monster = new GameObject("monster").AddComponent<Monster>();
        MonsterAffix(monster, MonsterAffixType.eCurse, hero);
        int strength = hero.fullAttr.strength;

        monster.RunAffixes(monster.combatAtkAffixList, hero);     // the monster's hit, as Actor's attack runs it
        Assert.Equal(strength - 2, hero.fullAttr.strength);

        Gain(hero, new CurseImmuneAffix());                       // the Cure god's second tattoo
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        Assert.Equal(strength - 2, hero.fullAttr.strength);
        Assert.Equal(1, CurseAffix.overlapCount);

        CurseAffix.Cleaner();                                     // holy water, the curse cleaner
        Assert.Equal(strength, hero.fullAttr.strength);

        // Weaken and etch are blocked by an all-immunity while it lasts.
        monster.combatAtkAffixList.Clear();
        MonsterAffix(monster, MonsterAffixType.eWeaken, hero);
        MonsterAffix(monster, MonsterAffixType.eEtch, hero);
        int dmg = hero.dmgAllBuff, taken = hero.takeDmgAllDebuff;
        AffixSkillBase allImmune = new AllImmuneAffix();
        Gain(hero, allImmune);
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        Assert.Equal((dmg, taken), (hero.dmgAllBuff, hero.takeDmgAllDebuff));

        allImmune.RemoveTarget();
        monster.RunAffixes(monster.combatAtkAffixList, hero);
        Assert.Equal((dmg - 2, taken + 2), (hero.dmgAllBuff, hero.takeDmgAllDebuff));
    }
}
