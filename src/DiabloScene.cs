/*
 * Runs one dungeon floor, with the static GotoLevel and the instance's Start as its two entry
 * points. GotoLevel, behind a loading overlay, records the target floor and tidies up after the
 * old one. On Start, InitEnvirInfo rebuilds the floor in a fixed order: it settles and saves the
 * floor number, loads scene, monster and event data for the mode, builds boss or normal grids,
 * places the tombstone and clones a wall prefab. It then starts delayed affix work and sets music,
 * quest conditions and achievements. Static fields carry state across floors: isFirstEnterScene
 * gates a one-time fetch, and questCondMap and heroSkillList are built once and reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PixelCrushers.DialogueSystem;

public class DiabloScene : SceneBase<DiabloScene>
{
    public GameObject dmObj;
    public GameObject wallParent;
    /// <summary>
    /// InitMap picks from Random.Range(0, 4), whose int form excludes 4, so only entries 0 to 3 are
    /// used and the array needs at least four.
    /// </summary>
    public GameObject[] normalWallObjs;
    /// <summary>
    /// Each special wall prefab from here on is cloned when SpecialSceneManager.curSpecialScene has
    /// the matching type.
    /// </summary>
    public GameObject acidWallObj;
    public GameObject bombWallObj;
    public GameObject witchWallObj;
    public GameObject tombWallObj;
    public GameObject venomWallObj;
    public GameObject disappearWallObj;

    /// <summary>
    /// Static, so it keeps its value from one floor's scene object to the next; InitEnvirInfo reads
    /// it and then sets it false.
    /// </summary>
    public static bool isFirstEnterScene = true;
    /// <summary>
    /// Built on first use in InitAchievementCondition; each value holds an inclusive floor range as
    /// (min, max).
    /// </summary>
    protected static Dictionary<QuestEventCondType, Vector2> questCondMap;
    private static int gridCols = GameMacro.MainGridCols;
    /// <summary>
    /// Filled in the first Start and reused by later floors; OnGUI draws one button per entry.
    /// </summary>
    protected static List<HeroSkillAttribute> heroSkillList;
    /// <summary>
    /// OnGUI returns before drawing anything while this is false.
    /// </summary>
    protected static bool isShowSkillHelp = false;

    /// <summary>
    /// All the work runs in the callback given to ShowLoading. The optional before hook runs first,
    /// then the new floor number is stored. RandomTask is told a load begins; its counterpart
    /// SendLoadedNewLevel runs in InitEnvirInfo. The sweep flag is then checked and the puppets
    /// destroyed.
    /// </summary>
    public static void GotoLevel(int level, OnChangeSceneBefore before = null)
    {
		CommonTooltip.Instance.ShowLoading("diablo", true, true, ()=> {
			if (before != null) {
				before();
			}
			int oldLevel = level;
			GameData.curLvlPoint = oldLevel;
			RandomTask.SendLoadNewLevel();
			// Must run while the old floor's monsters are still in GameData.monsterList, since it checks
			// whether any of them is alive.
			InitLoseMonChase();
			// Destroys the objects in GameData.puppetList but leaves the list itself as it is.
			for (int i = 0; i < GameData.puppetList.Count; i++) {
				Puppet mon = (Puppet)GameData.puppetList[i];
				Destroy(mon.gameObject);
			}
		});
	}

    /// <summary>
    /// Clears GameData.isSweepKillMonster as soon as one listed monster has not died; every entry of GameData.monsterList
    /// must be a Monster or this throws.
    /// </summary>
    private static void InitLoseMonChase()
    {
        if (GameData.isSweepKillMonster)
        {
            for (int i = 0; i < GameData.monsterList.Count; i++)
            {
                Monster mon = GameData.monsterList[i] as Monster;
                if (mon.state != ActorState.eDied)
                {
                    GameData.isSweepKillMonster = false;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hands the floor number to the backpack, so curLvlPoint must already be final; InitEnvirInfo
    /// calls this only after resolving and saving it.
    /// </summary>
    protected void InitLevel()
    {
        BackpackInit.Instance.SetLevel(GameData.curLvlPoint);
    }

    /// <summary>
    /// Boss-floor layout used instead of InitGrids: every cell in each row's column range gets a
    /// layer-0 grid, and every cell but the centre is appended to GameData.usableGridList.
    /// </summary>
    protected void InitBoss()
    {
        UnityEngine.Debug.Log("Init boss grids");
        // Layer 0: MaskNew Grid.
        GetGridMask(new Vector2(-1,-1), new Vector2(-1,-1));
        // Mask: Red new mask.
        UnityEngine.GameObject obj = UnityEngine.Resources.Load
            (GameData.GetBattlePath("mask_new"), typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;


        UnityEngine.GameObject battleLayer0 = GameData.GetCurrentTarget("battleLayer0");

        UnityEngine.GameObject battleLayer1 = GameData.GetCurrentTarget("battleLayer1");

        // Layer2: Monster.
        UnityEngine.GameObject battleLayer2 = GameData.GetCurrentTarget("battleLayer2");

        // The centre cell, for example 3,4 on a 7 by 9 grid, gets a layer-0 grid but is left out
        // of GameData.usableGridList.
        UnityEngine.Vector2 start = new UnityEngine.Vector2(GameMacro.MainGridRows / 2, GameMacro.MainGridCols / 2);
        for (int i = 0; i < GameMacro.MainGridRows; i++)
        {
            // Each row has its own column range, from GameData.GetMinYInCol(i) up to but not including
            // GameData.GetMaxYInCol(i).
            for (int col = GameData.GetMinYInCol(i), endCol = GameData.GetMaxYInCol(i); col < endCol; col++)
            {
                // Layer 0
                CreateGrid(battleLayer0, new UnityEngine.Vector2(i, col));
                if ((int)start.x == i && (int)start.y == col)
                {
                    continue;
                }
                GameData.usableGridList.Add(new UnityEngine.Vector2(i, col));
            }
        }
    }

    /// <summary>
    /// SetIntance runs after the base Awake, so the instance is registered before this object's
    /// Start.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        SetIntance(this);
    }

    // Use this for initialization
    protected override void Start()
    {
		base.Start ();
        InitEnvirInfo();
        // The null check means the templates are read and copied only on the first Start; each
        // entry is a new HeroSkillAttribute filled by CopyToSkillAttr.
        if (null == heroSkillList)
        {
            heroSkillList = new List<HeroSkillAttribute>();
            List<HeroSkillTemplete> skilltList = DbObjectBase<HeroSkillTemplete>.ReadAll(false);
            foreach (HeroSkillTemplete skillTemp in skilltList)
            {
                HeroSkillAttribute skillAttr = new HeroSkillAttribute();
                skillTemp.CopyToSkillAttr(skillAttr);
                heroSkillList.Add(skillAttr);
            }
        }
    }

    // Update is called once per frame
    protected override void Update()
	{
		base.Update ();
	}

    /// <summary>
    /// Buttons are 100 by 20 pixels, placed 110 pixels apart starting at x 20, in rows 30 pixels
    /// apart starting at y 650.
    /// </summary>
    protected override void OnGUI()
    {
        base.OnGUI();
        if (!isShowSkillHelp)
        {
            return;
        }
        // Debug
        float startX = 20;
        float startY = 650;
        float curX = 0f;
        float curY = 0f;
        int index = 0;
        int line = 0;
        foreach (HeroSkillAttribute skillAttr in heroSkillList)
        {
            // The wrap test sees the previous button's x, so a row holds nine buttons: the ninth
            // lands at 20 + 8 × 110 = 900, and the tenth then starts a new row at x 20.
            if (curX >= 900f)
            {
                line += 1;
                index = 0;
            }
            curX = startX + index * 110;
            curY = startY + line * 30;
            index += 1;
            if (GUI.Button(new Rect(curX, curY, 100, 20), skillAttr.skillName))
            {
                // Test skill.
                SkillBase skill = HeroSkillFactory.GenerateByType(skillAttr.skillType);
                skill.SetSkillAttr(skillAttr);
                skill.SetOwner(Hero.getInstance());

                // Auto skills fire at once: nothing happens if mana is short, the hero becomes the
                // target only when CheckIsTrigger passes, and GameData.ApplyAction runs whenever
                // mana suffices, triggered or not.
                if (skill.isAutoSkill)
                {
                    if (!skill.LacksMp())
                    {
                        if (skill.CheckIsTrigger(Hero.getInstance()))
                        {
                            skill.SetTarget(Hero.getInstance());
                        }
                        GameData.ApplyAction();
                    }
                }
                else
                {
                    // Other skills enter SkillUI's test state and hand over to the skill layer,
                    // which starts direction picking on battleLayer2 among the monsters the skill
                    // can reach.
                    SkillUI.curSkill = skill;
                    SkillUI.isTesting = true;
                    List<Monster> mons = skill.GetTargetableMonsters();
                    GameData.GetCurrentSkillLayerScript().BeginDirection(mons, "battleLayer2", DirectionLayerSkillType.eSkill);
                }
            }
        }
    }

    /// <summary>
    /// With no special scene a random normal wall is cloned; otherwise the prefab matching the
    /// special type is used.
    /// </summary>
    protected override void InitMap()
    {
        GameObject wallObj = null;
        if (SpecialSceneManager.curSpecialScene == null)
        {
            wallObj = Instantiate(normalWallObjs[UnityEngine.Random.Range(0, 4)]) as GameObject;
        } 
        else
        {
            switch (SpecialSceneManager.curSpecialScene.type)
            {
                case SpecialSceneType.eAcid:
                    wallObj = Instantiate(acidWallObj) as GameObject;
                    break;
                case SpecialSceneType.eBomb:
                    wallObj = Instantiate(bombWallObj) as GameObject;
                    break;
                case SpecialSceneType.eWitch:
                    wallObj = Instantiate(witchWallObj) as GameObject;
                    break;
                case SpecialSceneType.eTomb:
                    wallObj = Instantiate(tombWallObj) as GameObject;
                    break;
                case SpecialSceneType.eVenom:
                    wallObj = Instantiate(venomWallObj) as GameObject;
                    break;
                case SpecialSceneType.eDisappearing:
                    wallObj = Instantiate(disappearWallObj) as GameObject;
                    break;
            }
        }
        

        // Assigning transform.parent keeps the world position, so local position and scale are
        // reset to put the wall at the parent's origin at unit size.
        wallObj.transform.parent = wallParent.transform;
        wallObj.transform.localPosition = Vector3.zero;
        wallObj.transform.localScale = Vector3.one;

    }



    /// <summary>
    /// Per-floor setup called from Start, whose steps build on earlier ones: the floor number is
    /// settled before data is loaded for it, and grids exist before the tombstone looks for free
    /// cells. The wall, music and achievements come last.
    /// </summary>
    private void InitEnvirInfo()
    {
        // 初始化新手帮助
        HelpBehavior.InitSideBar();
        if (GameData.isChinese)
        {
            DialogueSystemController dc = dmObj.GetComponent<DialogueSystemController>();
            // The language is set only while the dialogue object is still inactive, so it is in
            // place before dmObj is activated just after.
            if (!dc.gameObject.activeSelf)
            {
                dc.displaySettings.localizationSettings.language = "zh-CHS";
            }
        }
        
        
        dmObj.SetActive(true);

        // The Camera on this scene object becomes the shared GameData.mainCamera.
        GameData.mainCamera = gameObject.GetComponent<Camera>();

        Hero.isActionsAllOk = true;
        MonsterBase.isAllAttacksDone = true;

        CommonTooltip.Instance.ClearAll();

        // Load infoItem prefabs.
        InfoShowFactory.LoadResource();

        // Assign Monster types
        MonsterFactory.ReloadMonsterData();

        // Event manager 
        EventManager.Start();

        // 随机关卡属性初始化必须放在这里
        RandomTask.SendLoadedNewLevel();

        GameData.ResetGridStateMap();

        NewInfoManager.HideNewInfo();

        // Analytics
        if (GameData.playerProp == null)
        {
            Analytics.Init();
        }
        // A curLvlPoint of 0 means no floor was set, so the user's saved current floor is read
        // instead; the resolved value is then saved back and also becomes curMaxLvlPoint.
        if (GameData.curLvlPoint == 0)
        {
            GameData.curLvlPoint = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.userId).curLvl;
        }
        else if (GameData.curLvlPoint == 1 && GameData.mode == GameMode.eDownthrow)
        {
            // Downthrow mode shows on floor 1 the same caving toast that disappearing special
            // scenes show.
            CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f);
        }
        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, GameData.curLvlPoint);
        GameData.curMaxLvlPoint = GameData.curLvlPoint;

        BackpackInit.Instance.Reset(true);

        InitLevel();

        // Floors 0 and 1 count as a run start for analytics and the score upload.
        if (GameData.curLvlPoint <= 1)
        {
            Analytics.Play();
            SteamWork.GetInstance().UploadScores("RSK_TJ", 0, 0, HeroType.eUnknow);
        }

        // Init random task
        if (GameData.mode == GameMode.eNormal)
        {
            GameData.sceneAttr = DataFactory.GetSceneAttr(GameData.curLvlPoint, GameData.sceneMode);
            DataFactory.ReloadDMSWeights();
            GameData.sceneMonsterAttr = MonsterDatabase.GetSceneMonsterAttr(GameData.curLvlPoint, true);
            GameData.dmsAttr = DMSAttribute.GetByLevel(GameData.curLvlPoint);
            GameData.interactiveAttr = InteractiveAttribute.GetTypeListByFloor(GameData.curLvlPoint);
        }
        else if (GameData.curLvlPoint <= 20)
        {
            GameData.sceneAttr = DataFactory.GetSceneAttr(GameData.curLvlPoint, GameData.sceneMode);
            DataFactory.ReloadDMSWeights();
            GameData.sceneMonsterAttr = MonsterDatabase.GetSceneMonsterAttr(GameData.curLvlPoint, true);
            GameData.dmsAttr = DMSAttribute.GetByLevel(GameData.curLvlPoint);
            GameData.interactiveAttr = InteractiveAttribute.GetTypeListByFloor(GameData.curLvlPoint);
        }
        else
        {
            GameData.sceneAttr = DataFactory.GetSceneAttr(20, GameData.sceneMode);
            DataFactory.ReloadDMSWeights();
            GameData.sceneMonsterAttr = MonsterDatabase.GetSceneMonsterAttr(21, true);
            GameData.dmsAttr = DMSAttribute.GetByLevel(20);
            GameData.interactiveAttr = InteractiveAttribute.GetTypeListByFloor(UnityEngine.Random.Range(1, 20));
        }

        GameData.CleanBuffers();

        // 最后一层地图
        if (GameData.mode == GameMode.eNormal && GameData.curLvlPoint == 20)
        {
            Debug.Log("Cur level => " + GameData.curLvlPoint);
            GameData.isBossFloor = true;
        }

        // Boss floors hide the object named mask if one exists and use InitBoss's layout; other
        // floors build grids through InitGrids and reset MaskControl.
        if (GameData.isBossFloor)
        {
            GameObject mask = UnityEngine.GameObject.Find("mask");
            if (mask != null)
            {
                mask.SetActive(false);
            }
            InitBoss();
        }
        else
        {
            // Init last map。
            InitGrids();
            MaskControl.instance.Reset();
        }


        // Runs after the grids are built, because it places the tombstone on a free grid cell.
        SavePreSceneInfo();

        DMSystem.RefreshDMS();
        // The flag is cleared before the effect plays, so the transfer effect shows once, at
        // transferTargetPos on layer 0.
        if (GameData.isTransferFxPending)
        {
            GameData.isTransferFxPending = false;
            SkillFxManager.PlayTransferFx(GridBase.GetGridPosition((int)GameData.transferTargetPos.x, (int)GameData.transferTargetPos.y, 0));
        }

        if (null != entryGrid)
        {
			GridWork.UpdateGridByMask (entryGrid);
        }


        // GameData.Fetch runs only on the first floor entered since the process started, as the flag
        // is static.
        if (isFirstEnterScene)
        {
            GameData.Fetch();
        }
        isFirstEnterScene = false;

        // Init map grid
        GameData.GetCurrentTarget("battleLayer0");
        InitMap();
       
        if (null != SpecialSceneManager.curSpecialScene && SpecialSceneType.eDisappearing == SpecialSceneManager.curSpecialScene.type)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f);
        }

        // Starts AfterEffectDelay, so affix auto-work runs 0.3 seconds after this setup rather
        // than during it.
        BMonsterLevelUp();

        HeroDatabase.UnlockReachedCareers();

        DataStatistics.SubTotal();
        Hero.ResetLockedSkillbarSlots();

        InitMusic(GameData.curLvlPoint);

        InitAchievementCondition();

        // The kill-all-monsters task is started on every floor except a boss floor.
        if (!GameData.isBossFloor)
        {
            // Kill all monsters（Hero vs Minions).
            new KillAllMonsterTask().Begin();
        }

        // UpdateCurLvlPoint runs only when a hero exists and reports isInit.
        if (Hero.getInstance() != null && Hero.getInstance().isInit)
        {
            GameData.UpdateCurLvlPoint();
        }
        // ACH83 needs normal-mode floor 20 with every generated SubScene cleared; requiring a
        // count above zero keeps 0 == 0 from counting.
        if (GameData.mode == GameMode.eNormal && GameData.curLvlPoint == 20 
            && SubScene.clearCounts == SubScene.generateCounts && SubScene.clearCounts > 0)
        {
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH83);
        }

        // Downthrow floor 21 and infinite floor 30 each unlock on arrival. ACH54 checks floor 20
        // in any mode with no sati counted. ACH57 checks any floor past 1 while the life-restore
        // kill count is still 0.
        if (GameData.mode == GameMode.eDownthrow && GameData.curLvlPoint == 21)
        {
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH39);
        }

        if (GameData.mode == GameMode.eInfinite && GameData.curLvlPoint == 30)
        {
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH42);
        }

        if (GameData.curLvlPoint == 20 && GodAttribute.satiCounts == 0)
        {
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH54);
        }

        if (GameData.curLvlPoint > 1 && HeroLifeRestoreSkill.killCount == 0)
        {
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH57);
        }
    }

    /// <summary>
    /// Bounds are inclusive: with range 3 to 5 the condition is true on floors 3, 4 and 5 and set
    /// false on floor 6.
    /// </summary>
    protected void UnlockQuestEvent(int start, int end, QuestEventCondType type)
    {
        if (GameData.curLvlPoint >= start && GameData.curLvlPoint <= end)
        {
            GameData.mapEventConditionSet(type, true);
        }
        else
        {
            GameData.mapEventConditionSet(type, false);
        }
    }

    // Init the condition by Level.
    protected void InitAchievementCondition()
    {

        // level. (cond_min, cond_max, cond)
        if (null == questCondMap)
        {
            // Scans enum values 62 to 103. A name that splits on '_' into exactly three parts
            // gives its second and third parts as min and max floor, e.g. a name eX_3_5 maps to
            // (3, 5). Those parts must be integers or int.Parse throws; other names are skipped.
            questCondMap = new Dictionary<QuestEventCondType, Vector2>();
            for (int i = 62; i < 104; i++)
            {
                QuestEventCondType type = (QuestEventCondType)i;
                string[] level = type.ToString().Split(new char[]{'_'});
                if (3 != level.Length)
                {
                    continue;
                }
                questCondMap.Add(type, new Vector2(int.Parse(level[1]), int.Parse(level[2])));
            }
        }
        // Every cached condition is rewritten on each floor, true inside its range and false
        // outside.
        foreach (QuestEventCondType type in questCondMap.Keys)
        {
            Vector2 range = questCondMap[type];
            UnlockQuestEvent((int)range.x, (int)range.y, type);
        }

        // Raised here once the stored count reaches 20, but not cleared here when it is lower.
        if (PlayerPrefs.GetInt("NothingHappenedCounts", 0) >= 20)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eNothingHappend_GT_20, true);
        }

        if (null != GodAttribute.curGod)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eIsSatiGod, true);
        } 
        else
        {
            GameData.mapEventConditionSet(QuestEventCondType.eIsSatiGod, false);
        }

        // Thresholds use >=: one betrayal sets GT_1 true and GT_2 false; two or more set both.
        if (GodAttribute.betrayalCounts >= 1)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eBetrayalGod_GT_1, true);
        }
        else
        {
            GameData.mapEventConditionSet(QuestEventCondType.eBetrayalGod_GT_1, false);
        }

        if (GodAttribute.betrayalCounts >= 2)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eBetrayalGod_GT_2, true);
        }
        else
        {
            GameData.mapEventConditionSet(QuestEventCondType.eBetrayalGod_GT_2, false);
        }

        if (UserStarsAttribute.GetAllStarNums() >= 1)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eRuneStone_GT_1, true);
        }
        else
        {
            GameData.mapEventConditionSet(QuestEventCondType.eRuneStone_GT_1, false);
        }

        // A GameData.necromancerFloor of 0 means not set; once the floor reaches it the condition is raised once
        // and the value cleared.
        if (0 != GameData.necromancerFloor && GameData.curLvlPoint >= GameData.necromancerFloor)
        {
            GameData.mapEventConditionSet(QuestEventCondType.eNecAppear, true);
            GameData.necromancerFloor = 0;
        }
    }

    /// <summary>
    /// Waits 0.3 seconds, then calls AutoWork on each non-null entry of GameData.levelAutoWorkList.
    /// Every entry must be an AffixSkillBase or the cast throws, and a null list ends the coroutine
    /// early.
    /// </summary>
    protected IEnumerator AfterEffectDelay()
    {
        yield return new WaitForSeconds(0.3f);
        if (GameData.levelAutoWorkList == null)
        {
            yield break;
        }
        for (int i = 0; i < GameData.levelAutoWorkList.Count; i++)
        {
            AffixSkillBase skill = (AffixSkillBase)GameData.levelAutoWorkList[i];
            if (skill != null)
            {
                skill.AutoWork();
            }
        }
        yield return 0;
    }

    IEnumerator LoadDM()
    {
        yield return new WaitForSeconds(0.5f);
        InitEnvirInfo();
    }

    /// <summary>
    /// The index is ignored: any button marks the game-over screen as completed and shows it.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        GameOverUI.isCompleted = true;
        CommonTooltip.Instance.ShowGameOver(true, false);
    }

    /// <summary>
    /// Normal mode picks music by floor band: 1–5, 6–10, 11–15, 16–19 and 20 upward, with floors
    /// below 1 falling in the first band. Every other mode uses PlayBattleBg2.
    /// </summary>
    public static void InitMusic(int currentLevel)
    {
        if (GameData.mode == GameMode.eNormal)
        {
            if (currentLevel <= 5)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayBurg1Bg();
                // Only a band's first floor starts fades: on floor 1 newsroom rises from 0 to 0.8
                // over 10 seconds.
                if (currentLevel == 1)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0f, 0.8f, 10f);
                    Singleton2Mono<AudioManager>.GetInstance().PlayBattleBegin();
                }
            }
            else if (currentLevel <= 10)
            {
                // Floor 6 crossfades newsroom out and intothegroove in over 30 seconds; floors 7
                // to 10 call PlayIntothegrooveBg with true and no fades.
                if (currentLevel == 6)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(false);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0.8f, 0f, 30f, true);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 0f, 1f, 30f);
                }
                else
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(true);
                }
            }
            else if (currentLevel <= 15)
            {
                // Floors 11 and 16 follow the same pattern, with a start sound and a 10-second
                // crossfade from the previous band's track.
                if (currentLevel == 11)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv11Begin();
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(false);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 1f, 0f, 10f, true);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 0f, 1f, 10f);    
                }
                else
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(true);
                }
            }
            else if (currentLevel < 20)
            {
                if (currentLevel == 16)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv20Begin();
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(false);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 1f, 0f, 10f, true);
                    Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("20bgm", 0f, 1f, 10f);

                }
                else 
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(true);
                }
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayLv50Bg();
            }
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayBattleBg2();
        }

    }

    /// <summary>
    /// Places a tombstone when PlayerPrefs diedLevel matches the current floor, then resets
    /// diedLevel to 0 so it appears once.
    /// </summary>
    protected void SavePreSceneInfo()
    {
        // 显示墓碑
        int tombStoneShow = PlayerPrefs.GetInt("diedLevel", 0);
        if (tombStoneShow > 0 && tombStoneShow == GameData.curLvlPoint)
        {
            // 1.获取所有没人占用格子
            List<Vector2> freeGrids = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
            // Returning here, or on an empty HeroGift, leaves diedLevel set, so the check repeats
            // the next time this floor is set up.
            if (!CommonUtils.HasAny(freeGrids))
            {
                return;
            }

            string deadInfo = PlayerPrefs.GetString("HeroGift");
            if (null == deadInfo || deadInfo.Length <= 0)
            {
                return;
            }
                // The tombstone prefab goes onto one of the free cells on battleLayer2. If an
                // element comes back, its mask grid is bound as a tombstone and any TombStone
                // component gets the cell position.
                ElementInfo ele = HelpBehavior.GenerateInstance(freeGrids, GameData.GetBattlePath("tomb_stone"), "battleLayer2", 
                    GridOccupancyType.eOccupancyAlone);
                if (null != ele)
                {
                    ele.maskGrid.bindType = MaskGridBindType.eTombStone;
                    TombStone tombStone = ele.objInst.GetComponent<TombStone>();
                    if (null != tombStone)
                    {
                        tombStone.MatrixPos = ele.matrixPos;
                    }
                }

            PlayerPrefs.SetInt("diedLevel", 0);
        }
    }

    /// <summary>
    /// Always returns true after starting AfterEffectDelay.
    /// </summary>
    protected override bool BMonsterLevelUp()
    {
        StartCoroutine(AfterEffectDelay());
        return true;
    }
}
