/*
 * Turns quest event outcomes into changes on the hero and on static game managers. The float
 * overload of Execute records the current event's name as the hero's die type, then switches on
 * the result type: stat cases use the zero-delta pattern, and pools, equipment, props, skills,
 * coins, rune stones, gods and scenes go to their own Hero or manager calls. Most cases read the
 * value truncated to an int; the hp-rate and coin-rate cases read the raw float. The LuaTable
 * overload handles only permanent per-hero bonuses, passing each hero-type entry to ApplyHeroPlus,
 * which adds them and saves once.
 */
using Language.Lua;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.Lua;
using System;

/// <summary>
/// Applies one quest event outcome to the hero. Most stat cases build a zero delta in a fresh
/// BaseAttribute and pass it to AddAttrBase with true, so only the field set in that case changes.
/// </summary>
internal class EventResultFactory
{
    public static void Execute(QuestEventResultType resultType, float value)
    {
        // Built on every call, though only the stat cases read it; it is dropped when the method
        // returns.
        BaseAttribute attr = new BaseAttribute();
        // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2, so a value between 0 and
        // 1 yields 0 in every case that reads intValue.
        int intValue = (int)value;
        // With no current event (the hero's death by an earlier result clears it) the result still
        // applies; only the event's name is not kept for the death.
        if (EventDispatcher.curEvent != null)
        {
            // When an event is current this runs for every result type, blessings and restores
            // included, so the recorded die type follows the latest event whose result was
            // applied.
            GameData.SetHeroDieTypeByEvent(EventDispatcher.curEvent.name);
        }
        // Types with no case here, such as ePlusForever which the LuaTable overload handles, do
        // nothing beyond the die-type call above.
        switch (resultType)
        {
            case QuestEventResultType.eCurseOfHp:
                {
                    // Curses subtract the value, so a positive value lowers the stat and a
                    // negative one would raise it; the blessings below add in the same way.
                    attr.hp -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfHpByRate:
                {
                    // Reads the raw float, since a rate of 0.2 would be 0 as intValue; hpRate sits
                    // in extAttr, as mf does for the luck cases.
                    attr.extAttr.hpRate -= value;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfMp:
                {
                    attr.magic -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfDex:
                {
                    attr.dex -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfStrength:
                {
                    attr.strength -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfStamina:
                {
                    attr.stamina -= intValue;
                    // AddAttrBase runs before the BloodItem update, and attr.stamina still holds
                    // the negative delta, so the product passed below is negative.
                    Hero.getInstance().AddAttrBase(attr, true);
                    // The blood item base moves with the stamina change (SetBaseVal adds to it):
                    // with a change of -3 and 10 hp a stamina point, it falls by 30.
                    BloodItem.SetBaseVal(attr.stamina * Hero.getInstance().GetStamina2Hp());
                    break;
                }
            case QuestEventResultType.eCurseOfIntelligence:
                {
                    attr.intelligence -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfDied:
                {
                    // Lowers hp through DecHp(1f), a different call from the LoseAllHp that
                    // eLoseAllHp uses; the die-type call is not repeated here as it is in the loss
                    // cases.
                    Hero.getInstance().DecHp(1f);
                    // The achievement unlocks only when the current event has type
                    // ePhylacteryOfLich, checked after DecHp has already run.
                    if (EventDispatcher.curEvent != null && EventDispatcher.curEvent.type == QuestEventType.ePhylacteryOfLich)
                    {
                        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH53);
                    }
                    break;
                }
            case QuestEventResultType.eCurseOfAtk:
                {
                    // Attack changes adjust dmgAllBuff on the hero directly, without going through
                    // AddAttrBase.
                    Hero.getInstance().dmgAllBuff -= intValue;
                    break;
                }
            case QuestEventResultType.eCurseOfLucky:
                {
                    attr.extAttr.mf -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfAllAttr:
                {
                    // All four core stats move by the same delta in one AddAttrBase call: a value
                    // of 2 lowers dex, intelligence, stamina and strength by 2 each.
                    attr.dex -= intValue;
                    attr.intelligence -= intValue;
                    attr.stamina -= intValue;
                    attr.strength -= intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eCurseOfSoul:
                {
                    // Negated so IncMaxLvl lowers the maximum: a value of 1 passes -1.
                    MagicBltUI.IncMaxLvl(-1 * intValue);
                    break;
                }

            case QuestEventResultType.eBlessOfAtk:
                {
                    // Mirrors the attack curse: adds straight to dmgAllBuff, with no AddAttrBase
                    // call.
                    Hero.getInstance().dmgAllBuff += intValue;
                    break;
                }
            case QuestEventResultType.eBlessOfHp:
                {
                    attr.hp += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfMp:
                {
                    attr.magic += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfExp:
                {
                    // Grants a fixed 100 experience; the value is not read in this case.
                    Hero.getInstance().AddExp(100);
                    break;
                }
            case QuestEventResultType.eBlessOfDex:
                {
                    attr.dex += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfStrength:
                {
                    attr.strength += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfStamina:
                {
                    attr.stamina += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    // Same order as the stamina curse, with a positive delta: +2 stamina at 10 hp
                    // a point raises the blood item base by 20.
                    BloodItem.SetBaseVal(attr.stamina * Hero.getInstance().GetStamina2Hp());
                    break;
                }
            case QuestEventResultType.eBlessOfIntelligence:
                {
                    attr.intelligence += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfLucky:
                {
                    attr.extAttr.mf += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfAllAttr:
                {
                    // The same four stats as the all-attribute curse, added instead of subtracted.
                    attr.dex += intValue;
                    attr.intelligence += intValue;
                    attr.stamina += intValue;
                    attr.strength += intValue;
                    Hero.getInstance().AddAttrBase(attr, true);
                    break;
                }
            case QuestEventResultType.eBlessOfSoul:
                {
                    // IncMaxLvl gets the positive value here; the soul curse passes the negated
                    // one.
                    MagicBltUI.IncMaxLvl(intValue);
                    break;
                }
            case QuestEventResultType.eRestoreHp:
                {
                    // Adds intValue through IncHp, while eRestoreAllHp calls ResetHp and takes no
                    // value.
                    Hero.getInstance().IncHp(intValue);
                    break;
                }
            case QuestEventResultType.eRestoreAllHp:
                {
                    Hero.getInstance().ResetHp();
                    break;
                }
            case QuestEventResultType.eLoseHp:
                {
                    // Sets the die type from the current event again before GetInjured, as the top
                    // of the method already did.
                    if (EventDispatcher.curEvent != null)
                    {
                        GameData.SetHeroDieTypeByEvent(EventDispatcher.curEvent.name);
                    }
                    // GetInjured takes the truncated value, so a value of 0.5 injures by 0.
                    Hero.getInstance().GetInjured(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllHp:
                {
                    if (EventDispatcher.curEvent != null)
                    {
                        GameData.SetHeroDieTypeByEvent(EventDispatcher.curEvent.name);
                    }
                    Hero.getInstance().LoseAllHp();
                    break;
                }
            case QuestEventResultType.eRestoreMp:
                {
                    // MP gain and loss use separate calls, IncreaseMP and DecreaseMP, each given
                    // the positive intValue.
                    Hero.getInstance().IncreaseMP(intValue);
                    break;
                }
            case QuestEventResultType.eRestoreAllMp:
                {
                    Hero.getInstance().ResetMp();
                    break;
                }
            case QuestEventResultType.eLoseMp:
                {
                    Hero.getInstance().DecreaseMP(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllMp:
                {
                    Hero.getInstance().ClearMp();
                    break;
                }
            case QuestEventResultType.eRestoreSoul:
                {
                    // Soul value changes go to MagicBltUI's static methods, not to Hero.
                    MagicBltUI.IncreaseVal(intValue);
                    break;
                }
            case QuestEventResultType.eRestoreAllSoul:
                {
                    MagicBltUI.IncreaseValToMax();
                    break;
                }
            case QuestEventResultType.eLoseSoul:
                {
                    MagicBltUI.DecreaseVal(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllSoul:
                {
                    MagicBltUI.ResetMagicVal();
                    break;
                }
            case QuestEventResultType.eRestoreArmor:
                {
                    // Restoring sets the armor sunder point count to the value, while eLoseArmor
                    // adds the value to it through a separate call.
                    Hero.getInstance().SetArmorSunderPoint(intValue);
                    break;
                }
            case QuestEventResultType.eRestoreAllArmor:
                {
                    Hero.getInstance().ResetArmor();
                    break;
                }
            case QuestEventResultType.eLoseArmor:
                {
                    Hero.getInstance().AddArmorSunderPoint(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllArmor:
                {
                    // Passing 1f here mirrors the died case's DecHp(1f). It reads as a full-fraction
                    // argument, since no count is given.
                    Hero.getInstance().ReduceArmor(1f);
                    break;
                }
            case QuestEventResultType.eGiveRadomEquip:
                {
                    Hero.getInstance().GetRandomEquip(intValue);
                    break;
                }
            case QuestEventResultType.eLoseRadomEquip:
                {
                    // The random-equip loss passes EquipQuality.eUnknow, while the magic and rare
                    // losses pass their own quality to the same DestroyEquipByQuality.
                    Hero.getInstance().DestroyEquipByQuality(EquipQuality.eUnknow, intValue);
                    break;
                }
            case QuestEventResultType.eGiveMagicEquip:
                {
                    // Magic and rare equipment gains share GetRareMagicEquip and differ only in
                    // the quality passed.
                    Hero.getInstance().GetRareMagicEquip(EquipQuality.eMagic, intValue);
                    break;
                }
            case QuestEventResultType.eLoseMagicEquip:
                {
                    Hero.getInstance().DestroyEquipByQuality(EquipQuality.eMagic, intValue);
                    break;
                }
            case QuestEventResultType.eGiveRareEquip:
                {
                    Hero.getInstance().GetRareMagicEquip(EquipQuality.eRare, intValue);
                    break;
                }
            case QuestEventResultType.eLoseRareEquip:
                {
                    Hero.getInstance().DestroyEquipByQuality(EquipQuality.eRare, intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllEquip:
                {
                    // Clears the backpack outright; no value is read.
                    Hero.getInstance().ClearBackpack();
                    break;
                }
            case QuestEventResultType.eGiveRandomProp:
                {
                    Hero.getInstance().CreateProp(intValue);
                    break;
                }
            case QuestEventResultType.eLoseRandomProp:
                {
                    Hero.getInstance().LoseProp(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllProp:
                {
                    Hero.getInstance().ClearProp();
                    break;
                }
            case QuestEventResultType.eDebuffClear:
                {
                    // Clears curse, etch and weaken affixes through their static Clean methods,
                    // then calls MPosionSkill.ForceUninit; no value is read.
                    CurseAffix.Clean();
                    EtchAffix.Clean();
                    WeakenAffix.Clean();
                    MPosionSkill.ForceUninit();
                    break;
                }
            case QuestEventResultType.eLearnRandomSkill:
                {
                    // GetRareSkill gets intValue and true; losing skills uses LoseSkill with
                    // intValue, and eLoseAllSkill calls ResetSkill.
                    Hero.getInstance().GetRareSkill(intValue, true);
                    break;
                }
            case QuestEventResultType.eLoseRandomSkill:
                {
                    Hero.getInstance().LoseSkill(intValue);
                    break;
                }
            case QuestEventResultType.eLoseAllSkill:
                {
                    Hero.getInstance().ResetSkill();
                    break;
                }
            case QuestEventResultType.eDeposit:
                {
                    // A value of 0 skips the deposit payment but still enters the arena through
                    // the current sub-scene entry.
                    if (intValue != 0)
                    {
                        ArenaScene.PayForDeposit(intValue);
                    }
                    HelpBehavior.EntryArena(SubSceneEntry.curEntry);
                    break;
                }
            case QuestEventResultType.eLoseCoin:
                {
                    // Coins are lost through the same ChangeProperty call as gains, with the amount negated.
                    Hero.getInstance().ChangeProperty(-1 * intValue, true);
                    break;
                }
            case QuestEventResultType.eLoseCoinByRate:
                {
                    // The loss is a floored share of current gold using the raw float: 125 coins
                    // at 0.3 gives 37.5, floored to 37, then passed negated.
                    int num = UnityEngine.Mathf.FloorToInt(GameData.userProperty.goldCoins * value);
                    Hero.getInstance().ChangeProperty(-1 * num, true);
                    break;
                }
            case QuestEventResultType.eGiveCoin:
                {
                    // Gains pass intValue unchanged to the same ChangeProperty call the losses
                    // use.
                    Hero.getInstance().ChangeProperty(intValue, true);
                    break;
                }
            case QuestEventResultType.eGiveRandomRuneStone:
                {
                    // Every rune stone gain, random or of one kind, unlocks eACH49 right after
                    // granting; the loss cases unlock nothing.
                    RuneStoneManager.RandomGotStar(intValue);
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                    break;
                }
            case QuestEventResultType.eLoseRandomRuneStone:
                {
                    // The random loss uses the DeleteStarsRandom overload without a kind; the
                    // per-kind losses pass a SceneStarType first.
                    RuneStoneManager.DeleteStarsRandom(intValue);
                    break;
                }
            case QuestEventResultType.eGiveGoldRuneStone:
                {
                    RuneStoneManager.GotStarBy(SceneStarType.eGold, intValue);
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                    break;
                }
            case QuestEventResultType.eLoseGoldRuneStone:
                {
                    RuneStoneManager.DeleteStarsRandom(SceneStarType.eGold, intValue);
                    break;
                }
            case QuestEventResultType.eGiveSilverRuneStone:
                {
                    RuneStoneManager.GotStarBy(SceneStarType.eSilver, intValue);
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                    break;
                }
            case QuestEventResultType.eLoseSilverRuneStone:
                {
                    RuneStoneManager.DeleteStarsRandom(SceneStarType.eSilver, intValue);
                    break;
                }
            case QuestEventResultType.eGiveCopperRuneStone:
                {
                    RuneStoneManager.GotStarBy(SceneStarType.eCopper, intValue);
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                    break;
                }
            case QuestEventResultType.eLoseCopperRuneStone:
                {
                    RuneStoneManager.DeleteStarsRandom(SceneStarType.eCopper, intValue);
                    break;
                }
            case QuestEventResultType.eChangeCopperRuneStone:
                {
                    // RollChance(0.5f) picks the target kind: copper turns into silver on success
                    // and into gold otherwise, with intValue as the last argument.
                    if (CommonUtils.RollChance(0.5f))
                    {
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eCopper, SceneStarType.eSilver, intValue);
                    }
                    else
                    {
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eCopper, SceneStarType.eGold, intValue);
                    }
                    break;
                }
            case QuestEventResultType.eChangeSilverRuneStone:
                {
                    if (CommonUtils.RollChance(0.5f))
                    {
                        // Silver turns into copper on success and into gold otherwise.
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eSilver, SceneStarType.eCopper, intValue);
                    }
                    else
                    {
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eSilver, SceneStarType.eGold, intValue);
                    }
                    break;
                }
            case QuestEventResultType.eChangeGoldRuneStone:
                {
                    if (CommonUtils.RollChance(0.5f))
                    {
                        // Gold turns into silver on success and into copper otherwise, so no
                        // change case keeps the source kind.
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eGold, SceneStarType.eSilver, intValue);
                    }
                    else
                    {
                        RuneStoneManager.ChangeRuneStones(SceneStarType.eGold, SceneStarType.eCopper, intValue);
                    }
                    break;
                }
            case QuestEventResultType.eSatiGod:
                {
                    // intValue is used as a GodType key into GameData.godMap, so it must be a valid
                    // key.
                    Hero.getInstance().ActiveGodData(GameData.godMap[(GodType)intValue], true);
                    break;
                }
            case QuestEventResultType.eBetrayalGod:
                {
                    // CleanGiftLearned runs whether or not a god is current; Betrayal runs only
                    // when curGod is set.
                    Hero.getInstance().CleanGiftLearned();
                    if (GodAttribute.curGod != null)
                    {
                        GodAttribute.curGod.Betrayal();
                    }
                    break;
                }
            case QuestEventResultType.eBetrayalGodWithOutDebuff:
                {
                    if (GodAttribute.curGod != null)
                    {
                        // Unlike eBetrayalGod, this path calls neither CleanGiftLearned nor
                        // Betrayal, only BetrayalByNoDebuff.
                        GodAttribute.curGod.BetrayalByNoDebuff();
                    }
                    break;
                }
            case QuestEventResultType.eGiveRandomTattoo:
                {
                    if (GodAttribute.curGod != null)
                    {
                        // Calls ActiveGodData on the current god, the call eSatiGod makes with a
                        // god looked up in godMap; with no current god nothing happens.
                        Hero.getInstance().ActiveGodData(GodAttribute.curGod, true);
                    }
                    break;
                }
            case QuestEventResultType.eLoseRandomTattoo:
                {
                    break;
                }
            case QuestEventResultType.eDmgMagicBuff:
                {
                    // Adds to dmgMagBuff directly, as the attack cases do with dmgAllBuff.
                    Hero.getInstance().dmgMagBuff += intValue;
                    break;
                }
            case QuestEventResultType.eMarkAllMonster:
                {
                    // Gathers the grids bound to monsters from GridWork and passes the list to
                    // HelpBehavior.ShowMonsters; the trap case does the same with trap grids.
                    HelpBehavior.GetInstance().ShowMonsters(GridWork.GetGridListByBindType(MaskGridBindType.eMonster));
                    break;
                }
            case QuestEventResultType.eMarkAllTrap:
                {
                    HelpBehavior.GetInstance().ShowTraps(GridWork.GetGridListByBindType(MaskGridBindType.eTrap));
                    break;
                }
            case QuestEventResultType.eGoNextLevel:
                {
                    // Moves to the level one past GameData.curLvlPoint, with null as the second
                    // argument.
                    DiabloScene.GotoLevel(GameData.curLvlPoint + 1, null);
                    break;
                }
            case QuestEventResultType.eUpgrade:
                {
                    Hero.getInstance().ForceLevelUp();
                    break;
                }
            case QuestEventResultType.eBeAttackted:
                {
                    // SetBeHurted gets intValue with false and true, while eLoseHp goes through
                    // GetInjured instead.
                    Hero.getInstance().SetBeHurted(intValue, false, true);
                    break;
                }
            case QuestEventResultType.eLeaveSubScene:
                {
                    // preScene is turned off, the main scene procedure runs, preScene is turned
                    // back on, and then the current entry's sprite is shown at sheet index 1.
                    GameData.preScene.SetActive(false);
                    GameData.ShiftSceneProcedure(SceneType.eMain);
                    GameData.preScene.SetActive(true);
                    SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1, false);
                    break;
                }
            case QuestEventResultType.eNothingHappened:
                {
                    // Counts these results across sessions in PlayerPrefs under
                    // NothingHappenedCounts, reading 0 when unset; a stored 4 becomes 5.
                    int count = UnityEngine.PlayerPrefs.GetInt("NothingHappenedCounts", 0);
                    count++;
                    UnityEngine.PlayerPrefs.SetInt("NothingHappenedCounts", count);
                    break;
                }
            case QuestEventResultType.eBanRemoteAttack:
                {
                    // intValue is cast to a MonsterType, and that type is added to GameData.arenaTypeList.
                    GameData.arenaTypeList.Add((MonsterType)intValue);
                    break;
                }
            case QuestEventResultType.eGiveRareOrMagicEquip:
                {
                    // RollChance(0.8f) selects magic quality, otherwise rare quality is given,
                    // with the same intValue either way.
                    if (CommonUtils.RollChance(0.8f))
                    {
                        Hero.getInstance().GetRareMagicEquip(EquipQuality.eMagic, intValue);
                    }
                    else
                    {
                        Hero.getInstance().GetRareMagicEquip(EquipQuality.eRare, intValue);
                    }
                    break;
                }
            case QuestEventResultType.eGameOver:
                {
                    // Resets UI state for a game over: tooltip panel cleared, both shop panels
                    // flagged for refresh, poem shown; hero stats are untouched here.
                    CommonTooltipPanelBase.Clear();
                    BackpackEquipShopPanel.SetRefresh(true);
                    BackpackPropShopPanel.SetRefresh(true);
                    CommonTooltip.Instance.ShowPoem(true);
                    break;
                }
        }
    }

    /// <summary>
    /// Only ePlusForever has a case; every other type is ignored, and unlike the float overload no
    /// die type is recorded.
    /// </summary>
    public static void Execute(QuestEventResultType resultType, LuaTable table)
    {
        switch (resultType)
        {
            case QuestEventResultType.ePlusForever:
                {
                    ApplyPlusForever(table);
                    break;
                }
        }
    }

    /// <summary>
    /// Walks the top-level table: each key names a hero type and each table value holds that hero's
    /// bonuses; a null table does nothing.
    /// </summary>
    protected static void ApplyPlusForever(LuaTable table)
    {
        if (null == table)
        {
            return;
        }
        foreach (LuaValue key in table.Keys)
        {
            // Each key must be a HeroType member name; Enum.Parse throws on any other, ending the
            // walk with the remaining keys unapplied.
            HeroType heroType = (HeroType)Enum.Parse(typeof(HeroType), key.ToString());
            Result entry = new Result(table.GetValue(key));
            // Entries whose value is not a table are skipped.
            if (entry.IsTable)
            {
                ApplyHeroPlus(heroType, entry.luaValue as LuaTable);
            }
        }
    }

    /// <summary>
    /// Adds permanent bonuses to the stored plus record for one hero type, then calls SaveRow on it.
    /// </summary>
    protected static void ApplyHeroPlus(HeroType heroType, LuaTable table)
    {
        // eHeroNone and a null table return before any record is read, so nothing is saved.
        if (HeroType.eHeroNone == heroType || null == table)
        {
            return;
        }
        HeroAttrClonePlus attrClonePlus = HeroAttrClonePlus.GetPlusByHeroType(heroType);
        // With no stored record for the hero type, the bonuses are dropped without saving.
        if (null == attrClonePlus)
        {
            return;
        }
        foreach (LuaValue key in table.Keys)
        {
            int num;
            Result result = new Result(table.GetValue(key));
            num = result.AsInt;
            // Keys are matched by their text, eHp to hp, eMp to magic and the four core stats by
            // name, so a table of eHp 10 and eDex 2 adds 10 hp and 2 dex; other keys add nothing,
            // and SaveRow still runs.
            switch (key.ToString())
            {
                case "eHp":
                    {
                        attrClonePlus.hp += num;
                        break;
                    }
                case "eMp":
                    {
                        attrClonePlus.magic += num;
                        break;
                    }
                case "eStrength":
                    {
                        attrClonePlus.strength += num;
                        break;
                    }
                case "eDex":
                    {
                        attrClonePlus.dex += num;
                        break;
                    }
                case "eIntelligence":
                    {
                        attrClonePlus.intelligence += num;
                        break;
                    }
                case "eStamina":
                    {
                        attrClonePlus.stamina += num;
                        break;
                    }
            }
        }
        // SaveRow runs once after all keys have been added, rather than once per attribute.
        attrClonePlus.SaveRow(null, null);
    }
}
