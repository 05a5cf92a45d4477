using System;
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class SkillPropTests : IDisposable
{
    public void Dispose()
    {
        DevelopmentInfo.buildType = BuildType.eRelease;
    }

    // The README's run to floor 1 with the Witch, in a test build (the game's own setting); the skill
    // keys 1-3 and the prop keys Q-R work in every build (SceneBase.HotKeyForUI).
    static Hero ToFloor()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2",
            "click startButton", "frames 60", "click exitBtn", "frames 60", "click exitBtn", "frames 90");
        DevelopmentInfo.buildType = BuildType.eTesting;
        return Hero.getInstance();
    }

    // Opens the cell of a monster (as a cell opened by the game's code); the player closes its first-sight tip.
    static Monster Reveal(Func<Monster, bool> which)
    {
        Monster mon = GameData.monsterList.OfType<Monster>().First(which);
        GameObject mask = Program.Find("mask_" + (int)mon.MatrixPos.x + (int)mon.MatrixPos.y);
        if (mask != null)
        {
            mask.GetComponent<MaskGrid>().CMDOpenGrid(false);
        }
        TestGame.Run("frames 30");
        if (CommonTooltipPanelBase.currentPanel != null)
        {
            TestGame.Run("click monsterTip/closeBtn", "frames 30");
        }
        return mon;
    }

    static void Learn(params SkillType[] types)
    {
        foreach (SkillType type in types)
        {
            SkillUI.learnSkill(HeroSkillTemplete.GetSkillByType(type), true);
        }
    }

    static PropUI Prop(int slot)
    {
        return PropUIManager.mPropsBtn[slot].GetComponent<PropUI>();
    }

    static DirectionalSkillLayer Layer()
    {
        return GameData.GetCurrentSkillLayerScript();
    }

    // The missile skill's element is drawn from Physics to Wind: a physical one meets the armour first.
    [Fact]
    public void APhysicalMissileMeetsTheArmourFirst_AFireOneGoesPastIt()
    {
        Hero hero = ToFloor();
        Monster mon = Reveal(m => true);
        mon.curAttr.hp = 50;
        mon.gearDamage = 2;
        mon.curAttr.extAttr.resistRate = 0f;
        mon.curAttr.extAttr.blkRate = 0f;
        hero.SetBuff(ActorBuffState.eHitCall);

        mon.Defense(hero, 3, MagicType.ePhysics, EquipSlot.eMainHand, false, true);

        Assert.Equal(0, mon.gearDamage);
        Assert.Equal(49, mon.curAttr.hp);
        mon.Defense(hero, 3, MagicType.eFire, EquipSlot.eMainHand, false, true);
        Assert.Equal(46, mon.curAttr.hp);
    }

    [Fact]
    public void AMonsterSkillWaitsForItsTargetAndASelfSkillWorksAtOnceBothCostingMana()
    {
        Hero hero = ToFloor();
        Monster mon = Reveal(m => true);
        Learn(SkillType.eFireBall, SkillType.eHeal);
        int mp = hero.CurMp, hp = mon.curAttr.hp;

        TestGame.Run("key Alpha1");

        Assert.IsType<HeroFireBallSkill>(SkillUI.curSkill);
        Assert.Equal(DirectionLayerSkillType.eSkill, Layer().GetCurrentType());
        Assert.NotNull(Program.Find("direction_" + mon.name));
        Assert.Equal(mp, hero.CurMp);

        TestGame.Run("click " + mon.name, "frames 60");

        Assert.True(mon.curAttr.hp < hp || mon.state == ActorState.eDied);
        Assert.Equal(mp - 2, hero.CurMp);
        Assert.Null(SkillUI.curSkill);
        Assert.False(Layer().IsSkillLayerActiving());

        // Heal: 10% of max hp plus twice the stamina, rounded up, on the caster.
        hero.HurtMe(10, PetBlood.ePlayer, false);
        hp = hero.curAttr.hp;
        int heal = Mathf.CeilToInt(hero.MaxHp * 0.1f + hero.GetBackupEquip(AttrOperateAction.eGetAll).stamina * 2f);
        TestGame.Run("click skill2");

        Assert.True(hp + heal < hero.MaxHp);
        Assert.Equal(hp + heal, hero.curAttr.hp);
        Assert.Equal(mp - 4, hero.CurMp);
    }

    [Fact]
    public void ARunningSkillIsNotCastAgainAManaShortOneNotAtAllAndAForgottenOneLeavesTheBar()
    {
        Hero hero = ToFloor();
        Monster mon = Reveal(m => m.rangeMode == AttackRange.eClose);
        Learn(SkillType.eBloodSacrifice, SkillType.eFrost);
        int mp = hero.CurMp;

        TestGame.Run("key Alpha1");
        SkillBase sacrifice = hero.autoworkList.OfType<HeroBloodSacrificeSkill>().Single();
        TestGame.Run("key Alpha1");

        Assert.Equal(mp - 3, hero.CurMp);
        Assert.True(sacrifice.IsWorking());

        // The key of the pending skill takes it back.
        TestGame.Run("key Alpha2");
        Assert.IsType<HeroFrostSkill>(SkillUI.curSkill);
        TestGame.Run("key Alpha2");
        Assert.Null(SkillUI.curSkill);

        // Three rounds: the cast, the frost cast on the monster, a blow; then it may be cast again.
        TestGame.Run("key Alpha2", "click " + mon.name, "frames 30");
        Assert.True(mon.HasDebuffState(ActorDebuffState.eStun));
        Assert.Contains(sacrifice, hero.autoworkList);
        TestGame.Run("click " + mon.name, "frames 30");
        Assert.DoesNotContain(sacrifice, hero.autoworkList);
        TestGame.Run("key Alpha1");
        Assert.Equal(mp - 9, hero.CurMp);

        hero.DecreaseMP(1);
        TestGame.Run("key Alpha2");
        Assert.Null(SkillUI.curSkill);
        Assert.Equal(mp - 10, hero.CurMp);

        // Right click: the tip, whose forget button empties the slot; the next skill moves up.
        TestGame.Run("rclick skill1");
        Assert.Equal("血祭", CommonTooltip.Instance.skillPanel.skillNameLabel.text);
        TestGame.Run("click forgetBtn");

        Assert.Equal("eFrost", SkillUI.GetCurrentLearnedSkillString());
        Assert.Null(Program.Find("skill2"));
    }

    [Fact]
    public void PropsWorkOnTheHeroOnAPickedMonsterOnAllMonstersAndOnAPickedCellEachForItsSouls()
    {
        Hero hero = ToFloor();
        Monster mon = Reveal(m => true);
        MagicBltUI.IncreaseValToMax();
        int souls = MagicBltUI.MagicVal(), hp = mon.curAttr.hp;
        foreach (PropType type in new[] { PropType.eScalpel, PropType.eIceCrystal, PropType.eTrapMark, PropType.eGreatShield })
        {
            PropUIManager.AddPropBy(PropItem.GetPropAttrByType(type));
        }

        TestGame.Run("key R");

        Assert.True(hero.HasBuffState(ActorBuffState.eAllImmune));
        Assert.False(Prop(3).gameObject.activeSelf);
        Assert.Equal(souls - 10, MagicBltUI.MagicVal());

        // Scalpel: a share (0.3) of the monster's max hp, rounded up.
        TestGame.Run("key Q");
        Assert.Equal(DirectionLayerSkillType.eProp, Layer().GetCurrentType());
        TestGame.Run("click " + mon.name, "frames 30");

        Assert.Equal(hp - Mathf.CeilToInt(mon.MaxHp * 0.3f), mon.curAttr.hp);
        Assert.False(Prop(0).gameObject.activeSelf);
        Assert.Null(PropUI.GetCurrentSkill());

        TestGame.Run("click prop2", "frames 60");

        Assert.Contains(mon.autoworkList, w => w is HeroFrostSkill);
        Assert.True(mon.HasDebuffState(ActorDebuffState.eStun));

        GridBase cell = TileGrid.GetUsableTileGridList().First();
        TestGame.Run("click prop3", "click " + cell.name, "frames 5");

        Assert.NotNull(Program.Find("mark_" + cell.MatrixPos.x + cell.MatrixPos.y));
        Assert.DoesNotContain(cell.MatrixPos, GameData.usableGridList);
        Assert.Equal(souls - 40, MagicBltUI.MagicVal());
        Assert.Equal(0, PropUIManager.GetCurPropCount());
    }

    [Fact]
    public void APropNeedsItsSoulsAndATargetItAcceptsAndKeepsItsSlotWhileUsesAreLeft()
    {
        Hero hero = ToFloor();
        Monster melee = Reveal(m => m.rangeMode == AttackRange.eClose);
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eGreatShield));
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eFlyCutter));
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eScalpel), 2);

        // A right click shows the tip; a left click without the souls only says so.
        MagicBltUI.DecreaseVal(MagicBltUI.MagicVal());
        TestGame.Run("rclick prop1");
        Assert.Same(Prop(0).propAttr, CommonTooltip.Instance.propPanel.attr);
        TestGame.Run("click prop1");

        Assert.Equal(Localization.Get("at_not_enough_soul"), CommonTooltip.Instance.toast.label.text);
        Assert.False(hero.HasBuffState(ActorBuffState.eAllImmune));

        // The flying cutter only takes ranged monsters: a melee one leaves it waiting, its key takes it back.
        MagicBltUI.IncreaseValToMax();
        int souls = MagicBltUI.MagicVal();
        TestGame.Run("key W", "click " + melee.name, "frames 30");
        Assert.IsType<FlyCutterSkill>(PropUI.GetCurrentSkill());
        TestGame.Run("key W");
        Assert.Null(PropUI.GetCurrentSkill());
        Assert.Equal(souls, MagicBltUI.MagicVal());

        TestGame.Run("key E", "click " + melee.name, "frames 30");

        Assert.True(Prop(2).gameObject.activeSelf);
        Assert.Equal(1, Prop(2).GetPropSkill().GetLeftUseCount());
        Assert.Equal("eGreatShield,eFlyCutter,eScalpel", PropUIManager.GetAllPropString());

        // A full bar takes no more; the hero can lose one at random.
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eHammer));
        Assert.False(PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eDrill)));
        hero.LoseProp(1);
        Assert.Equal(3, PropUIManager.GetCurPropCount());
    }

    // The puppet prop takes a free cell and, standing for the hero, the monsters' blows; dead, it
    // leaves the list and the hero takes them again. Without a free cell the prop stays unspent.
    [Fact]
    public void ThePuppetTakesTheBlowsUntilItDies_WithoutAFreeCellThePropStays()
    {
        Hero hero = ToFloor();
        Monster mon = Reveal(m => m.rangeMode == AttackRange.eClose);
        mon.curAttr.hp = 50;
        MagicBltUI.IncreaseValToMax();
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eSneerPuppetCall), 2);
        TestGame.Run("key Q", "frames 5");
        Puppet puppet = (Puppet)GameData.puppetList[0];
        Assert.Empty(GameData.usableGridList);

        int souls = MagicBltUI.MagicVal();
        System.IO.TextWriter stdout = Console.Out;
        var log = new System.IO.StringWriter();
        Console.SetOut(log);
        TestGame.Run("key Q", "frames 5");
        Console.SetOut(stdout);
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Equal(1, Prop(0).GetPropSkill().GetLeftUseCount());
        Assert.Equal(souls, MagicBltUI.MagicVal());

        int hp = hero.curAttr.hp;
        for (int i = 0; i < 10 && puppet.state != ActorState.eDied; i++)
        {
            TestGame.Run("click " + mon.name, "frames 30");
        }
        Assert.Equal(hp, hero.curAttr.hp);
        Assert.False(GameData.puppetList.Contains(puppet));
        TestGame.Run("click " + mon.name, "frames 30", "click " + mon.name, "frames 30");
        Assert.True(hero.curAttr.hp < hp);
    }

    [Fact]
    public void TheTrapPropClearsDistinctTraps()
    {
        ToFloor();
        TestGame.Run("key LeftControl DownArrow", "frames 90");
        MagicBltUI.IncreaseValToMax();
        var traps = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
        Assert.Equal(2, traps.Count);
        PropUIManager.AddPropBy(PropItem.GetPropAttrByType(PropType.eTrapClean));

        TestGame.Run("key Q", "frames 30");

        Assert.All(traps, t => Assert.False(t.bindObject.GetComponent<TrapBase>().TrapEffective));
    }

    // A poison monster's ball is the fire ball tinted green; the fire ball after it keeps its colour.
    [Fact]
    public void APoisonBallIsGreenAndAFireBallAfterItIsNot()
    {
        ToFloor();
        Monster remote = Reveal(m => m.rangeMode == AttackRange.eRemote);
        Monster close = Reveal(m => m.rangeMode == AttackRange.eClose);
        close.curAttr.hp = 50;
        remote.attackMode = AttackMode.eMagicAttack;
        remote.magicType = MagicType.ePoison;

        TestGame.Run("click " + close.name, "frames 12");
        Color green = Program.Find("fireball_ani(Clone)").GetComponent<UISprite>().color;
        Assert.NotEqual(Color.white, green);

        remote.magicType = MagicType.eFire;
        TestGame.Run("frames 30", "click " + close.name, "frames 12");
        Assert.Equal(Color.white, Program.Find("fireball_ani(Clone)").GetComponent<UISprite>().color);
    }
}
