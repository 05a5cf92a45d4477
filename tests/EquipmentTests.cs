/*
 * Tests of the hero's bag, worn slots, weapon switch, merchants, tattooist and floor drops, each
 * driven by TestGame click scripts on a run that Town starts. Town enters the game, picks the
 * second hero, starts a run and returns the Hero singleton. Tests then often write items straight
 * into hero.itemList or equipList and call BackpackInit.Instance.RefreshAll, so the slots show
 * those items before anything is clicked. Item hands out a deep copy of a seed row, so each test
 * can change it freely. Dispose closes the backpack screen after each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class EquipmentTests : IDisposable
{
    // The screen is closed after each test, as the game closes it when a run ends, so no panel of
    // it stays queued for the next test.
    public void Dispose()
    {
        // The null-conditional call skips the close when no backpack instance exists, as in tests
        // that never open it.
        BackpackInit.GetInstance()?.Close(false);
    }

    // A new run as the player starts one: the witch is chosen and the town (diablo_shop) loads
    // with her.
    static Hero Town()
    {
        TestGame.Start();
        // Each 60-frame wait lets the next screen load before the next click is sent.
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero2",
            "click startButton", "frames 60");
        return Hero.getInstance();
    }

    // A copy of an item row: 1 sword, 3 leather armour, 5 wand.
    static EquipAttribute Item(int id)
    {
        // Find gives null for an id with no row, and the call would then throw; DeepClone keeps
        // edits off the shared GameData.equipList entry.
        return GameData.equipList.Find(e => e.id == id).DeepClone();
    }

    static int Stars()
    {
        int sum = 0;
        // Copper, silver and gold are summed so a test can see a gain of one star of any kind.
        foreach (SceneStarType type in new[] { SceneStarType.eCopper, SceneStarType.eSilver, SceneStarType.eGold })
        {
            sum += UserStarsAttribute.GetStarNumsByMainType(GameData.userStarList, type);
        }
        return sum;
    }

    static string Toast()
    {
        // Text of the tooltip toast label, which the tests compare with the expected localized
        // message.
        return CommonTooltip.Instance.toast.label.text;
    }

    [Fact]
    public void TheBagButtonShowsAPickedUpItemThatIsMovedWornAndPutAsideByTheSwitch()
    {
        Hero hero = Town();
        // The GameObject is named loot so the script can click it by name; isInSlot false keeps it
        // out of any bag slot so the click picks it up.
        Equip loot = new GameObject("loot").AddComponent<Equip>();
        loot.attr = Item(1);
        loot.isInSlot = false;

        // Picked up, dragged from the first bag slot to the fourth, chosen and worn from its detail.
        TestGame.Run("click loot", "click bagBtn", "click item_slot_0", "click item_slot_3", "click item_slot_3");

        Assert.True(BackpackInit.Instance.isOpen);
        Assert.Same(loot.attr, hero.itemList[3]);
        // The second click on slot 3 shows the item's detail, whose name label is checked.
        Assert.Equal(loot.attr.name, CommonTooltip.Instance.equipDetail.nameLabel.text);

        TestGame.Run("click equipBtn");

        // Wearing moves the item from bag slot 3 into the main hand and makes it valid.
        Assert.Null(hero.itemList[3]);
        Assert.Same(loot.attr, hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.True(loot.attr.isValid);

        TestGame.Run("click switchWeaponBtn");

        // The switch moves the worn weapon into the backup list and clears isPutOn; a second
        // switch brings it back.
        Assert.True(hero.isUsingBackupEquip);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Same(loot.attr, hero.backupEquipList[(int)EquipSlot.eMainHand]);
        Assert.False(loot.attr.isPutOn);

        TestGame.Run("click switchWeaponBtn");

        Assert.Same(loot.attr, hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.True(loot.attr.isPutOn);
    }

    [Fact]
    public void AnItemNeedsItsRequirementsToBeWornAndAFreeBagSlotToComeOff()
    {
        Hero hero = Town();
        EquipAttribute wand = Item(5);
        // One point over the hero's intelligence makes the wand fail its requirement, so the right
        // click leaves it in the bag and toasts at_can_not_equip.
        wand.reqIntelligence = hero.fullAttr.intelligence + 1;
        wand.owner = hero;
        hero.AddItem2Backpack(wand);

        TestGame.Run("click bagBtn", "rclick item_slot_0");

        Assert.Same(wand, hero.itemList[0]);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Equal(Localization.Get("at_can_not_equip"), Toast());

        TestGame.Run("click item_slot_0", "click throwBtn");

        Assert.Null(hero.itemList[0]);

        EquipAttribute armor = Item(3);
        armor.owner = hero;
        // Writing the list directly bypasses the bag screen, so RefreshAll is needed before the
        // slot can be clicked.
        hero.itemList[0] = armor;
        BackpackInit.Instance.RefreshAll();
        // The armour meets its needs and is worn, which frees slot 0; the loop then fills every
        // bag slot.
        TestGame.Run("rclick item_slot_0");
        for (int i = 0; i < hero.itemList.Count; i++)
        {
            hero.itemList[i] = Item(1);
        }
        BackpackInit.Instance.RefreshAll();
        // With no free bag slot, the right click leaves the armour worn and toasts
        // at_backpack_full.
        TestGame.Run("rclick equip_slot_Armor");

        Assert.Same(armor, hero.equipList[(int)EquipSlot.eArmor]);
        Assert.Equal(Localization.Get("at_backpack_full"), Toast());
    }

    [Fact]
    public void ADetailButtonEndsTheCarrySoAnItemTakenOffIsMovedAndThrownAndAnEmptySlotHidesTheDetail()
    {
        Hero hero = Town();
        EquipAttribute sword = Item(1);
        sword.owner = hero;
        hero.AddItem2Backpack(sword);

        // The click that shows the detail picks the item up; wearing it ends that carry.
        TestGame.Run("click bagBtn", "click item_slot_0", "click equipBtn", "click equip_slot_MainHand", "click dropBtn");

        // Clicking the worn slot and then drop puts the sword back in slot 0 and leaves nothing
        // dragged.
        Assert.Same(sword, hero.itemList[0]);
        Assert.Null(BackpackSlot.mDraggedSlot);

        // Slot 0 is picked and dropped on empty slot 7, and throw then clears both the list entry
        // and slot 7's view.
        TestGame.Run("click item_slot_0", "click item_slot_7", "click throwBtn");

        Assert.Null(hero.itemList[0]);
        Assert.Null(hero.itemList[7]);
        Assert.Null(BackpackInit.Instance.itemSlotList[7].attr);

        hero.itemList[2] = Item(3);
        BackpackInit.Instance.RefreshAll();
        TestGame.Run("click item_slot_2", "click item_slot_2", "click item_slot_5");

        // Ending on empty slot 5 hides the detail and leaves no clicked slot.
        Assert.False(CommonTooltip.Instance.equipDetail.gameObject.activeSelf);
        Assert.Null(BackpackSlot.mClickSlot);

        // Dropped on another filled slot, the items swap and the carry ends.
        EquipAttribute armor = hero.itemList[2] as EquipAttribute;
        hero.itemList[5] = Item(5);
        BackpackInit.Instance.RefreshAll();
        TestGame.Run("click item_slot_2", "click item_slot_5");

        Assert.Same(armor, hero.itemList[5]);
        Assert.Null(BackpackSlot.mDraggedSlot);
    }

    [Fact]
    public void ADroppedRareItemRollsTwoPrefixesAndTwoSuffixesThatWorkOnlyWhileWorn()
    {
        Hero hero = Town();
        EquipAttribute item;
        // Rolling repeats until the hero can wear the item, since the checks below need it worn
        // and valid right after the pick.
        do
        {
            item = TreasureManager.CreateEquipAttributes(EquipQuality.eRare, 1)[0];
        } while (!item.IsfitRequire(hero));
        // Strength and armour are read before the pick so the item's gain can be measured.
        int strength = hero.fullAttr.strength;
        int armor = hero.fullAttr.extAttr.armor;
        TreasureBoxAttr box = new TreasureBoxAttr();
        box.equipList.Add(item);

        Assert.True(hero.PickTreasures(box));

        // The seed rows: prefixes Sharp (hit rate 0.05-0.1) and Hungry (hp on a kill 1-2),
        // suffixes of the Bear (strength 1-2) and of the Turtle (armour 1-3); each value is fixed.
        EquipSuffixAttribute bear = item.suffixList.Find(s => s.type == EquipSuffixType.eStrength);
        EquipSuffixAttribute turtle = item.suffixList.Find(s => s.type == EquipSuffixType.eArmor);
        EquipPrefixAttribute sharp = item.prefixList.Find(p => p.type == EquipPrefixType.eHitRate);
        Assert.Equal(2, item.prefixList.Count);
        Assert.InRange(bear.minVal, 1, 2);
        Assert.InRange(turtle.minVal, 1, 3);
        Assert.InRange(sharp.minVal, 0.05f, 0.1f);
        Assert.Equal(sharp.minVal, sharp.maxVal);
        Assert.True(item.isValid);
        // Strength grows by the Bear roll cast to int, while armour grows by the item's own armour
        // plus the Turtle roll.
        Assert.Equal(strength + (int)bear.minVal, hero.fullAttr.strength);
        Assert.Equal(armor + item.extAttr.armor + (int)turtle.minVal, hero.fullAttr.extAttr.armor);
        Assert.Contains(hero.combatAtkAffixList, a => a is HpIncByKillAffix);
        // The rolled values are kept with the hero's item.
        EquipAttribute kept = EquipDatabase.GetUserEquipList(hero.userHeroId).Find(e => e.userEquipId == item.userEquipId);
        Assert.Equal(bear.minVal, kept.suffixList.Find(s => s.type == EquipSuffixType.eStrength).minVal);

        // ChangeSlotType gives the slot enum; Substring(1) drops its first letter (eMainHand
        // becomes MainHand) to build the slot object's name.
        TestGame.Run("click bagBtn", "rclick equip_slot_" + BackpackItemSlot.ChangeSlotType(item.slot).ToString().Substring(1));

        Assert.Same(item, hero.itemList[0]);
        // Taking the item off restores both stats and removes the kill affix.
        Assert.Equal(strength, hero.fullAttr.strength);
        Assert.Equal(armor, hero.fullAttr.extAttr.armor);
        Assert.DoesNotContain(hero.combatAtkAffixList, a => a is HpIncByKillAffix);
    }

    [Fact]
    public void TheMerchantSellsAnItemForGoldIntoTheBag()
    {
        Hero hero = Town();
        // The 1 frame lets the new merchant object start before the click opens the equipment
        // shop.
        ShopGrid merchant = new GameObject("merchant").AddComponent<ShopGrid>();
        merchant.type = ShopType.eEquipShop;
        int gold = GameData.userProperty.goldCoins = 1000;

        TestGame.Run("frames 1", "click merchant", "click shop_equip_0");
        EquipAttribute goods = BackpackInit.Instance.equipShopPanel.Selected.attr;
        // The charge is the sale price passed through EquipCostConvert, read before buying because
        // buying empties the shop slot.
        int price = GameData.EquipCostConvert(goods.GetSalePrice());
        TestGame.Run("click buyBtn");

        Assert.Equal(gold - price, GameData.userProperty.goldCoins);
        Assert.Equal(goods.id, ((EquipAttribute)hero.itemList[0]).id);
        Assert.Null(BackpackInit.Instance.equipShopPanel.equipSlotList[0].attr);

        // The merchant buys it back for half its sale price.
        int back = ((EquipAttribute)hero.itemList[0]).GetPrice();
        TestGame.Run("rclick item_slot_0");

        Assert.Null(hero.itemList[0]);
        Assert.Equal(gold - price + back, GameData.userProperty.goldCoins);
    }

    [Fact]
    public void TheMerchantSellsNothingWithoutEnoughGoldOrAFreeBagSlot()
    {
        Hero hero = Town();
        ShopGrid merchant = new GameObject("merchant").AddComponent<ShopGrid>();
        merchant.type = ShopType.eEquipShop;
        GameData.userProperty.goldCoins = 1;

        // With 1 coin the buy is refused, so the gold and the bag are left as they were.
        TestGame.Run("frames 1", "click merchant", "click shop_equip_0", "click buyBtn");

        Assert.Equal(1, GameData.userProperty.goldCoins);
        Assert.Null(hero.itemList[0]);

        GameData.userProperty.goldCoins = 1000;
        for (int i = 0; i < hero.itemList.Count; i++)
        {
            hero.itemList[i] = Item(1);
        }
        // With enough gold but a full bag, the buy is refused too and the good stays in the shop
        // slot.
        TestGame.Run("click shop_equip_0", "click buyBtn");

        Assert.Equal(1000, GameData.userProperty.goldCoins);
        Assert.NotNull(BackpackInit.Instance.equipShopPanel.equipSlotList[0].attr);
    }

    // An event's reward item (GetRareMagicEquip) with every bag and worn slot taken is not
    // stored as the hero's, as it is nowhere to be had.
    [Fact]
    public void ARewardItemWithoutAFreeSlotIsNotStoredAsTheHeros()
    {
        Hero hero = Town();
        for (int i = 0; i < hero.itemList.Count; i++)
            hero.itemList[i] = Item(1);
        for (int i = 0; i < hero.equipList.Count; i++)
            hero.equipList[i] = Item(1);

        hero.GetRareMagicEquip(EquipQuality.eMagic, 2);

        // An empty list shows the reward was not stored under the hero.
        Assert.Empty(EquipDatabase.GetUserEquipList(hero.userHeroId));
    }

    [Fact]
    public void ThePropAndSkillShopsSellForGold()
    {
        Hero hero = Town();
        ShopGrid merchant = new GameObject("merchant").AddComponent<ShopGrid>();
        merchant.type = ShopType.eSkillShop;
        GameData.userProperty.goldCoins = 1000;

        TestGame.Run("frames 1", "click merchant");
        HeroSkillAttribute skill = BackpackInit.Instance.skillShopPanel.goods[0];
        // The price is read from the panel before any click, because the purchase uses it.
        int price = BackpackInit.Instance.skillShopPanel.GetPrice();
        // A right click shows the good's detail (price, mana cost) and buys nothing.
        TestGame.Run("rclick shop_skill_0");
        CommonTooltipBackItemDetail detail = CommonTooltip.Instance.backpackItemDetail;
        Assert.Equal(skill.skillName, detail.nameLabel.text);
        Assert.Equal(price.ToString(), detail.moneyLabel.text);
        Assert.Equal(skill.mpCost.ToString(), detail.costNumLabe.text);
        Assert.Equal(1000, GameData.userProperty.goldCoins);
        // The close button hides the detail, so the next left click on the good buys it.
        TestGame.Run("click backpackItemDetail/closeBtn");
        Assert.False(detail.gameObject.activeSelf);
        TestGame.Run("click shop_skill_0");

        Assert.Equal(1000 - price, GameData.userProperty.goldCoins);
        Assert.True(SkillUI.IsSkillLearned(skill.skillType));

        // Closing the skill shop lets the same merchant open the prop shop on the next click.
        BackpackInit.Instance.Close(false);
        merchant.type = ShopType.ePropShop;
        TestGame.Run("click merchant");
        PropAttribute prop = BackpackInit.Instance.propShopPanel.goods[0];
        // A prop costs its own price (as PlatformWork keeps it), not one price for all.
        prop.price = 33;
        TestGame.Run("click shop_prop_0");

        // For example, with 33 the gold falls by the skill price plus EquipCostConvert(33).
        Assert.Equal(1000 - price - GameData.EquipCostConvert(33), GameData.userProperty.goldCoins);
        // The sold good leaves a null in the shop's goods.
        Assert.Null(BackpackInit.Instance.propShopPanel.goods[0]);
    }

    [Fact]
    public void TheTattooistShowsTheLearnedGodSkillsOfTheHerosGod()
    {
        Hero hero = Town();
        Tattooist tattooist = new GameObject("tattooist").AddComponent<Tattooist>();

        // No god is active yet, so the screen stays closed and the toast shows
        // at_no_god_bless_you.
        TestGame.Run("frames 1", "click tattooist");

        Assert.False(BackpackInit.Instance.isOpen);
        Assert.Equal(Localization.Get("at_no_god_bless_you"), Toast());

        hero.ActiveGodData(GameData.godMap[GodType.eGodOfRock], true);
        // Activating the same god twice still leaves one learned skill, a ResistAllAffix.
        hero.ActiveGodData(GameData.godMap[GodType.eGodOfRock], true);
        Assert.IsType<ResistAllAffix>(Assert.Single(hero.godLearnedSkillList));
        TestGame.Run("click tattooist");

        CommonTooltipTatoo tatoo = BackpackInit.Instance.tatooPanel.tatoo;
        Assert.Equal(BackpackType.eTatoo, BackpackInit.Instance.type);
        // One button is shown for each learned skill, and the first carries its god buff icon.
        Assert.Equal(hero.godLearnedSkillList.Count, Array.FindAll(tatoo.buttonList, b => b.gameObject.activeSelf).Length);
        Assert.Equal(hero.godLearnedSkillList[0].godBuff.iconName, tatoo.buttonList[0].iconSprite.spriteName);
    }

    [Fact]
    public void AMonsterKilledOnTheFloorDropsARuneStoneThatIsPickedUp()
    {
        Town();
        // The 60 frames let floor 1 load before its monsters are searched.
        DiabloScene.GotoLevel(1);
        TestGame.Run("frames 60");
        // A monster without the floor's key (a key drop takes the place of the stone).
        MonsterBase monster = GameData.monsterList.Cast<MonsterBase>().First(m => !m.isHasKey);
        // The cell key joins the matrix x and y with no separator, so x 3 and y 12 give 312, the
        // suffix of the mask and runestone object names.
        string cell = (int)monster.MatrixPos.x + "" + (int)monster.MatrixPos.y;
        int stars = Stars();
        // The floor's drop weights without their no-drop share, the tile opened at once, the kill
        // at one click.
        GameData.rsDropEffectPercent = 1;
        MaskGrid.isDestoryPalaceEnabled = true;
        Hero.getInstance().isKillerMode = true;

        // The tile is opened and the monster killed, with a pause after each so the drop can
        // appear.
        TestGame.Run("click mask_" + cell, "frames 30", "click " + monster.name, "frames 30");
        // The static percent is set back before the pickup so it does not carry into later tests.
        GameData.rsDropEffectPercent = 0;
        TestGame.Run("click runestone_" + cell);

        Assert.Equal(ActorState.eDied, monster.state);
        // Picking up the stone adds exactly one star of some kind.
        Assert.Equal(stars + 1, Stars());
    }
}
