/*
 * Each test boots through scripted clicks to a floor, then makes one building, trap or terrain as
 * the floor's pool does, binds it to a cell's mask and reveals it, so it appears as in play.
 * Helpers chain in that order: Floor, then Building, Trap or Terrain through Place, then Reveal,
 * which closes any first-sight tooltip. Install then clicks a rune temple and installs a stone of
 * the chosen tier. Tests drive rounds with GameData.ApplyAction or AutoWork and check the hero's
 * attributes, stone counts, DataStatistics counters, sprite names and which tooltip panels are
 * open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Temples, rune temples, single-use buildings, traps and terrain on a floor reached from the start.
[FreshStatics]
public class BuildingTests
{
    // From the start to floor 1 as the README types it; floor 2 (a temple always) as the exit door leads.
    static Hero Floor(int level = 1)
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2",
            "click startButton", "frames 60", "click exitBtn", "frames 60", "click exitBtn", "frames 60");
        if (level > 1)
        {
            // GotoLevel jumps straight from floor 1 to the deeper floor; the 60 frames let it
            // build.
            DiabloScene.GotoLevel(level);
            TestGame.Run("frames 60");
        }
        return Hero.getInstance();
    }

    // Opens the cell's mask as a revealing prop does, and closes the first-sight tooltip of what it shows.
    static void Reveal(Vector2 cell)
    {
        GridWork.GetMaskGrid(cell).CMDOpenGrid(true);
        // Three frames let the revealed object show its tooltip before it is closed.
        TestGame.Run("frames 3");
        CloseTip();
    }

    static void CloseTip()
    {
        // Clicks closeBtn by its path under the open panel's name; with no panel open, nothing
        // happens.
        if (CommonTooltipPanelBase.currentPanel != null)
            TestGame.Run("click " + CommonTooltipPanelBase.currentPanel.name + "/closeBtn");
    }

    // Built as the floor's pool does, on a free cell (or at) under its mask, then revealed.
    static T Place<T>(System.Func<Vector2, GameObject> make, MaskGridBindType bind, Vector2? at = null) where T : Component
    {
        // Without at, the first free cell that takes a single occupant is used.
        Vector2 cell = at ?? GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone)[0];
        GameObject obj = make(cell);
        // The object is bound to the mask before the reveal, so opening the mask shows it as the
        // floor would.
        HelpBehavior.InitGridBind(GridWork.GetMaskGrid(cell), bind, obj);
        Reveal(cell);
        // Building<Component> is used where only the object's name is needed for clicks.
        return obj.GetComponent<T>();
    }

    static T Building<T>(AuxiliaryType type, Vector2? at = null) where T : Component
    { return Place<T>(c => InteractivePool.GenerateAuxiliary(c, type, false).gameObject, MaskGridBindType.eAuxiliary, at); }

    static T Trap<T>(TrapType type) where T : Component
    { return Place<T>(c => InteractivePool.GenerateTrap(c, type, false), MaskGridBindType.eTrap); }

    static T Terrain<T>(TerrainType type) where T : Component
    { return Place<T>(c => InteractivePool.GenerateTerrain(c, type, false), MaskGridBindType.eTerrain); }

    static UserStarsAttribute Stone(SceneStarType type)
    { return UserStarsAttribute.GetStarAttrByType(GameData.userStarList, type, SceneStarSubType.eTypeI); }

    // rune_stone_0, 3 and 6 are the copper, silver and gold stones of the first kind.
    static void Install(Component temple, SceneStarType type)
    {
        // The stone's index is (tier - 1) * 3; for example, eGold gives (3 - 1) * 3 = 6,
        // rune_stone_6. The right click picks it and the confirm installs it.
        TestGame.Run("click " + temple.name, "rclick rune_stone_" + ((int)type - 1) * 3, "click instalRuneStone/confirmBtn");
    }

    [Fact]
    public void TempleBlessesOnceUntilItsRoundsEnd()
    {
        Hero hero = Floor(2);
        // The floor's own temple; its type is forced to eMoney next, so the blessing to expect is
        // known.
        Temple temple = DMSystem.temple.bindObject.GetComponent<Temple>();
        Reveal(temple.MatrixPos);
        temple.templeAttr = (TempleAttribute)GameData.templeMap[TempleType.eMoney];

        TestGame.Run("click " + temple.name);
        Assert.Equal(1f, hero.fullAttr.extAttr.coinRate);
        Assert.Equal(Localization.Get("at_money_get_up"), CommonTooltip.Instance.toast.label.text);
        // A grey sprite marks the temple as used; the second click at the next step adds nothing,
        // so coinRate stays 1.
        Assert.Equal(Color.gray, temple.GetComponent<UISprite>().color);
        TestGame.Run("click " + temple.name);
        Assert.Equal(1f, hero.fullAttr.extAttr.coinRate);

        // A blessing lasts its rounds (5), then DisableEffect takes the bonus off again.
        for (int i = 0; i < 4; i++)
            GameData.ApplyAction();
        Assert.Equal(1f, hero.fullAttr.extAttr.coinRate);
        // The fifth round ends the blessing and coinRate drops back to 0.
        GameData.ApplyAction();
        Assert.Equal(0f, hero.fullAttr.extAttr.coinRate);
    }

    [Fact]
    public void EveryTempleTypeMakesItsBlessing()
    {
        Hero hero = Floor();
        // Walks every type from eLife to eThunder in enum order.
        for (TempleType type = TempleType.eLife; type <= TempleType.eThunder; type++)
        {
            TempleSkillBase skill = TempleSkillBase.GenerateTempleSkillByAttrbute((TempleAttribute)GameData.templeMap[type]);
            // The skill class name is the type name without its leading e, with eMana mapping to
            // Magic; for example, eMoney gives TempleSkillMoney.
            Assert.Equal("TempleSkill" + (type == TempleType.eMana ? "Magic" : type.ToString().Substring(1)), skill.GetType().Name);
            string before = Stats(hero);
            skill.SetTarget(hero);
            Assert.Contains(skill, hero.autoworkList);
            // Life and Mana refill at once, Exp changes nothing; the others raise a rate until they end.
            Assert.Equal(type <= TempleType.eMana || type == TempleType.eExp, before == Stats(hero));
            // Five AutoWork calls run the skill out, and it must then leave autoworkList.
            for (int i = 0; i < 5; i++)
                skill.AutoWork();
            Assert.DoesNotContain(skill, hero.autoworkList);
            // Only blessings after eMana are compared, since Life and Mana refills are not taken
            // back.
            if (type > TempleType.eMana)
                Assert.Equal(before, Stats(hero));
        }
    }

    static string Stats(Hero hero)
    {
        var e = hero.fullAttr.extAttr;
        // Joining the five rates into one string lets a single comparison tell whether any
        // blessing moved any of them.
        return e.coinRate + " " + e.resistRate + " " + e.armorRate + " " + e.atkRate + " " + e.mf;
    }

    [Fact]
    public void RuneTempleTakesAStone()
    {
        Hero hero = Floor();
        Stone(SceneStarType.eGold).starNums = 1;
        int maxHp = hero.MaxHp;
        var temple = Building<LifeTempleAuxiliary>(AuxiliaryType.eLifeTemple);
        Install(temple, SceneStarType.eGold);
        // A gold stone in a life temple adds 30 max hp and uses up the only stone.
        Assert.Equal(maxHp + 30, hero.MaxHp);
        Assert.Equal(0, Stone(SceneStarType.eGold).starNums);
        // The hp bonus arrives as an HpAffix with isClearByLevel set.
        Assert.True(hero.attrAffixList.OfType<HpAffix>().Single().isClearByLevel);
        Assert.True(temple.fxObj.activeSelf);
    }

    [Fact]
    public void StoneTiersAndOneStoneATemple()
    {
        Hero hero = Floor();
        Stone(SceneStarType.eGold).starNums = 5;
        Stone(SceneStarType.eSilver).starNums = Stone(SceneStarType.eCopper).starNums = 1;
        int maxHp = hero.MaxHp, maxMp = hero.fullAttr.magic;
        float mf = hero.fullAttr.extAttr.mf, resist = hero.fullAttr.extAttr.resistRate, coin = GameOverUI.coinBonus;
        Install(Building<Component>(AuxiliaryType.eLifeTemple), SceneStarType.eSilver);
        Install(Building<Component>(AuxiliaryType.eLifeTemple), SceneStarType.eCopper);
        // Silver then copper life temples give 20 + 10 max hp.
        Assert.Equal(maxHp + 20 + 10, hero.MaxHp);
        Install(Building<Component>(AuxiliaryType.eManaTemple), SceneStarType.eGold);
        Install(Building<Component>(AuxiliaryType.eLukyTemple), SceneStarType.eGold);
        Install(Building<Component>(AuxiliaryType.eResistTemple), SceneStarType.eGold);
        Component wealth = Building<Component>(AuxiliaryType.eWealthTemple);
        Install(wealth, SceneStarType.eGold);
        var e = hero.fullAttr.extAttr;
        // Four gold installs: +3 mana, +60 mf, +0.15 resist rate and +0.15 coin bonus, leaving 5 -
        // 4 = 1 gold stone; the float checks allow 3 decimal places.
        Assert.Equal(maxMp + 3, hero.fullAttr.magic);
        Assert.Equal(mf + 60, e.mf);
        Assert.Equal(resist + 0.15f, e.resistRate, 3);
        Assert.Equal(coin + 0.15f, GameOverUI.coinBonus, 3);
        Assert.Equal(1, Stone(SceneStarType.eGold).starNums);

        // A used temple opens no stone panel again; the stone stays in the bag.
        Install(wealth, SceneStarType.eGold);
        Assert.Equal(1, Stone(SceneStarType.eGold).starNums);
        Assert.False(CommonTooltip.Instance.instalRuneStone.gameObject.activeSelf);
    }

    [Fact]
    public void StoneRobotStrikesAndTotemBlesses()
    {
        Floor();
        Stone(SceneStarType.eGold).starNums = Stone(SceneStarType.eCopper).starNums = 1;
        // The robot gets the gold stone; the monster is revealed so it counts as seen.
        Install(Building<AtkRobot>(AuxiliaryType.eAtkRobot), SceneStarType.eGold);
        var monster = (Monster)GameData.monsterList[0];
        Reveal(monster.MatrixPos);
        int hp = monster.Blood;
        // Each grid the player turns over, the robot strikes a seen monster with thunder.
        TestGame.Run("click " + GameData.unblockGridList.First(m => m.bindType == MaskGridBindType.eUnknow).name, "frames 30");
        Assert.True(monster.Blood < hp);

        // The totem stands off the board, shown at once; a stone raises a random totem.
        var totem = (TotemAuxiliary)InteractivePool.GenerateAuxiliary(Vector2.zero, AuxiliaryType.eTotem, false);
        // Made off the board, the totem has no mask to open, so it is switched on by hand.
        totem.gameObject.SetActive(true);
        TestGame.Run("frames 2");
        CloseTip();
        Install(totem, SceneStarType.eCopper);
        // The totem is random, so only its membership among the totem rows is checked.
        Assert.Contains(totem.auxiliaryAttr.name, GameData.totemMap.Values.Select(t => t.name));
        Assert.Equal(0, Stone(SceneStarType.eCopper).starNums);
    }

    [Fact]
    public void BallistaShootsTheWayPickedOnce()
    {
        Floor();
        // Placed below a monster in its column, and aimed up.
        var free = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        // Picks a monster with a free cell further along x in the same y column, which is below it
        // on the board.
        Monster monster = GameData.monsterList.Cast<Monster>().First(m => free.Any(c => c.y == m.MatrixPos.y && c.x > m.MatrixPos.x));
        var ballista = Building<BallistaAuxiliary>(AuxiliaryType.eBallista, free.First(c => c.y == monster.MatrixPos.y && c.x > monster.MatrixPos.x));
        Reveal(monster.MatrixPos);
        int hp = monster.Blood;
        // topBtn aims the ballista up at the monster; 20 frames let the shot land.
        TestGame.Run("click " + ballista.name, "click topBtn", "frames 20");
        Assert.True(monster.Blood < hp);
        Assert.Contains(ballista, BallistaAuxiliary.usedList);
        TestGame.Run("click " + ballista.name);
        // A used ballista opens no direction panel on a second click.
        Assert.False(CommonTooltip.Instance.xBowDirection.gameObject.activeSelf);
    }

    [Fact]
    public void SingleUseBuildingsWorkOnce()
    {
        Hero hero = Floor();
        var tomb = Building<TombstoneAuxiliary>(AuxiliaryType.eTombstone);
        TestGame.Run("click " + tomb.name);
        Assert.Equal(Color.gray, tomb.tombSprite.color);
        Assert.Equal(1, DataStatistics.data.usedAuxiliaries);
        TestGame.Run("click " + tomb.name);
        // A used tombstone counts once, however often it is clicked.
        Assert.Equal(1, DataStatistics.data.usedAuxiliaries);

        // The cleaners lift the curse and the etch; the tent puts its fire out.
        CurseAffix.SetEffect(-2);
        EtchAffix.SetEffect(2);
        var tent = Building<TentAuxiliary>(AuxiliaryType.eTent);
        var curse = Building<CurseCleaner>(AuxiliaryType.eCurseCleaner);
        TestGame.Run("click " + curse.name, "click " + Building<EtchCleaner>(AuxiliaryType.eEtchCleaner).name, "click " + tent.name);
        Assert.Equal(0, CurseAffix.curseVal + EtchAffix.etchVal);
        Assert.Equal("scrap_cave_fire_off", tent.sprite.spriteName);
        // The tombstone plus the three cleaners and the tent make 4 used buildings.
        Assert.Equal(4, DataStatistics.data.usedAuxiliaries);

        // The idols cost soul after a confirm; without the soul nothing is used.
        MagicBltUI.IncreaseValToMax();
        hero.GetInjured(5);
        int blood = hero.Blood;
        var life = Building<LifeIdolAuxiliary>(AuxiliaryType.eLifeIdol);
        int soul = MagicBltUI.MagicVal();
        TestGame.Run("click " + life.name, "click hint/confirmBtn");
        Assert.Equal("auxiliary_lifedo_on", life.sprite.spriteName);
        Assert.True(hero.Blood > blood);
        // The life idol costs 40 soul, which leaves too little for the monster cleaner.
        Assert.Equal(soul - 40, MagicBltUI.MagicVal());
        TestGame.Run("click " + Building<MonsterCleaner>(AuxiliaryType.eMonsterCleaner).name, "click hint/confirmBtn");
        Assert.Equal(Localization.Get("at_not_enough_soul"), CommonTooltip.Instance.toast.label.text);
        // The refused monster cleaner adds nothing: 4 + the life idol = 5.
        Assert.Equal(5, DataStatistics.data.usedAuxiliaries);
        TestGame.Run("click " + life.name);
        Assert.False(CommonTooltip.Instance.hint.gameObject.activeSelf);
    }

    [Fact]
    public void RevealedTrapHurtsAndCounts()
    {
        Hero hero = Floor();
        int hp = hero.Blood;
        Trap<SpikeTrap>(TrapType.eSpikeTrap);
        // A spike trap deals between 2 and 5 damage.
        Assert.InRange(hp - hero.Blood, 2, 5);
        Assert.Equal(1, DataStatistics.data.trapCounts);
    }

    [Fact]
    public void TrapsEtchCursePoisonAndImmunity()
    {
        Hero hero = Floor();
        int strength = hero.fullAttr.strength, etch = EtchAffix.etchVal;
        Trap<AcidTrap>(TrapType.eAcidTrap);
        Trap<SoulTrap>(TrapType.eGhostTrap);
        // Acid adds 2 etch and the ghost trap takes 2 strength.
        Assert.Equal(etch + 2, EtchAffix.etchVal);
        Assert.Equal(strength - 2, hero.fullAttr.strength);
        int hp = hero.Blood;
        Trap<BombTrap>(TrapType.eBombTrap);
        Assert.Equal(hp - 2, hero.Blood);

        // Venom poisons the hero for 3 rounds, an immune hero not at all; both count.
        hero.SetBuff(ActorBuffState.ePoisonImmune);
        hp = hero.Blood;
        Trap<VenomTrap>(TrapType.eVenomTrap);
        Assert.Equal(hp, hero.Blood);
        Assert.Empty(hero.autoworkList.OfType<MPosionSkill>());
        hero.RemoveBuff(ActorBuffState.ePoisonImmune);
        Trap<VenomTrap>(TrapType.eVenomTrap);
        Assert.True(hero.HasDebuffState(ActorDebuffState.ePoison));
        Assert.Single(hero.autoworkList.OfType<MPosionSkill>());
        for (int i = 0; i < 3; i++)
            GameData.ApplyAction();
        Assert.False(hero.HasDebuffState(ActorDebuffState.ePoison));
        // Acid, ghost, bomb and the two venom traps make 5.
        Assert.Equal(5, DataStatistics.data.trapCounts);
    }

    [Fact]
    public void TerrainOpensItsTileAndPillarsShowAround()
    {
        Floor();
        // The chasm's object stays shown after its reveal.
        Assert.True(Terrain<FloorBroken>(TerrainType.eChasm).gameObject.activeSelf);
        MagicBltUI.IncreaseValToMax();
        var pillar = Terrain<Pillars>(TerrainType.eColumn);
        TestGame.Run("click " + pillar.name, "click hint/confirmBtn");
        Assert.Equal("pillars_purple", pillar.sprite.spriteName);
        // Activating the pillar after the confirm leaves 50 soul in the filled bottle.
        Assert.Equal(50, MagicBltUI.MagicVal());
        Assert.True(pillar.domainFx.activeSelf);
    }

    [Fact]
    public void AFloorsRowNamesTheBuildingsAndTrapsItsCellsHold()
    {
        Floor(7);
        InteractiveAttribute row = GameData.interactiveAttr;
        InteractivePool.InitInteractivePool();
        Vector2[] cells = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone).Take(3).ToArray();
        // Main rates of 1 force the floor row's main types; setting mainAuxiliaryRate to 0 then
        // forces a pick from the sub list.
        row.mainAuxiliaryRate = row.mainTrapRate = 1f;
        Assert.Equal(row.mainAuxiliaryType, InteractivePool.GenerateAuxiliary(cells[0]).type);
        Assert.Equal(row.mainTrapType, InteractivePool.GenerateTrap(cells[1]).GetComponent<TrapBase>().type);
        row.mainAuxiliaryRate = 0f;
        Assert.Contains(InteractivePool.GenerateAuxiliary(cells[2]).type, row.subAuxiliaryTypeList);
    }
}
