/*
 * Holds the game's shared state as static fields, along with the helpers that load, reset, save
 * and swap that state. Fetch loads the data tables. ResetGameData clears a whole run and finishes
 * by calling CleanBuffers, which clears what belongs to a single floor. Board lists, grid flags,
 * walls, mask data and affix counters live in statics. ShiftSceneProcedure parks these in the
 * current scene's SceneStack and loads the target scene's, so other code reads whichever scene is
 * active through the same fields. Other members record how the hero died, build resource paths,
 * roll floor bonuses, and persist settings and progress through PlayerPrefs and DataFactory.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Reflection;

public class GameData
{
    /// <summary>
    /// Run mode. Fetch overrides it with a stashed mode only when isGLGame is false and the stash
    /// holds a nonzero mode; IsThisMainSceneShowPressGuide requires eNormal.
    /// </summary>
    public static GameMode mode = GameMode.eNormal;

    /// <summary>
    /// While this is true, Fetch does not read the "GameStash" PlayerPrefs entry and leaves mode as
    /// it is.
    /// </summary>
    public static bool isGLGame = true;
    public static Vector2 cartoonOffset = new Vector2();
    public static string userId = "cimu_001";
    public static SceneMode sceneMode = SceneMode.eNormal;
    public static SceneAttribute sceneAttr = null;
    public static SceneMonsterAttribute sceneMonsterAttr = null;
    public static GameObject listenProp = null;
    public static GameObject playerProp = null;
   
    public static List<EquipAttribute> equipList = new List<EquipAttribute>();
    public static Hashtable userLevelMap = new Hashtable();

    public static Dictionary<int, MonsterAttrClone> monsterCloneMap = new Dictionary<int, MonsterAttrClone>();
    public static Hashtable attrDataMap = new Hashtable();
    
    public static Hashtable skillDataMap = new Hashtable();
    /// <summary>
    /// Filled outside this class. Fetch calls DataFactory.initPool only while this map is empty,
    /// and ResetGameData clears it, so the next Fetch runs initPool again.
    /// </summary>
    public static Dictionary<LocalizationType, string> L10nMap = new Dictionary<LocalizationType, string>();

    /// <summary>
    /// Monsters of the active scene. Like the other scene-scoped lists, ShiftSceneProcedure swaps
    /// this field with the scene's SceneStack, so read the field itself rather than holding a
    /// cached reference across a scene change.
    /// </summary>
    public static ArrayList monsterList = new ArrayList();
    public static ArrayList monsterAffixList = new ArrayList();
    public static List<HeroAttrClone> heroAttrCloneList = new List<HeroAttrClone>();

    public static ArrayList gridList = new ArrayList();
    /// <summary>
    /// Visible monsters of the active scene. ShiftSceneProcedure toggles each visible monster's
    /// info before swapping this list out, and the boss, listen and petrification queries scan it.
    /// </summary>
    public static ArrayList visiableMonsterList = new ArrayList();

    //用来出口遮蔽用的。因为出口遮蔽是怪物型，生成顺序非常靠前；所以用网格存储一些数据
    public static List<MaskGrid> unblockGridList = new List<MaskGrid>();
    public static List<Vector2> usableGridList = new List<Vector2>();
    
    //随侍列表
    public static ArrayList puppetList = new ArrayList();

    public static List<Monster> remoteMonsterList = new List<Monster>();
    public static List<MonsterType> monsterAppearList = new List<MonsterType>();
    /// <summary>
    /// Null until set outside this class; none of the resets here touch it.
    /// </summary>
    public static Dictionary<int, MonsterDistributionAttribute> distributionMap = null;

    /// <summary>
    /// Cleared each floor by CleanBuffers but not stored in a SceneStack, so the same list stays in
    /// place across scene switches.
    /// </summary>
    public static List<MaskGrid> maskGridList = new List<MaskGrid>();

    //事件、任务列表
    public static List<EventAttribute> eventLevelList = new List<EventAttribute>();
    //事件监听bool列表
    public static Dictionary<QuestEventCondType, bool> mapEventCondition = new Dictionary<QuestEventCondType, bool>();

    //随机任务列表
    public static List<RandomTask> mCurSceneConnectedTasks = new List<RandomTask>();
    // Arena rules while set (only CleanBuffers writes it, to false): a dying monster only leaves arenaMonsterList
    // (no drops, no kill count), and melee reaches ranged monsters
    public static bool isArenaFight = false;

    //本关挑战的怪物，在系统为怪物代理链表；这么做主要是体验要求，怪物的攻击者其实也是熊孩子而不是怪物...
    public static List<MonsterBase> arenaMonsterList = new List<MonsterBase>();
    //自动工作列表
    public static ArrayList levelAutoWorkList = new ArrayList();
    /// <summary>
    /// Cleared only by ResetGameData, so it survives the per-floor CleanBuffers.
    /// </summary>
    public static List<MonsterType> arenaTypeList = new List<MonsterType>();

    // The cell a transfer lands on: with isTransferFxPending the next floor start plays the transfer effect there,
    // and opening its mask shows no smoke (nothing here sets either)
    public static Vector2 transferTargetPos;
    public static bool isTouching;
    public static Vector2 touchEndPos;
    public static Portal curPortal;

    //特效池
    public static Hashtable sfxPool = new Hashtable();
    //声音池
    public static Hashtable soundPool = new Hashtable();
    //无缩放声音池
    public static Hashtable soundPoolUI = new Hashtable();
    //bgm池
    public static Hashtable bgmPool = new Hashtable();
    /// <summary>
    /// Resource caches emptied by ResetGameData together with soundPool, soundPoolUI and bgmPool.
    /// </summary>
    public static Hashtable texturePool = new Hashtable();
    public static Hashtable prefabPool = new Hashtable();
    //道具池
    public static Dictionary<PropType, PropAttribute> propPool = new Dictionary<PropType, PropAttribute>();
    public static bool isTransferFxPending = false;
    //必胜条件：一条龙收监牢
    public static bool isSweepKillMonster = true;
    /// <summary>
    /// Read by the star conditions that forbid prop use; nothing in this class sets it, and the
    /// resets here leave it alone.
    /// </summary>
    public static bool isPropUsed = false;
    public static ArenaAttribute arenaAttr;
    //开启格子列表
    public static List<Vector2> openedGridList = new List<Vector2>();
    public static Camera mainCamera;
    public static Camera uiCamera;
    public static Loading loading;
    //当前场景
    public static SceneType curSceneType = SceneType.eMain;
    //场景信息列表
    public static Dictionary<SceneType, SceneInfo> sceneInfoMap = new Dictionary<SceneType, SceneInfo>();
    //底层场景对象
    public static GameObject preScene = null;

    public static bool isNoShowBoss = false;
    //开启阵亡提示框
    public static bool isOpenVanishTips = false;
    /// <summary>
    /// CleanBuffers clears this on every floor reset, together with isOpenVanishTips.
    /// </summary>
    public static bool isDieByTrapEnabled = false;
    /// <summary>
    /// Both flags are cleared each floor by CleanBuffers; eKillCurrentBoss needs both to be true,
    /// plus isSweepKillMonster.
    /// </summary>
    public static bool isBossFloor = false;
    public static bool isExist3star = false;

    public static HintAttribute hintAttr = null;
    //本地升级列表
    public static List<UserStarsAttribute> userStarList = null;

    //buff表
    public static Dictionary<ActorBuffState, BuffInfoAttribute> buffInfoMap = new Dictionary<ActorBuffState, BuffInfoAttribute>();
    //debuff表
    public static Dictionary<ActorDebuffState, DebuffInfoAttribute> debuffInfoMap = new Dictionary<ActorDebuffState, DebuffInfoAttribute>();

    //god表
    public static Dictionary<GodType, GodAttribute> godMap = null;

    //交互属性
    public static InteractiveAttribute interactiveAttr = null;

    //机关属性
    public static Dictionary<TrapType, TrapAttribute> trapMap = null;
    //附属建筑属性
    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> auxiliaryMap = null;
    //地形属性
    public static Dictionary<TerrainType, TerrainAttribute> terrainMap = null;
    //图腾属性
    public static Dictionary<TotemType, TotemAttribute> totemMap = null;
    //玩家属性
    public static Dictionary<CarryOverType, UserCarryOverAttribute> userCarryOverMap = null;
    //player属性
    public static UserPropertyAttribute userProperty = null;

    //遇BOSS时停留的位置
    public static GameObject bossPosition = null;

    //英雄死亡原因
    private static HeroDieType heroDieType = HeroDieType.eMonsterAttack;
    //怪物死亡时的怪物脚下buff
    private static ActorBuffState monsterTheLastBuffType = ActorBuffState.eUnknow;
    //怪物攻击死亡时的怪物引用
    private static UIAtlas actorAtlas = null;
    /// <summary>
    /// Atlas and name of whatever killed the hero by monster, trap or lucky coin; godName holds the
    /// god or event name instead. The die-cause setters below write these and the getters read
    /// them.
    /// </summary>
    private static string actorName = null;
    //神死亡时的神名字
    private static string godName = null;

    //商店状态
    public static ShopItemAttribute[] shopItems = new ShopItemAttribute[5];
    //死亡次数
    public static int diedCounts = 0;
    //地图连续进段战斗次数
    public static int levelInCounts = 0;
    /// <summary>
    /// Kills on the current level. CleanBuffers zeroes it, and GetOutTileNum subtracts it from
    /// mCurLevelMonsterNums.
    /// </summary>
    public static int levelKillCounts = 0;
    //时空场景开启次数
    public static int dimensionCounts = 0;
    //当前进度
    public static int curLvlPoint = 0;
    //这一关是否是时空场景
    public static bool isCurLvlByDimension = false;
    public static DMSAttribute dmsAttr;
    /// <summary>
    /// Per-cell flags indexed by row, then column. It is null until ResetGridStateMap runs or a
    /// SceneStack restore supplies one, and each stack keeps it as skullInfo.
    /// UpdateGridStateAtPosition and GetUsedGridCounts need it to be non-null; ResetSkullFlags
    /// tolerates null.
    /// </summary>
    public static bool[,] gridStateMap;
    //自动战斗对象列表（英雄、怪物）
    public static List<Actor> autoList = new List<Actor>();
    //事件对象列表（棋盘、气泡）
    public static List<AffixSkillBase> eventList = new List<AffixSkillBase>();

    //战斗延时
    private static int _combatDelayCounts = 0;

    public static int extraCounts = 0;
    /// <summary>
    /// These run-wide modifiers are zeroed together by ResetGameData; CleanBuffers does not touch
    /// them.
    /// </summary>
    public static float fl_sp = 0f;
    public static int cl_sp = 0;
    public static int cl_breakrate = 0;
    public static int cl_coin = 0;
    public static int cl_skillcost = 0;
    public static int cl_eliteSkill = 0;
    public static int cl_type = 0;
    public static float cl_momentum = 0f;
    public static float equipPriceRate = 0f;
    public static int cl_extra = 0;
    /// <summary>
    /// Zeroed only by ResetGameData, unlike levelKillCounts, which CleanBuffers zeroes each floor.
    /// </summary>
    public static int totalKillCounts = 0;

    /// <summary>
    /// Cached volumes start at 1 and change only through SetMusic and SetSoundEffect. GetMusic and
    /// GetSoundEffect return these unless asked for the saved value, so a saved volume does not
    /// show here until a setter runs.
    /// </summary>
    private static float musicVolumn = 1f;
    private static float soundEffectVolumn = 1f;

    /// <summary>
    /// The die-cause getters return whatever the last SetHeroDieType* or AddItem2MaskGrid call
    /// stored; none of the resets in this class clear these values.
    /// </summary>
    public static HeroDieType GetHeroDieType()
    {
        return heroDieType;
    }

    public static UIAtlas GetActorAtlas()
    {
        return actorAtlas;
    }

    public static string GetActorName()
    {
        return actorName;
    }

    public static string GetGodName()
    {
        return godName;
    }

    public static ActorBuffState GetMonsterTheLastBuffType()
    {
        return monsterTheLastBuffType;
    }

    /// <summary>
    /// Records a monster attack as the hero's cause of death, storing the attacker's atlas and
    /// name. If the monster carries eEliteHp2Atk or eExplode, that buff is recorded too. With both
    /// buffs, eExplode wins because it is checked last; with neither, the previously recorded buff
    /// stays unchanged.
    /// </summary>
    public static void AddItem2MaskGrid(UIAtlas atlas, string name, Monster monster)
    {
        heroDieType = HeroDieType.eMonsterAttack;

        actorAtlas = atlas;
        actorName = name;

        if (monster.HasBuffState(ActorBuffState.eEliteHp2Atk))
        {
            SetMonsterTheLastBuffType(ActorBuffState.eEliteHp2Atk);
        }

        if (monster.HasBuffState(ActorBuffState.eExplode))
        {
            SetMonsterTheLastBuffType(ActorBuffState.eExplode);
        }
    }

    public static void SetMonsterTheLastBuffType(ActorBuffState state)
    {
        monsterTheLastBuffType = state;
    }

    public static void SetHeroDieTypeByTrap(UIAtlas atlas, string name)
    {
        heroDieType = HeroDieType.eTrap;

        actorAtlas = atlas;
        actorName = name;
    }

    public static void SetHeroDieTypeByLuckyCoin(UIAtlas atlas, string name)
    {
        heroDieType = HeroDieType.eLuckyCoin;

        actorAtlas = atlas;
        actorName = name;
    }

    /// <summary>
    /// Only the cause changes here; the atlas, actor name and god name keep the values from the
    /// previous recording.
    /// </summary>
    public static void SetHeroDieTypeByDropMode()
    {
        heroDieType = HeroDieType.eDropMode;
    }

    /// <summary>
    /// Shares godName with SetHeroDieTypeByEvent, so whichever of the two runs last decides the
    /// stored name.
    /// </summary>
    public static void SetHeroDieTypeByGod(string name)
    {
        heroDieType = HeroDieType.eGod;

        godName = name;
    }

    public static void SetHeroDieTypeByEvent(string name)
    {
        heroDieType = HeroDieType.eEvent;

        godName = name;
    }

    /// <summary>
    /// Returns DevelopmentInfo.forceChinese directly and consults no other source.
    /// </summary>
    public static bool isChinese
    {
        get
        {
            return DevelopmentInfo.forceChinese;
        }
    }

    /// <summary>
    /// Each call adds one to the counter, but OnCombatDelayDisabled drops it straight to zero, so a
    /// single disable undoes any number of enables.
    /// </summary>
    public static void OnCombatDelayEnabled()
    {
        _combatDelayCounts += 1;
    }

    public static void SetCombatDelayCounts(int counts)
    {
        _combatDelayCounts = counts;
    }

    public static int GetCombatDelayCounts()
    {
        return _combatDelayCounts;
    }

    public static void OnCombatDelayDisabled()
    {
        _combatDelayCounts = 0;
    }

    /// <summary>
    /// True only at a counter of zero. After two OnCombatDelayEnabled calls this stays false until
    /// OnCombatDelayDisabled or SetCombatDelayCounts(0) runs.
    /// </summary>
    public static bool IsCombatInState()
    {
        return (GetCombatDelayCounts() == 0);
    }

    /// <summary>
    /// Sets isSweepKillMonster back to true, which is the value the kill-all star conditions in
    /// TestConditionIsTrue test.
    /// </summary>
    public static void WaitForGameOverUI()
    {
        isSweepKillMonster = true;
    }

    /// <summary>
    /// Reads the persisted death total through DataFactory, defaulting to 0. It is separate from
    /// the diedCounts field, which CleanBuffers zeroes each floor.
    /// </summary>
    public static int GetDiedCounts()
    {
        return DataFactory.getValue("died_count", 0);
    }

    /// <summary>
    /// Read-modify-write of the persisted total: a stored 4 becomes 5.
    /// </summary>
    public static void UpdateDiedCounts()
    {
        int val = GetDiedCounts();
        DataFactory.saveValue("died_count", val + 1);
    }

    /// <summary>
    /// 清理各种记录
    /// </summary>
    public static void CleanBuffers()
    {
        // Per-floor reset. It zeroes the floor counters, empties the active scene's lists in
        // place, clears static state held by grids, affixes, UI panels and managers, and drops
        // every saved SceneInfo. Because the lists are cleared in place, a SceneStack that still
        // holds the same list objects sees them emptied too.
        levelKillCounts = 0;
        mCurLevelMonsterNums = 0;
        diedCounts = 0;

        monsterList.Clear();
        remoteMonsterList.Clear();
        MonsterBase.remoteAttackerList.Clear();

        gridList.Clear();
        visiableMonsterList.Clear();
        usableGridList.Clear();
        unblockGridList.Clear();
        maskGridList.Clear();

        GridBase.Clean();
        mCurSceneConnectedTasks.Clear();
        monsterAppearList.Clear();
        GridWork.remoteMonsterGridList.Clear();
        GridWork.trapClearGridList.Clear();
        isArenaFight = false;

        //虚拟怪物队列
        arenaMonsterList.Clear();

        InfoShowFactory.Clean();

        openedGridList.Clear();

        MaskGrid.isDestoryPalaceEnabled = false;

        isOpenVanishTips = false;
        isDieByTrapEnabled = false;
        
        //清空技能发射列表
        SkillUIBase.JudgeInSkillDirection(true);

        // Drops non-permanent actors from autoList and releases per-level affix targets before the
        // trap pool and grid flags are cleared below.
        ResetAffixSkillTargetInfo();
        ResetAffixSkillPerLevelInfo();

        RandomTask.UpdateTips(string.Empty);

        InteractivePool.ClearTrap();
        // Clears gridStateMap in place, and does nothing while the array has not been created.
        ResetSkullFlags();
        // Marks every event in eventLevelList as unchecked. The condition flags themselves are
        // reset by ResetMapEventConditionMap, which only ResetGameData and Fetch call.
        ResetEventConditionAll();
        // Forgets all saved scene stacks, so the next GetSceneInfo for any scene type builds a
        // fresh entry with no scene object.
        sceneInfoMap.Clear();

        isBossFloor = false;
        isExist3star = false;
        puppetList.Clear();

        Hero.isActionsAllOk = true;
        Portal.isEnable = true;
        SkillUI.SetAnchorPosition();

        TreasureManager.Reset();
        CommonTooltipPanelBase.list.Clear();

        // These plain reference counts are zeroed directly; the aura affixes below go through
        // their own Reset instead.
        MagicBottleLockAffix.refCount = 0;
        ExitGuardAffix.refCount = 0;
        SkillLockAffix.refCount = 0;
        HpRestoreLockAffix.refCount = 0;
        MpRestoreLockAffix.refCount = 0;
        MbRestoreLockAffix.refCount = 0;

        AtkAuraAffix.Reset();
        GuardAllMonsterAffix.Reset();
        LifeAuraAffix.Reset();
        ArmorAllMonsterAffix.Reset();
        ResistAuraAffix.Reset();
        HurtAuraAffix.Reset();
        AtkAuraExAffix.Reset();
        MgAuraAffix.Reset();
        MgSunderAffix.Reset();
        HitRateDecAffix.Reset();
        AllGridBlockAffix.isEnable = false;
        AllGridBlockAffix.refCount = 0;
        ExplodeAffix.explodeCount = 0;
        HeroSuckSkill.isInSuckSkill = false;
        MagicBltUI.isEnable = true;
        MagicBltUI.isRestoreEnable = true;
        
        BackpackEquipShopPanel.isInitialed = false;
        BackpackPropShopPanel.isInited = false;
        BackpackSkillShopPanel.isInited = false;
        BackpackTatooPanel.isInited = false;

        BallistaAuxiliary.usedList.Clear();

        // Runs last, so this one condition ends up true even though ResetGameData set every
        // condition to false before calling here. After a floor-only reset, the other conditions
        // keep their values.
        mapEventCondition[QuestEventCondType.eIsDisplayByEnter] = true;
    }

    /// <summary>
    /// 清理其他记录
    /// </summary>
    public static void ResetGameData()
    {
        // Whole-run reset. It returns to the main scene, zeroes run progress and counters, empties
        // resource and lookup caches, releases every event affix, and resets manager and skill
        // statics. It then ends with CleanBuffers for the per-floor state.
        curSceneType = SceneType.eMain;
        levelInCounts = 0;
        dimensionCounts = 0;
        curLvlPoint = 0;
        BloodItem.Reset();
        totalKillCounts = 0;

        // Emptying L10nMap here makes the next Fetch call DataFactory.initPool again.
        userLevelMap.Clear();
        attrDataMap.Clear();
        skillDataMap.Clear();
        L10nMap.Clear();
        soundPool.Clear();
        bgmPool.Clear();
        prefabPool.Clear();
        texturePool.Clear();
        soundPoolUI.Clear();
        arenaTypeList.Clear();
        levelAutoWorkList.Clear();

        // Runs before CleanBuffers so that every affix in eventList releases its target, not only
        // the per-level ones CleanBuffers handles.
        ClearEventObjects();
        ResetMapEventConditionMap();
        GodAttribute.curGod = null;

        DMSystem.temperature = 0;
        GameOverUI.coinBonus = 0;

        CurseAffix.Reset();
        EtchAffix.Reset();
        WeakenAffix.Reset();

        GodAttribute.betrayalCounts = 0;
        GodAttribute.totalTattooes = 0;
        GodAttribute.satiCounts = 0;

        NpcManager.UninitPreMap();
        SpecialSceneManager.UninitPreMap();

        SubSceneManager.Reset();

        // Zeroes the combat delay counter, so IsCombatInState reports true for the new run.
        OnCombatDelayDisabled();

        //圣坛重置
        InteractivePool.curAltarCount = 0;

        //重置技能属性
        HeroLifeRestoreByRateSkill.killCount = 0;
        HeroLifeRestoreSkill.killCount = 0;

        EventManager.Stop();

        SubScene.generateCounts = 0;
        SubScene.clearCounts = 0;

        PropGiftSkill.Reset();

        fl_sp = 0.0f;
        cl_sp = 0;
        cl_breakrate = 0;
        cl_coin = 0;
        cl_skillcost = 0;
        cl_eliteSkill = 0;
        cl_type = 0;
        cl_momentum = 0.0f;
        equipPriceRate = 0.0f;
        cl_extra = 0;

        Hero.skillCostBuff = 0;
        PropAttribute.extraSoulCost = 0;

        // Kept last so that the eIsDisplayByEnter = true at the end of CleanBuffers overrides the
        // false set by ResetMapEventConditionMap above.
        CleanBuffers();
    }

    public static void Fetch()
    {
        // With isGLGame false, a saved GameStash XML string may override mode. An empty string is
        // not parsed, and a stashed mode of 0 leaves mode unchanged.
        if (!isGLGame)
        {
            GameStashInfo gameStash = null;

            string readText = PlayerPrefs.GetString("GameStash");

            if (readText.Length > 0)
            {
                gameStash = XmlWork.Convert2Obj<GameStashInfo>(readText);
            }

            if (gameStash != null
                && gameStash.gameMode != 0)
            {
                mode = gameStash.gameMode;
            }
        }

        // The tables are reloaded on every call. The event list is loaded before
        // ResetMapEventConditionMap, which then sets each condition flag to false.
        godMap = GodAttribute.GetGodMap();
        eventLevelList = EventAttribute.GetEventsList();

        ResetMapEventConditionMap();

        trapMap = TrapAttribute.GetTrapMap();
        auxiliaryMap = AuxiliaryAttribute.GetAuxiliaryMap();
        terrainMap = TerrainAttribute.GetTerrainMap();
        totemMap = TotemAttribute.GetTotemMap();

        // userProperty is built only once, so later calls keep the first userId it was loaded
        // for.
        if (userProperty == null)
            userProperty = UserPropertyAttribute.GetUserProperty(userId);

        // initPool runs only while L10nMap is empty, so a second Fetch without ResetGameData skips
        // it. The sound, effect, BGM and prop pools below are initialised on every call.
        if (L10nMap.Count <= 0)
            DataFactory.initPool();

        DataFactory.initSound();
        DataFactory.initSfx();
        DataFactory.initBGM();
        DataFactory.initProp();

        //初始化装备属性数据表
        EquipDatabase.InitEquipData();

        //初始化英雄属性数据表
        HeroDatabase.InitHeroData();

        //初始化怪物属性数据表
        MonsterDatabase.InitMonsterData();

        //初始化怪物初始属性数据表
        MonsterDatabase.InitMonsterInitData();
        MonsterDatabase.InitMonsterAffixData();
        MonsterDatabase.InitMonsterDistributionData();
    }
    
    /// <summary>
    /// Ignores eNull and eMax. Any other type is added or overwritten, so setting the same type
    /// twice keeps the last value.
    /// </summary>
    public static void mapEventConditionSet(QuestEventCondType type, bool value)
    {
        if (type == QuestEventCondType.eNull || type == QuestEventCondType.eMax)
            return;

        if (!mapEventCondition.ContainsKey(type))
        {
            mapEventCondition.Add(type, value);
        }
        else
        {
            mapEventCondition[type] = value;
        }
    }

    /// <summary>
    /// Rebuilds the dictionary if it is null, then writes false for each integer from 1 to 104 cast
    /// to QuestEventCondType. Entries for other values are left as they were, and any of those
    /// integers equal to eNull or eMax are skipped by mapEventConditionSet.
    /// </summary>
    public static void ResetMapEventConditionMap()
    {
        if (mapEventCondition == null)
        {
            mapEventCondition = new Dictionary<QuestEventCondType, bool>();
        }

        int start = 1;
        int end = 105;
        for (int i = start; i < end; i++)
        {
            mapEventConditionSet((QuestEventCondType)i, false);
        }
    }

    public static void ResetEventConditionAll()
    {
        foreach (EventAttribute attr in eventLevelList)
        {
            attr.isChecked = false;
        }
    }

    /// <summary>
    /// Linear scan that returns the first event of the given type, or null; later events of the
    /// same type are never returned.
    /// </summary>
    public static EventAttribute GetEventAttrByType(QuestEventType type)
    {
        foreach (EventAttribute attr in eventLevelList)
        {
            if (attr.type == type)
            {
                return attr;
            }
        }

        return null;
    }

    /// <summary>
    /// Adds the actor only if autoList exists, the actor passes the bool test and it is not already
    /// present, so each actor appears at most once.
    /// </summary>
    public static void AddAutoActor(Actor actor)
    {
        if (autoList == null || !actor || autoList.IndexOf(actor) != -1)
            return;

        autoList.Add(actor);
    }

    /// <summary>
    /// Remove takes out the first occurrence, which is the only one given AddAutoActor's duplicate
    /// check.
    /// </summary>
    public static void RemoveAutoActor(Actor actor)
    {
        if (autoList == null || !actor)
            return;

        autoList.Remove(actor);
    }

    /// <summary>
    /// Returns -1 for a missing actor or one that is not in the list.
    /// </summary>
    public static int GetAutoActorIndex(Actor actor)
    {
        if (autoList == null || !actor)
            return -1;

        return autoList.IndexOf(actor);
    }

    /// <summary>
    /// Collects heroes and monsters first, then puts every monster to sleep before any hero.
    /// Walking the copies lets OnSleep change autoList without upsetting the loop. Actors that are
    /// neither Hero nor MonsterBase stay awake, and this method itself removes nothing from
    /// autoList.
    /// </summary>
    public static void ClearAutoObjects()
    {
        List<Actor> arr_hero = new List<Actor>();
        List<Actor> arr_monster = new List<Actor>();
        for (int i = 0; i < autoList.Count; i++)
        {
            Actor obj = autoList[i];
            if (obj is Hero)
            {
                arr_hero.Add(obj);
            }
            else if (obj is MonsterBase)
            {
                arr_monster.Add(obj);
            }
        }

        for (int j = 0; j < arr_monster.Count; j++)
        {
            if (arr_monster[j] != null)
            {
                arr_monster[j].OnSleep();
            }
        }

        for (int k = 0; k < arr_hero.Count; k++)
        {
            if (arr_hero[k] != null)
            {
                arr_hero[k].OnSleep();
            }
        }
    }

    /// <summary>
    /// Removes every actor not flagged isExistForever, walking from the end so RemoveAt does not
    /// shift entries still to be visited. Entries that fail the bool test are kept.
    /// </summary>
    public static void ResetAffixSkillTargetInfo()
    {
        for (int i = autoList.Count - 1; i >= 0; i--)
        {
            Actor obj = autoList[i];
            if (obj && !obj.isExistForever)
            {
                autoList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Skips null and entries already present, so eventList holds each affix once.
    /// </summary>
    public static void AddEventObject(EventAffixBase affix)
    {
        if (eventList == null || affix == null)
            return;

        if (eventList.IndexOf(affix) == -1)
        {
            eventList.Add(affix);
        }
    }

    public static void RemoveEventObject(EventAffixBase affix)
    {
        if (eventList == null || affix == null)
            return;

        eventList.Remove(affix);
    }

    public static int GetEventObjectIndex(EventAffixBase affix)
    {
        if (eventList == null || affix == null)
            return -1;

        return eventList.IndexOf(affix);
    }

    /// <summary>
    /// Runs AutoWork on every non-null affix in list order, then sets each of the hero's skill
    /// release states to eIdle; Hero.getInstance() must return a hero at this point.
    /// </summary>
    public static void ResetEventsWorkState()
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            AffixSkillBase affix = eventList[i];
            if (affix == null)
                continue;

            affix.AutoWork();
        }

        for (int j = 0; j < Hero.getInstance().skillReleaseStateList.Count; j++)
        {
            Hero.getInstance().skillReleaseStateList[j] = SkillReleaseState.eIdle;
        }
    }

    /// <summary>
    /// Only affixes flagged isClearByLevel release their targets, whereas ClearEventObjects does
    /// this for all of them. Walking from the end keeps the loop valid if RemoveTarget takes the
    /// current entry out of eventList.
    /// </summary>
    public static void ResetAffixSkillPerLevelInfo()
    {
        for (int i = eventList.Count - 1; i >= 0; i--)
        {
            AffixSkillBase affix = eventList[i];
            if (affix != null && affix.isClearByLevel)
            {
                affix.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// Releases the target of every non-null affix, last to first, whatever its isClearByLevel
    /// flag.
    /// </summary>
    public static void ClearEventObjects()
    {
        for (int i = eventList.Count - 1; i >= 0; i--)
        {
            AffixSkillBase affix = eventList[i];
            if (affix != null)
            {
                affix.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// When isSuspend is true, the owner's affixes are suspended; when false, they are resumed.
    /// </summary>
    public static void SuspendEvent(Actor owner, bool isSuspend)
    {
        // Matches affixes to owner by reference; affixes of other actors are untouched.
        for (int i = eventList.Count - 1; i >= 0; i--)
        {
            AffixSkillBase affix = eventList[i];
            
            if (affix != null 
                && (affix.owner == owner))
            {
                if (isSuspend)
                {
                    affix.Suspend();
                }
                else
                {
                    affix.Resume();
                }
            }
        }
    }

    /// <summary>
    /// Returns a new list of every affix at or below the given level. For example, level 3 gives
    /// affixes of levels 1, 2 and 3 but not 4. Null entries are skipped.
    /// </summary>
    public static ArrayList GetMonsterAffixByLevel(int level)
    {
        ArrayList list = new ArrayList();

        foreach (MonsterAffixAttribute attr in monsterAffixList)
        {
            if (attr != null && attr.level <= level)
            {
                list.Add(attr);
            }
        }

        return list;
    }

    /// <summary>
    /// Ignores curLvl and returns the current board column count, which UpdateGlobalToStack may
    /// change on a scene switch.
    /// </summary>
    public static int GetMaxMonsterCounts(int curLvl)
    {
        return GameMacro.MaxGridColNumber;
    }

    /// <summary>
    /// Ignores curLvl and returns 0.
    /// </summary>
    public static int GetOtherLevelMaxMonsterCounts(int curLvl)
    {
        return 0;
    }

    /// <summary>
    /// Adds each offset row of GameMacro.dArrayByHero to the hero's truncated cell and keeps only
    /// results inside the board: x from 0 to MaxGridRowNumber - 1 and y from 0 to MaxGridColNumber
    /// - 1. For a hero at (0, 0), an offset of (-1, 0) is dropped while (1, 0) gives (1, 0).
    /// </summary>
    public static List<Vector2> GetUsableGridByHero(Vector2 hero)
    {
        List<Vector2> list = new List<Vector2>();

        int x = (int)hero.x;
        int y = (int)hero.y;

        for (int i = 0; i < GameMacro.dArrayByHero.GetLength(0); ++i)
        {
            int _x = x + GameMacro.dArrayByHero[i, 0];
            int _y = y + GameMacro.dArrayByHero[i, 1];

            if (_x < 0 || _x >= GameMacro.MaxGridRowNumber || _y < 0 || _y >= GameMacro.MaxGridColNumber)
                continue;

            list.Add(new Vector2(_x, _y));
        }

        return list;
    }

    /// <summary>
    /// Same clipping as GetUsableGridByHero, using the offsets from
    /// GameMacro.dArrayByMonsterInMagic.
    /// </summary>
    public static List<Vector2> GetUsableGridByMonsterInMagic(Vector2 monster)
    {
        List<Vector2> list = new List<Vector2>();

        int x = (int)monster.x;
        int y = (int)monster.y;

        for (int i = 0; i < GameMacro.dArrayByMonsterInMagic.GetLength(0); ++i)
        {
            int _x = x + GameMacro.dArrayByMonsterInMagic[i, 0];
            int _y = y + GameMacro.dArrayByMonsterInMagic[i, 1];

            if (_x < 0 || _x >= GameMacro.MaxGridRowNumber || _y < 0 || _y >= GameMacro.MaxGridColNumber)
                continue;

            list.Add(new Vector2(_x, _y));
        }

        return list;
    }

    /// <summary>
    /// Manhattan distance between truncated cells: (1.7, 2) and (4, 0) give |1 - 4| + |2 - 0| = 5.
    /// </summary>
    public static int GetGridDistanceUseNormal(Vector2 hero, Vector2 monster)
    {
        int x1, x2, y1, y2;

        int d = 0;
        x1 = (int)hero.x;
        x2 = (int)monster.x;
        y1 = (int)hero.y;
        y2 = (int)monster.y;

        d = Mathf.Abs(x1 - x2) + Mathf.Abs(y1 - y2);

        return d;
    }

    /// <summary>
    /// Multiplies days by 24 * 60 * 60 * 1000 * 10000 in float arithmetic and truncates to long, so
    /// the result carries float precision; half a day gives about 4.32e11.
    /// </summary>
    public static long standardDateToMilSeconds(float days)
    {
        return (long)(days * 24 * 60 * 60 * 1000 * 10000);
    }

    /// <summary>
    /// Allocates a fresh all-false array sized to the current board and replaces the reference; a
    /// SceneStack that stored the old array keeps it.
    /// </summary>
    public static void ResetGridStateMap()
    {
        gridStateMap = new bool[GameMacro.MaxGridRowNumber, GameMacro.MaxGridColNumber];
    }

    /// <summary>
    /// Writes only over a false cell, so a true cell stays true; calling with state false on a true
    /// cell changes nothing.
    /// </summary>
    public static void UpdateGridStateAtPosition(Vector2 position, bool state = true)
    {
        if (gridStateMap[(int)position.x, (int)position.y] == false)
        {
            gridStateMap[(int)position.x, (int)position.y] = state;
        }
    }

    /// <summary>
    /// Counts true cells across the whole array, so gridStateMap must exist.
    /// </summary>
    public static int GetUsedGridCounts()
    {
        int counts = 0;
        foreach (bool state in gridStateMap)
        {
            if (state == true)
            {
                counts += 1;
            }
        }
        return counts;
    }

    /// <summary>
    /// Unlike ResetGridStateMap, this clears the existing array in place, so a SceneStack sharing
    /// it through skullInfo is cleared as well. The loops use the current board dimensions, so the
    /// array must be at least that large.
    /// </summary>
    public static void ResetSkullFlags()
    {
        if (gridStateMap == null)
            return;

        for (int i = 0; i < GameMacro.MaxGridRowNumber; i++)
        {
            for (int j = 0; j < GameMacro.MaxGridColNumber; j++)
            {
                gridStateMap[i, j] = false;
            }
        }
    }

    /// <summary>
    /// Stores the new info under its type, replacing any earlier entry and its stack.
    /// </summary>
    public static SceneInfo CreateSceneInfo(SceneType type, GameObject sceneObject = null)
    {
        SceneInfo info = new SceneInfo();
        info.stack = new SceneStack();

        info.scene = sceneObject;
        info.type = type;

        sceneInfoMap[type] = info;

        return info;
    }

    /// <summary>
    /// Creates an entry with no scene object the first time a type is asked for.
    /// </summary>
    public static SceneInfo GetSceneInfo(SceneType t)
    {
        return HasSceneInfo(t) ? sceneInfoMap[t] : CreateSceneInfo(t);
    }

    public static bool HasSceneInfo(SceneType t)
    {
        return sceneInfoMap.ContainsKey(t);
    }

    /// <summary>
    /// The order of steps matters. First the current globals are parked in the current scene's
    /// stack and its object is recorded from preScene. Next the visible monsters' info is toggled
    /// while visiableMonsterList still names the old scene. Then the target stack is loaded,
    /// preScene and curSceneType move to the target, and the hero is re-added because autoList now
    /// belongs to the target scene.
    /// </summary>
    public static void ShiftSceneProcedure(SceneType type)
    {
        SkillUI.JudgeSkillUIButtonEnabled();

        // GetSceneInfo creates the entry on first use, so a scene visited for the first time
        // starts from a new SceneStack.
        SceneInfo cur = GetSceneInfo(curSceneType);
        UpdateStackToGlobal(cur.stack);
        cur.scene = preScene;

        for (int i = visiableMonsterList.Count - 1; i >= 0; i--)
        {
            Monster monster = (Monster)visiableMonsterList[i];
            if (monster != null && monster.isVisiable())
            {
                monster.ShowOrHideMonsterInfo();
            }
        }

        SceneInfo next = GetSceneInfo(type);
        UpdateGlobalToStack(next.stack);
        preScene = next.scene;

        curSceneType = type;
        SkillUI.SetAnchorPosition();

        MaskControl.instance.Flush();
        // AddAutoActor skips the hero if the target scene's list already holds it.
        AddAutoActor(Hero.getInstance());
    }

    /// <summary>
    /// Copies the active statics into the given stack. Lists and arrays are stored by reference, so
    /// the stack and the statics share the same objects until the next switch. The counters and
    /// flags hold whatever values were current. This also sets MonsterBase.isAllAttacksDone and
    /// Hero.isActionsAllOk to true.
    /// </summary>
    protected static void UpdateStackToGlobal(SceneStack stack)
    {
        stack.monsterList = monsterList;
        stack.gridList = gridList;
        stack.visiableMonsterList = visiableMonsterList;
        stack.unblockGridList = unblockGridList;
        stack.usableGridList = usableGridList;
        stack.puppetList = puppetList;
        stack.remoteMonsterList = remoteMonsterList;
        stack.monsterAppearList = monsterAppearList;
        stack.arenaMonsterList = arenaMonsterList;
        stack.levelAutoWorkList = levelAutoWorkList;
        stack.openedGridList = openedGridList;
        stack.skullInfo = gridStateMap;
        stack.autoList = autoList;
        stack.eventList = eventList;
        
        stack.gridUsedList = GridBase.gridUsedMap;
        stack.gridEdgeUsedList = GridBase.gridEdgeUsedMap;
        stack.remoteMonsterGridList = GridWork.remoteMonsterGridList;
        stack.trapClearGridList = GridWork.trapClearGridList;
        stack.remoteMonsterListBase = MonsterBase.remoteAttackerList;
        stack.curMonsterCount = MonsterBase.pendingAttackCount;
        MonsterBase.isAllAttacksDone = true;
        Hero.isActionsAllOk = true;
        stack.gridRows = GameMacro.MaxGridRowNumber;
        stack.gridCols = GameMacro.MaxGridColNumber;

        stack.topList = WallFactory.topList;
        stack.bottomList = WallFactory.bottomList;
        stack.leftList = WallFactory.leftList;
        stack.rightList = WallFactory.rightList;
        stack.leftTop = WallFactory.leftTop;
        stack.leftBottom = WallFactory.leftBottom;
        stack.rightTop = WallFactory.rightTop;
        stack.rightBottom = WallFactory.rightBottom;

        stack.doneTexture = MaskControl.instance.doneTexture;
        stack.maskMatrix = MaskControl.instance.maskMatrix;

        stack.armorAllMonsterRefCount = ArmorAllMonsterAffix.refCount;
        stack.atkAuraRefCount = AtkAuraAffix.refCount;
        stack.exitGuardRefCount = ExitGuardAffix.refCount;
        stack.guardAllMonsterRefCount = GuardAllMonsterAffix.refCount;
        stack.hitRateDecRefCount = HitRateDecAffix.refCount;
        stack.hpRestoreLockRefCount = HpRestoreLockAffix.refCount;
        stack.hurtAuraRefCount = HurtAuraAffix.refCount;
        stack.lifeAuraRefCount = LifeAuraAffix.refCount;
        stack.magicBottleLockRefCount = MagicBottleLockAffix.refCount;
        stack.mbRestoreLockRefCount = MbRestoreLockAffix.refCount;
        stack.mgAuraRefCount = MgAuraAffix.refCount;
        stack.mgSunderRefCount = MgSunderAffix.refCount;
        stack.isLockAllGrids = AllGridBlockAffix.isEnable;
        stack.mpRestoreLockRefCount = MpRestoreLockAffix.refCount;
        stack.resistAuraRefCount = ResistAuraAffix.refCount;
        stack.skillLockRefCount = SkillLockAffix.refCount;

        stack.curSpecialScene = SpecialSceneManager.curSpecialScene;
    }

    /// <summary>
    /// Makes the stack's contents current. Scene lists, wall lists, the remote attacker list and
    /// counters are assigned whatever the stack holds. Grid maps, GridWork lists and mask data are
    /// replaced only when the stack holds a non-null value; otherwise the current ones stay. The
    /// board dimensions are restored too, which changes what the grid helpers above clip to.
    /// </summary>
    protected static void UpdateGlobalToStack(SceneStack stack)
    {
        monsterList = stack.monsterList;
        gridList = stack.gridList;
        visiableMonsterList = stack.visiableMonsterList;
        unblockGridList = stack.unblockGridList;
        usableGridList = stack.usableGridList;
        puppetList = stack.puppetList;
        remoteMonsterList = stack.remoteMonsterList;
        monsterAppearList = stack.monsterAppearList;
        arenaMonsterList = stack.arenaMonsterList;
        levelAutoWorkList = stack.levelAutoWorkList;
        openedGridList = stack.openedGridList;
        gridStateMap = stack.skullInfo;
        autoList = stack.autoList;
        eventList = stack.eventList;
        
        if (stack.gridUsedList != null)
            GridBase.gridUsedMap = stack.gridUsedList;

        if (stack.gridEdgeUsedList != null)
            GridBase.gridEdgeUsedMap = stack.gridEdgeUsedList;

        if (stack.remoteMonsterGridList != null)
            GridWork.remoteMonsterGridList = stack.remoteMonsterGridList;

        if (stack.trapClearGridList != null)
            GridWork.trapClearGridList = stack.trapClearGridList;

        MonsterBase.remoteAttackerList = stack.remoteMonsterListBase;
        MonsterBase.pendingAttackCount = stack.curMonsterCount;
        MonsterBase.isAllAttacksDone = true;
        Hero.isActionsAllOk = true;
        GameMacro.MaxGridRowNumber = stack.gridRows;
        GameMacro.MaxGridColNumber = stack.gridCols;
        WallFactory.topList = stack.topList;
        WallFactory.bottomList = stack.bottomList;
        WallFactory.leftList = stack.leftList;
        WallFactory.rightList = stack.rightList;
        WallFactory.leftTop = stack.leftTop;
        WallFactory.leftBottom = stack.leftBottom;
        WallFactory.rightTop = stack.rightTop;
        WallFactory.rightBottom = stack.rightBottom;

        if (stack.doneTexture != null)
            MaskControl.instance.doneTexture = stack.doneTexture;

        if (stack.maskMatrix != null)
            MaskControl.instance.maskMatrix = stack.maskMatrix;

        ArmorAllMonsterAffix.refCount = stack.armorAllMonsterRefCount;
        AtkAuraAffix.refCount = stack.atkAuraRefCount;
        // Some affixes are restored through Flush with the saved count and others by assigning
        // refCount directly. AllGridBlockAffix gets back its saved isEnable but a refCount of 0.
        ExitGuardAffix.Flush(stack.exitGuardRefCount);
        GuardAllMonsterAffix.refCount = stack.guardAllMonsterRefCount;
        HitRateDecAffix.Flush(stack.hitRateDecRefCount);
        HpRestoreLockAffix.Flush(stack.hpRestoreLockRefCount);
        HurtAuraAffix.refCount = stack.hurtAuraRefCount;
        LifeAuraAffix.refCount = stack.lifeAuraRefCount;
        MagicBottleLockAffix.Flush(stack.magicBottleLockRefCount);
        MbRestoreLockAffix.Flush(stack.mbRestoreLockRefCount);
        MgAuraAffix.refCount = stack.mgAuraRefCount;
        MgSunderAffix.refCount = stack.mgSunderRefCount;
        MpRestoreLockAffix.Flush(stack.mpRestoreLockRefCount);
        ResistAuraAffix.refCount = stack.resistAuraRefCount;
        SkillLockAffix.Flush(stack.skillLockRefCount);
        AllGridBlockAffix.isEnable = stack.isLockAllGrids;
        AllGridBlockAffix.refCount = 0;

        SpecialSceneManager.curSpecialScene = stack.curSpecialScene;
    }

    /// <summary>
    /// Reads the "battleLayer21" field of the current scene script through GetCurrentTarget and
    /// returns its DirectionalSkillLayer component.
    /// </summary>
    public static DirectionalSkillLayer GetCurrentSkillLayerScript()
    {
        GameObject battleLayer21 = GetCurrentTarget("battleLayer21");
        return battleLayer21.GetComponent<DirectionalSkillLayer>();
    }

    /// <summary>
    /// Consults the skill layer only while the combat delay counter is above zero; otherwise it
    /// returns false.
    /// </summary>
    public static bool IsSkillLayerActiving()
    {
        if (GetCombatDelayCounts() > 0)
        {
            DirectionalSkillLayer script = GetCurrentSkillLayerScript();
            if (script == null)
                return false;

            return script.IsSkillLayerActiving();
        }

        return false;
    }

    /// <summary>
    /// Clears the selected prop or the selected skill, depending on the layer's current type; any
    /// other type does nothing.
    /// </summary>
    public static void CancelSelectedState()
    {
        DirectionalSkillLayer script = GetCurrentSkillLayerScript();
        if (script != null)
        {
            if (script.GetCurrentType() == DirectionLayerSkillType.eProp)
            {
                PropUI.ClearSelectProp();
            }
            else if (script.GetCurrentType() == DirectionLayerSkillType.eSkill)
            {
                SkillUI.CancelSelectedSkill();
            }
        }
    }

    /// <summary>
    /// 拿取当前场景中指定名称的物体
    /// 返回值可能为空
    /// </summary>
    /// <returns>The current target index.</returns>
    /// <param name="name">Name.</param>
    public static GameObject GetCurrentTarget(string name)
    {
        // Picks the scene singleton that matches curSceneType, then looks up a field of the given
        // name by reflection. A missing field, or one whose value is not a Transform, gives null;
        // otherwise the Transform's GameObject is returned.
        FieldInfo fieldInfo = null;
        MonoBehaviour script = null;

        switch (curSceneType)
        {
            case SceneType.eMain:
                {
                    script = Singleton2Mono<DiabloScene>.GetInstance();
                }
                break;
            case SceneType.eSubCommon:
                {
                    script = Singleton2Mono<SubScene>.GetInstance();
                }
                break;
            case SceneType.eSubCarnival:
                {
                    script = Singleton2Mono<CarnivalScene>.GetInstance();
                }
                break;
            case SceneType.eSubArena:
                {
                    script = Singleton2Mono<ArenaScene>.GetInstance();
                }
                break;
            case SceneType.eTutorial:
                {
                    script = Singleton2Mono<TutorialScene>.GetInstance();
                }
                break;
        }

        // These binding flags include only public fields, static or instance; non-public fields
        // are not found.
        fieldInfo = script.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        if (fieldInfo == null)
            return null;

        Transform tf = fieldInfo.GetValue(script) as Transform;
        if (tf == null)
            return null;

        return tf.gameObject;
    }

    /// <summary>
    /// 获取当前怪物中的英雄怪总计
    /// </summary>
    /// <returns>The elite count.</returns>
    public static int CountVisiableEliteMonster()
    {
        // Counts elites in monsterList, the floor's full list rather than visiableMonsterList,
        // without checking whether they are dead.
        int counts = 0;

        foreach (Monster monster in monsterList)
        {
            if (monster.monsterLvlType == MonsterLevelType.eElite)
            {
                counts += 1;
            }
        }

        return counts;
    }

    /// <summary>
    /// Each path helper prepends a fixed folder to fileName; GetPrefabPath("Bag") gives
    /// "UI/root_prefab/Bag".
    /// </summary>
    public static string GetResPath(string fileName)
    {
        return "UI/" + fileName;
    }

    public static string GetPrefabPath(string fileName)
    {
        return "UI/root_prefab/" + fileName;
    }

    public static string GetBattlePath(string fileName)
    {
        return "Battle/" + fileName;
    }

    public static string GetParticlePath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Animations/Particle/");
        sb.Append(fileName);
        return sb.ToString();
    }

    public static string GetPropFxPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Animations/Sprite_Sheet/");
        sb.Append(fileName);
        return sb.ToString();
    }

    /// <summary>
    /// Monster effects share the particle folder, so GetMonsterFxPath("x") equals
    /// GetParticlePath("x").
    /// </summary>
    public static string GetMonsterFxPath(string fileName)
    {
        return GetParticlePath(fileName);
    }

    public static string GetFontPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Fonts/");
        sb.Append(fileName);
        return sb.ToString();
    }

    public static string GetSoundPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Sound/Source/soundfx/");
        sb.Append(fileName);
        return sb.ToString();
    }

    public static string GetBGMPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Sound/Source/bg/");
        sb.Append(fileName);
        return sb.ToString();
    }

    public static string GetPropPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Sound/Source/props/");
        sb.Append(fileName);
        return sb.ToString();
    }

    /// <summary>
    /// Pads the level to at least three digits: 7 gives "Maps/map_007_collection" and 1234 gives
    /// "Maps/map_1234_collection".
    /// </summary>
    public static string GetMapRootPath(int level)
    {
        return "Maps/map_" + string.Format("{0:D3}", level) + "_collection";
    }

    /// <summary>
    /// Builds a path in the monster sound folder.
    /// </summary>
    public static string GetMonsterPath(string fileName)
    {
        StringBuilder sb = new StringBuilder("Sound/Source/monster/");
        sb.Append(fileName);
        return sb.ToString();
    }

    /// <summary>
    /// Returns the owner of the first HpRestoreLockAffix in eventList whose owner is not petrified.
    /// The as cast gives null when that owner is not a Monster, and no later affix is tried in that
    /// case.
    /// </summary>
    public static Monster GetHpRestoreLockHolder()
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            HpRestoreLockAffix script = eventList[i] as HpRestoreLockAffix;
            if (script != null)
            {
                //怪物已经被石化后就不能继续方程式
                if (script.owner.HasDebuffState(ActorDebuffState.ePetrochemical))
                    continue;

                return script.owner as Monster;
            }
        }

        return null;
    }

    /// <summary>
    /// Like GetHpRestoreLockHolder, except that an affix owned by exclude is also passed over, so a
    /// monster can look for a holder other than itself.
    /// </summary>
    public static Monster GetMpRestoreLockHolder(MonsterBase exclude)
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            MpRestoreLockAffix script = eventList[i] as MpRestoreLockAffix;
            if (script != null)
            {
                if (exclude == script.owner)
                    continue;

                //怪物已经被石化后就不能继续方程式
                if (script.owner.HasDebuffState(ActorDebuffState.ePetrochemical))
                    continue;

                return script.owner as Monster;
            }
        }

        return null;
    }

    /// <summary>
    /// Same search for MbRestoreLockAffix, skipping exclude and petrified owners.
    /// </summary>
    public static Monster GetMbRestoreLockHolder(MonsterBase exclude)
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            MbRestoreLockAffix script = eventList[i] as MbRestoreLockAffix;
            if (script != null)
            {
                if (exclude == script.owner)
                    continue;

                //怪物已经被石化后就不能继续方程式
                if (script.owner.HasDebuffState(ActorDebuffState.ePetrochemical))
                    continue;

                return script.owner as Monster;
            }
        }

        return null;
    }

    /// <summary>
    /// eReach and eNone always pass, while eUnGetable and unlisted values fail. The kill-all
    /// variants need isSweepKillMonster, and each adds its own check: no relive, no prop use, or a
    /// boss floor with isExist3star set.
    /// </summary>
    public static bool TestConditionIsTrue(SceneStarCondition condition)
    {
        switch (condition)
        {
            case SceneStarCondition.eUnGetable:
                {
                    return false;
                }
            case SceneStarCondition.eReach:
                {
                    return true;
                }
            case SceneStarCondition.eKillAllMonsterBefore:
                {
                    return isSweepKillMonster;
                }
            case SceneStarCondition.eDoNotUseRelive:
                {
                    Hero hero = Hero.getInstance();
                    return (!hero.hasRelive());
                }
            case SceneStarCondition.eKillAllMonsterAndDoNotUseProp:
                {
                    return (isSweepKillMonster && !isPropUsed);
                }
            case SceneStarCondition.eKillAllMonsterAndDoNotUseRelive:
                {
                    Hero hero = Hero.getInstance();
                    return (isSweepKillMonster && !hero.hasRelive());
                }
            case SceneStarCondition.eKillCurrentBoss:
                {
                    return (isBossFloor && isExist3star && isSweepKillMonster);
                }
            case SceneStarCondition.eNone:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// Runs the hero's AutoWork first, then saves hero and progress data, stores the user data and
    /// writes the database, in that order.
    /// </summary>
    public static void ApplyAction()
    {
        Hero.getInstance().AutoWork();

        UpdateCurLvlPoint();

        //角色信息存储
        UserDatabase.StoreUserData();

        //保存
        DbManagerEx.GetInstance().Save();
    }

    /// <summary>
    /// Saves nothing in the tutorial. Otherwise it saves the hero data and user property. A living
    /// hero is stashed; for a dead one the stash is reset, "GamePause" is set to 0, and
    /// UserPlayInfoAttribute.UpdateCurrentLvl is called with 0 for userId. curLvlPoint itself is
    /// not changed here.
    /// </summary>
    public static void UpdateCurLvlPoint()
    {
        if (curSceneType == SceneType.eTutorial)
            return;

        HeroDatabase.SaveHeroData(Hero.getInstance());

        //开始存储信息
        userProperty.SaveData(null, null);

        if (Hero.getInstance().state != ActorState.eDied)
        {
            Hero.getInstance().StashSave();
        }
        else
        {
            Hero.StashReset();

            PlayerPrefs.SetInt("GamePause", 0);

            UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, 0);
        }
    }

    /// <summary>
    /// Parses a comma-separated list of PropType names and skips empty pieces, so "A,,B" yields two
    /// entries. Enum.Parse throws on a name that is not a PropType member.
    /// </summary>
    public static List<PropType> GetOriginPropTypes()
    {
        List<PropType> list = new List<PropType>();

        string record = PlayerPrefs.GetString("OriginPropTypes");
        if (!string.IsNullOrEmpty(record))
        {
            string[] strArr = record.Split(',');
            foreach (string str in strArr)
            {
                if (string.IsNullOrEmpty(str))
                    continue;

                PropType type = (PropType)System.Enum.Parse(typeof(PropType), str);
                list.Add(type);
            }
        }

        return list;
    }

    /// <summary>
    /// A missing or empty record gives eUnkonw; otherwise the name stored by SetCurrentMainGodType
    /// is parsed back.
    /// </summary>
    public static GodType GetOriginGodType()
    {
        string record = PlayerPrefs.GetString("OriginGodType");
        if (string.IsNullOrEmpty(record))
            return GodType.eUnkonw;

        return (GodType)System.Enum.Parse(typeof(GodType), record);
    }

    public static void SetCurrentMainGodType(GodType type)
    {
        PlayerPrefs.SetString("OriginGodType", type.ToString());    
    }

    /// <summary>
    /// Returns the first visible monster of boss rank, or null.
    /// </summary>
    public static Monster GetBossMonster()
    {
        foreach (Monster monster in visiableMonsterList)
        {
            if (monster.monsterLvlType == MonsterLevelType.eBoss)
            {
                return monster;
            }
        }

        return null;
    }

    /// <summary>
    /// True only in normal mode, in the main scene, and when the combat delay counter is exactly
    /// 19.
    /// </summary>
    public static bool IsThisMainSceneShowPressGuide()
    {
        return (mode == GameMode.eNormal
            && curSceneType == SceneType.eMain
            && GetCombatDelayCounts() == 19);
    }

    /// <summary>
    /// With the default false it returns the cached volume; true reads the saved value, which
    /// defaults to 1 when none is stored.
    /// </summary>
    public static float GetMusic(bool isMusic = false)
    {
        if (isMusic == false)
            return musicVolumn;

        return PlayerPrefs.GetFloat("MusicVolume", 1);
    }

    /// <summary>
    /// Saves and caches in one step, keeping GetMusic() and GetMusic(true) in agreement.
    /// </summary>
    public static void SetMusic(float value)
    {
        PlayerPrefs.SetFloat("MusicVolume", value);
        musicVolumn = value;
    }

    /// <summary>
    /// Same as GetMusic: true reads the saved value, and false returns the cached one.
    /// </summary>
    public static float GetSoundEffect(bool isUseSave = false)
    {
        if (isUseSave == true)
            return PlayerPrefs.GetFloat("SoundEffectVolume", 1);
        
        return soundEffectVolumn;
    }

    public static void SetSoundEffect(float value)
    {
        PlayerPrefs.SetFloat("SoundEffectVolume", value);
        soundEffectVolumn = value;
    }

    /// <summary>
    /// Adds one bonus of bonusType when that shop is not in NpcManager.generatedShopList and
    /// CommonUtils.RollChance(probabilityFactor) passes. The matching shop panel's init flag is
    /// cleared at the same time.
    /// </summary>
    protected static void UpdateBonusList(ShopType shopType, BonusType bonusType,
        ref List<BonusAttribute> list,
        float probabilityFactor = 0.5f)
    {
        if (NpcManager.generatedShopList.IndexOf(shopType) == -1
            && CommonUtils.RollChance(probabilityFactor))
        {
            switch (shopType)
            {
                case ShopType.eEquipShop:
                    {
                        //刷新装备店
                        BackpackEquipShopPanel.isInitialed = false;
                    }
                    break;
                case ShopType.ePropShop:
                    {
                        //刷新道具店
                        BackpackPropShopPanel.isInited = false;
                    }
                    break;
                case ShopType.eSkillShop:
                    {
                        //刷新技能店
                        BackpackSkillShopPanel.isInited = false;
                    }
                    break;
            }

            BonusAttribute attr = new BonusAttribute();
            attr.type = bonusType;
            list.Add(attr);
        }
    }

    /// <summary>
    /// Always returns three bonuses. Shop bonuses come first. If there are fewer than three, a rune
    /// stone is rolled at 0.05 and the rest are drawn without repeats from HP, MP and coin.
    /// Example: only the prop shop rolls and the rune stone misses, so two of the three are drawn;
    /// with MaxHp 47, MaxMp 30 and curLvlPoint 5, their values would be 10, 8 and 15.
    /// </summary>
    public static List<BonusAttribute> GetBonusAttrList()
    {
        int maxCounts = 3;
        List<BonusAttribute> list = new List<BonusAttribute>();

        //被动
        if (SkillUI.instance != null)
        {
            // The skill shop bonus is considered only while a SkillUI instance exists.
            UpdateBonusList(ShopType.eSkillShop, BonusType.eSkillShop, ref list);
        }

        UpdateBonusList(ShopType.ePropShop, BonusType.ePropShop, ref list);
        UpdateBonusList(ShopType.eEquipShop, BonusType.eEquipShop, ref list);

        if (list.Count == maxCounts)
        {
            return list;
        }

        int counts = maxCounts - list.Count;

        if (CommonUtils.RollChance(0.05f))
        {
            BonusAttribute attr = new BonusAttribute();
            attr.type = BonusType.eRuneStone;
            attr.val = 1;
            list.Add(attr);

            counts -= 1;

            if (counts == 0)
            {
                return list;
            }
        }

        List<BonusAttribute> arr = new List<BonusAttribute>();
        BonusAttribute hpAttr = new BonusAttribute();
        hpAttr.type = BonusType.eHp;
        hpAttr.val = Mathf.CeilToInt(Hero.getInstance().MaxHp * 0.2f);
        arr.Add(hpAttr);
        BonusAttribute mpAttr = new BonusAttribute();
        mpAttr.type = BonusType.eMp;
        mpAttr.val = Mathf.CeilToInt(Hero.getInstance().MaxMp * 0.25f);
        arr.Add(mpAttr);
        BonusAttribute coinAttr = new BonusAttribute();
        coinAttr.type = BonusType.eCoin;
        coinAttr.val = 10 + GameData.curLvlPoint;
        arr.Add(coinAttr);

        // Each pick is removed from arr, so no type repeats; counts is at most three, which
        // matches arr's size.
        for (int i = 0; i < counts; i++)
        {
            int sel = UnityEngine.Random.Range(0, arr.Count);

            BonusAttribute attr = arr[sel];
            list.Add(attr);

            arr.Remove(attr);
        }

        return list;
    }

    /// <summary>
    /// Counts visible monsters that are alive and petrified.
    /// </summary>
    public static int GetTotalPetrochemicalMonsterCounts()
    {
        int counts = 0;

        foreach (Monster monster in visiableMonsterList)
        {
            if (monster.state != ActorState.eDied
                && monster.HasDebuffState(ActorDebuffState.ePetrochemical))
            {
                counts += 1;
            }
        }

        return counts;
    }

    /// <summary>
    /// The flag is the presence of a non-empty "cartoon_showed" string; setting it to false deletes
    /// the key rather than storing false.
    /// </summary>
    public static bool isSkipCartoon
    {
        get
        {
            string log = PlayerPrefs.GetString("cartoon_showed", null);
            return !string.IsNullOrEmpty(log);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetString("cartoon_showed", "true");
            }
            else
            {
                PlayerPrefs.DeleteKey("cartoon_showed");
            }
        }
    }

    /// <summary>
    /// Stored the same way as isSkipCartoon, under "tutorial_force_showed".
    /// </summary>
    public static bool isSkipTutorialForce
    {
        get
        {
            string log = PlayerPrefs.GetString("tutorial_force_showed", null);
            return !string.IsNullOrEmpty(log);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetString("tutorial_force_showed", "true");
            }
            else
            {
                PlayerPrefs.DeleteKey("tutorial_force_showed");
            }
        }
    }

    /// <summary>
    /// Visible monsters that are not petrified. State is not checked, so dead monsters still in the
    /// list are included.
    /// </summary>
    public static List<Monster> GetCanUseListenMonster()
    {
        List<Monster> arr = new List<Monster>();

        foreach (Monster monster in visiableMonsterList)
        {
            if (!monster.HasDebuffState(ActorDebuffState.ePetrochemical))
            {
                arr.Add(monster);
            }
        }

        return arr;
    }

    /// <summary>
    /// The setter only raises the stored record: with 12 saved, setting 10 keeps 12 and setting 15
    /// stores 15.
    /// </summary>
    public static int curMaxLvlPoint
    {
        get
        {
            return PlayerPrefs.GetInt("MaxPastLevel", 0);
        }
        set
        {
            if (curMaxLvlPoint < value)
            {
                PlayerPrefs.SetInt("MaxPastLevel", value);
            }
        }
    }

    /// <summary>
    /// Applies equipPriceRate as a discount, rounds down and keeps at least 1. For example, 120 at
    /// rate 0.25 gives 90, while 1 at rate 0.5 gives floor(0.5) = 0, which is clamped to 1.
    /// </summary>
    public static int EquipCostConvert(int orgVal)
    {
        Debug.Log("equip init price => " + orgVal);

        orgVal = Mathf.FloorToInt(orgVal * (1 - equipPriceRate));
        CommonUtils.ClampMin(ref orgVal, 1);

        if (orgVal == 1)
        {
            Debug.Log("equip off price => " + orgVal);
        }

        return orgVal;
    }

    //本关怪物总数（生成后记下，动态补充的怪物也计入）
    public static int mCurLevelMonsterNums = 0;
    //钥匙数
    public static int keyCount = 0;
    //死灵法师出现的层数，0为未设置
    public static int necromancerFloor = 0;
    //下一次日记雨出现的层数
    public static int rainedTimes = 0;
    public static int curFlagMonsterCnt = 0;
    public static int redLumpDrop = 0;
    //每次击杀额外的经验
    public static int extraKillExp = 0;
    public static float rsDropEffectPercent = 0f;
    public static bool isNightBattle = false;
    public static bool isFromArena = false;
    public static bool isHasInitCarnivalScene = false;
    public static bool isInFlipGame = false;
    public static bool simulation = false;
    public static bool isCustomMap = false;
    public static bool isForceStop = false;
    public static bool isNeedReload = false;
    public static bool isSamsungAppsStore = false;
    public static bool isSceneReset = false;
    public static bool isChangeScene = false;
    public static Vector2 entryPos;
    public static Vector2 exitPos;
    public static Vector2 totemMatrixPos;
    public static SceneEnterType sceneEnterType = SceneEnterType.eSceneEnterNormal;
    public static GameObject arWorkbench = null;
    public static GameObject stairUpFx = null;
    public static GameObject persistentRoot = null;
    //护盾列表
    public static ArrayList shieldList = new ArrayList();

    /// <summary>
    /// Loaded from TempleAttribute the first time templeMap is read and kept afterwards; no reset
    /// here clears it.
    /// </summary>
    private static Hashtable _templeMap = null;
    /// <summary>
    /// -1 means a side scene may open; any other value is the floor on which one was opened.
    /// </summary>
    private static int subSceneOpenedLvl = -1;

    public static Hashtable templeMap
    {
        get
        {
            if (_templeMap == null)
                _templeMap = TempleAttribute.GetTempleMap();

            return _templeMap;
        }
    }

    /// <summary>
    /// One side scene gate can be opened per floor: clearing the flag holds until the next floor.
    /// </summary>
    public static bool canOpenSubScene
    {
        get
        {
            return subSceneOpenedLvl != curLvlPoint;
        }
        set
        {
            // At floor 4, setting false stores 4, so the getter stays false until curLvlPoint
            // differs from 4; setting true restores -1.
            subSceneOpenedLvl = value ? -1 : curLvlPoint;
        }
    }


    public static bool isTutorial
    {
        get
        {
            return curSceneType == SceneType.eTutorial;
        }
    }

    public static bool IsInMainScene()
    {
        return curSceneType == SceneType.eMain;
    }

    /// <summary>
    /// Builds a new list on each access from the non-null, living monsters in monsterList, typed as
    /// object.
    /// </summary>
    public static List<object> AliveMonsterList
    {
        get
        {
            List<object> list = new List<object>();

            foreach (Monster monster in monsterList)
            {
                if (monster != null && monster.state != ActorState.eDied)
                {
                    list.Add(monster);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// The boss floor has no masks, so no tile turns over to start the monsters' rounds: each
    /// exchange ends one.
    /// </summary>
    public static void RunBossFloorRound()
    {
        if (!isBossFloor || !IsInMainScene())
        {
            return;
        }
        // Iterates a snapshot of autoList so EveryRound can add or remove actors without upsetting
        // the loop; only MonsterBase actors take a round.
        foreach (Actor actor in autoList.ToArray())
        {
            if (actor is MonsterBase)
            {
                actor.EveryRound();
            }
        }
    }

    /// <summary>
    /// Monsters of this level that left the board without being killed: taken off its list. A
    /// listed monster whose object went with its floor has not left.
    /// </summary>
    public static int GetOutTileNum()
    {
        // The cast to object makes this a plain reference test that bypasses any == overload on
        // Monster, so an entry counts for as long as its reference stays in the list.
        int listed = 0;
        foreach (Monster monster in monsterList)
        {
            if ((object)monster != null && monster.state != ActorState.eDied)
            {
                listed++;
            }
        }
        // Example: 20 monsters recorded, 12 killed and 5 still listed leaves 3 out. Mathf.Max
        // keeps a negative result, such as 10 - 8 - 4, at 0.
        return Mathf.Max(0, mCurLevelMonsterNums - levelKillCounts - listed);
    }

    //英雄已学会的技能
    public static List<HeroSkillAttribute> skillAttrList
    {
        // Recomputed on each access by filtering the learnable skills to those SkillUI reports as
        // learned; GetCurrenLevelOpenSkillNum builds this list just to count it.
        get
        {
            return HeroSkillTemplete.GetLearnableSkillList().FindAll(attr => SkillUI.IsSkillLearned(attr.skillType));
        }
    }

    public static int GetCurrenLevelOpenSkillNum()
    {
        return skillAttrList.Count;
    }

    //弩车伤害取英雄当前属性
    public static ActorAttribute ballistaAttr
    {
        get
        {
            // Reads Hero.getInstance().curAttr on each access, so it follows the hero's current
            // attributes.
            return Hero.getInstance().curAttr;
        }
    }

    //场上攻击机器人（炮塔）的数量
    public static int getMissileTurretNum()
    {
        int counts = 0;

        // Counts grids bound to an auxiliary whose AuxiliaryBase type is eAtkRobot; a bound object
        // without that component is skipped.
        foreach (MaskGrid grid in GridWork.GetGridListByBindType(MaskGridBindType.eAuxiliary))
        {
            AuxiliaryBase auxiliary = grid.bindObject.GetComponent<AuxiliaryBase>();
            if (auxiliary != null && auxiliary.type == AuxiliaryType.eAtkRobot)
            {
                counts += 1;
            }
        }

        return counts;
    }

    /// <summary>
    /// Column x of the board runs from GetMinYInCol(x) up to, not including, GetMaxYInCol(x).
    /// </summary>
    public static int GetMinYInCol(int x)
    {
        return 0;
    }

    /// <summary>
    /// Columns 0 to totalMatrixHor - 1 span 0 to totalMatrixVer. Any other x gives an empty range,
    /// because the minimum is also 0.
    /// </summary>
    public static int GetMaxYInCol(int x)
    {
        return (x < 0 || x >= GameMacro.totalMatrixHor) ? 0 : GameMacro.totalMatrixVer;
    }

    //复活后重新计算英雄周围的格子
    public static void CalGridToHero()
    {
        // Explored, blocked and trap-ground state are refreshed before FindEmptyGrids runs, and
        // its result replaces unblockGridList rather than refilling the old list.
        GridWork.UpdateGridExploredAndBlocked();
        GridWork.UpdateGridTrapGround();
        unblockGridList = GridWork.FindEmptyGrids();
    }

    /// <summary>
    /// Same test as isTutorial.
    /// </summary>
    public static bool CheckInGuide()
    {
        return curSceneType == SceneType.eTutorial;
    }

    /// <summary>
    /// Advances the tutorial to its next step index.
    /// </summary>
    public static void ExecNextGuide()
    {
        TutorialTip.GetInstance().TutorialStepIndex++;
    }

    //副本通关：存储英雄经验和金币
    public static void CheckLevelExpAndGold()
    {
        // Performs the same two saves that UpdateCurLvlPoint starts with, but without its tutorial
        // check or stash handling.
        HeroDatabase.SaveHeroData(Hero.getInstance());
        userProperty.SaveData(null, null);
    }

    //所有格子被锁定时，商店不更新周围格子
    public static bool IsAllGridBlocked()
    {
        // Reflects AllGridBlockAffix.isEnable, which CleanBuffers clears and UpdateGlobalToStack
        // restores for each scene.
        return AllGridBlockAffix.isEnable;
    }
}
