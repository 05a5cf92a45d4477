/*
 * Runs the player's hero as the single live Actor subclass instance, reachable through the static
 * instance field. Awake builds the equipment slots and stats. Start restores a saved run from the
 * HeroStash, GameStash and per-god PlayerPrefs entries, which StashSave writes and StashReset
 * clears. While a puppet is in GameData.puppetList, the Defense overloads send incoming hits to it
 * instead of the hero. Update refreshes the HUD labels and bars every frame. Money, experience,
 * backpack, treasure, god blessings, skills and the scene-leaving flows (PlayerDie, GameOver,
 * QuitDiablo) all change shared static state in GameData, SkillUI, PropUIManager and the affix
 * classes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Net.Json;
using System.Collections.Generic;

/// <summary>
/// Player-controlled actor. One live instance is reachable through Hero.instance; Awake registers
/// it and DestroyHero clears it.
/// </summary>
public class Hero : Actor
{
    /// <summary>
    /// Raised by RefreshEquipBonus after attributes are recomputed, except when that call passes
    /// isNewPlayer as true; listeners must tolerate repeated calls.
    /// </summary>
    public delegate void ChangePropsEvent();
    public ChangePropsEvent dataChangeEvent;

    //额外魔法值加成
    public static int extraMagicVal;

    //所有行动是否已经结束
    public static bool isActionsAllOk = true;

    public List<int> baseEquipList = new List<int>();

    /// <summary>
    /// Level cap used by AddExp. AddExp raises it to 50 whenever the game mode is not eNormal.
    /// </summary>
    public int lvlMax = 10;

    /// <summary>
    /// Minimum hero level for each skill-bar slot, in slot order. GetUnlockSkillbarIndex scans it
    /// from the end, so level 5 passes the entry 3 and yields two open slots.
    /// </summary>
    public int[] skillbarUnLockLevel = new int[]
    {
        0,
        3,
        7
    };

    //英雄是否拥有第二个技能位
    public bool isHelpSlotEnabled = true;

    public int userHeroId;
    public HeroType heroType;
    public int exp;
    /// <summary>
    /// Experience bounds of the current level, read from HeroDatabase in Awake and again after each
    /// level-up in HeroLvlFlagRefresh; GetExpProgress places exp between them.
    /// </summary>
    private int minExp;
    private int maxExp;
    public int attrPoints;
    public int geniusPoints;
    public int storageSlotNums;
    public string avatarName;

    //背包相关
    public ArrayList itemList = new ArrayList();
    /// <summary>
    /// Same 12-slot layout as equipList, filled with nulls in Awake. SwitchEquip exchanges only its
    /// main-hand and help-hand entries with the worn ones.
    /// </summary>
    public ArrayList backupEquipList = new ArrayList();

    /// <summary>
    /// Per-point multiplier used by GetNeededMp, GetStamina2Hp and the HUD scale set at the end of
    /// Start.
    /// </summary>
    public int stamina2Hp;

    /// <summary>
    /// 天赋成就列表
    /// </summary>
    public ArrayList geniusList = new ArrayList();

    /// <summary>
    /// 天赋可以动态变化的词条
    /// </summary>
    public ArrayList geniusAffixSkillList = new ArrayList();


    /// <summary>
    /// 神系统相关
    /// </summary>
    public int unlockLvl;
    //core 神祝福
    public List<AffixSkillBase> godBuffSkillList = new List<AffixSkillBase>();
    //surface 神赐与
    public List<AffixSkillBase> godLearnedSkillList = new List<AffixSkillBase>();
    //debuff 神诅咒
    public List<AffixSkillBase> godDebuffSkillList = new List<AffixSkillBase>();

    //开发者相关属性
    //上帝模式
    public bool isGodMode;
    //秒杀模式
    public bool isKillerMode;
    //使用备用装备
    public bool isUsingBackupEquip;

    //伤害buff
    public int dmgAllBuff;
    /// <summary>
    /// With dmgAllBuff, these flat bonuses are added to damage in SetEquipSlotAndHandleSpecialCase
    /// and CalAttackPower, and StashSave/StashLoad carry them across floors.
    /// </summary>
    public int dmgPhyBuff;
    public int dmgMagBuff;

    //伤害减免
    public int takeDmgAllDebuff;
    /// <summary>
    /// Added to damage the hero takes in ActorDefenseEvent; a positive value makes every matching
    /// hit hurt more.
    /// </summary>
    public int takeDmgPhyDeuff;
    public int takeDmgMagDebuff;

    //技能体力MP消耗buff
    public static int skillCostBuff;

    //是否允许升级
    public bool isCanUpgrade = true;

    //重生消耗的token币，每次重生之后乘以2
    protected int reliveTokenCoin = 2;
    /// <summary>
    /// Current relive price in token coins. Resurgent doubles it after each paid relive, so the
    /// sequence is 2, 4, 8.
    /// </summary>
    public int reliveTokenCoins
    {
        get
        {
            return this.reliveTokenCoin;
        }
    }
    //是否有钱重生--------
    public bool isEnoughTokenForRelive()
    {
        // True when the player can pay the current relive price without going below zero tokens,
        // the same test ChangeTokenCoins makes.
        return GameData.userProperty.tokenCoins >= reliveTokenCoin;
    }

    // A relive was bought: the price doubles after each one.
    public bool hasRelive()
    {
        return reliveTokenCoin > 2;
    }

    public int minExpVal
    {
        get
        {
            return this.minExp;
        }
    }

    public int maxExpVal
    {
        get
        {
            return this.maxExp;
        }
    }

    /// <summary>
    /// Reads magic find from the current attributes, so it reflects equipment and buffs after the
    /// last recompute.
    /// </summary>
    public int magicFind
    {
        get
        {
            return curAttr.extAttr.mf;
        }
    }

    //UI---------------
    //hp文本
    public UILabel hpLabel;
    //mp文本
    public UILabel mpLabel;
    //mp进度条
    public UISlider mpBar;
    //攻击力文本
    public UILabel attackLabel;
    //护甲文本
    public UILabel armorLabel;
    //hp进度条
    public UISlider hpBar;
    //回满特效
    public GameObject hpEffect;
    //这一层只存放战斗层最高显示层的粒子特效
    public Transform layer3;

    //经验条
    public UISprite expBar;

    //经验背景文本
    public UISprite expBackground;

    //箭头提示文本
    public UILabel tipsLabel;

    //自定义头像
    public UISprite avatarSprite;

    public BattlePageSwitchWeaponDisplay switchDisplay;
    public UIButton switchWeaponBtn;

    public UIButton bagBtn;

    //金币
    public UILabel coinLabel;

    //token币
    public UILabel tokenCoinLabel;

    //魔法水晶
    public UILabel magicStoneLabel;

    //buff网格
    public GameObject buffGrid;
    public GameObject debuffGrid;
    //buff展示板
    public GameObject buffIconBase;

    public GameObject unusedObj;

    //英雄被动技能属性
    public HeroPassiveSkillAttribute passiveSkill;

    //帧率控制
    public int heroFrameCount;

    /// <summary>
    /// Coordinate space for the armor-absorbed number that AtkExecuteEvent queues over the armor
    /// label.
    /// </summary>
    public GameObject battleLayer3;

    // 保存的信息
    protected HeroStashInfo stashInfo;

    //单例化
    public static Hero instance;

    /// <summary>
    /// Registers the hero, builds the 12 empty equipment slots, loads stats from the database and
    /// runs base.Awake. It then sets the experience bounds for the loaded level and clamps the
    /// current attributes. The order matters: the slots must exist before anything indexes
    /// equipList, and the level used for minExp/maxExp is read only after the database load and
    /// base.Awake.
    /// </summary>
    protected override void Awake()
    {
        this.buffIconBase.SetActive(false);
        // Registered first, so Hero.instance is already set while the rest of Awake and base.Awake
        // run.
        Hero.SetInstance(this);
        
        isExistForever = true;
        //装备栏初始化为12格
        for (int i = 0; i < 12; i++)
        {
            // The lists are indexed directly by casting EquipSlot to int in SwitchEquip, Update
            // and elsewhere, so every slot must exist, even if empty.
            equipList.Add(null);
            backupEquipList.Add(null);
        }

        //数据库加载
        HeroDatabase.HeroAttrInit(GameData.userId);

        // Runs after HeroAttrInit has loaded this user's hero attributes into the database
        // objects.
        base.Awake();
        minExp = HeroDatabase.GetMinExpVal(level);
        maxExp = HeroDatabase.GetMaxExpVal(level);

        // The tutorial hero gets 10 extra damage in both base and full attributes, so the
        // displayed and effective values agree.
        if (GameData.curSceneType == SceneType.eTutorial)
        {
            baseAttr.damage += 10;
            fullAttr.damage += 10;
        }

        // Applies the dual-wield penalty and the rate caps of CalAbility to the freshly loaded
        // current attributes.
        curAttr = (ActorAttribute)CalAbility(curAttr);

        SkillUI.RefreshSkills();
        //玩家技能栏UI初始化
		PassiveSkillUI.CheckPassiveSkill ();
    }

    public static void SetInstance(Hero _instance)
    {
        Hero.instance = _instance;
    }

    /// <summary>
    /// Static access used by RoundEndForMonster, ResetLockedSkillbarSlots, QuitDiablo and the armor
    /// popup; returns null after DestroyHero.
    /// </summary>
    public static Hero getInstance()
    {
        if(instance == null)
        {
            return null;
        }

        return instance;
    }

    /// <summary>
    /// After this, getInstance returns null, and RoundEndForMonster then marks all actions finished
    /// instead of starting a coroutine.
    /// </summary>
    public static void DestroyHero()
    {
        Hero.instance = null;
    }

    //切换主手和副手的备用装备
    public void SwitchEquip(bool useBackup)
    {
        // Asking for the set already in use does nothing, so repeated clicks do not swap back and
        // forth.
        if (useBackup == this.isUsingBackupEquip)
        {
            return;
        }

        // Both worn hands are taken off before the backups are put on, so the bonuses of the old
        // pair are removed before the new pair adds its own.
        EquipAttribute mainHandEquip = equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
        EquipAttribute helpHandEquip = equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;

        if (mainHandEquip != null)
        {
            mainHandEquip.GetOff(true, false);
        }

        if (helpHandEquip != null)
        {
            helpHandEquip.GetOff(true, false);
        }

        EquipAttribute backupMainHandEquip = backupEquipList[(int)EquipSlot.eMainHand] as EquipAttribute;
        EquipAttribute backupHelpHandEquip = backupEquipList[(int)EquipSlot.eHelpHand] as EquipAttribute;

        if (backupMainHandEquip != null)
        {
            backupMainHandEquip.PutOn(true);
        }

        if (backupHelpHandEquip != null)
        {
            backupHelpHandEquip.PutOn(true);
        }

        // The pairs swap lists: the old worn hands become the backup pair. Empty slots swap as
        // null, so switching to an empty backup leaves the hero bare-handed.
        equipList[(int)EquipSlot.eMainHand] = backupMainHandEquip;
        equipList[(int)EquipSlot.eHelpHand] = backupHelpHandEquip;
        backupEquipList[(int)EquipSlot.eMainHand] = mainHandEquip;
        backupEquipList[(int)EquipSlot.eHelpHand] = helpHandEquip;

        // The flag flips only after the swap. Update uses it to choose the switch-button sprite,
        // and IsEnoughSpace4ChestEquip stores it with newly worn gear.
        this.isUsingBackupEquip = !this.isUsingBackupEquip;

        // The display shows the new main hand. EquipAffected then recomputes isDualWield from the
        // new off-hand.
        this.switchDisplay.Show(equipList[(int)EquipSlot.eMainHand] as EquipAttribute);
        this.EquipAffected();
    }

    /// <summary>
    /// Returns how many skill-bar slots the current level opens. With the table {0, 3, 7}: levels 0
    /// to 2 give 1, levels 3 to 6 give 2, and 7 or more give 3.
    /// </summary>
    public int GetUnlockSkillbarIndex()
    {
        for (int i = skillbarUnLockLevel.Length - 1; i >= 0; i--)
        {
            if (level >= skillbarUnLockLevel[i])
            {
                return i + 1;
            }
        }

        // Reached only when level is below every entry, that is below 0 with the table as written.
        return 1;
    }

    /// <summary>
    /// Called from Update every frame. God mode forces the state back to alive after base.Relive; a
    /// hero still dead afterwards hands over to AltarAuxiliary.Relive.
    /// </summary>
    public override void Relive()
    {
        base.Relive();

        if(this.isGodMode)
        {
            this.state = ActorState.eAlive;
        }

        if (this.state == ActorState.eDied)
        {
            AltarAuxiliary.Relive();
        }
    }

    //进入战场前的初始化
    protected override void Start()
    {
        // Prepares the hero for a battle scene. It registers HelpBehavior, runs base.Start, and
        // outside the tutorial restores the saved run (or wipes it for an arena run). It then
        // restores learned skills, sets the hero-type quest flags, appears and marks the hero as
        // initialised.
        unusedObj.SetActive(false);

        //帮助组件初始化
        HelpBehavior comp = base.gameObject.GetComponent<HelpBehavior>();
        // Reuses a HelpBehavior already on the object and adds one only when missing, so repeated
        // scene starts do not stack components.
        if (comp == null)
        {
            comp = base.gameObject.AddComponent<HelpBehavior>();
        }
        HelpBehavior.SetInstance(comp);

        // base.Start runs after HelpBehavior is registered and before any stash data is applied to
        // curAttr.
        base.Start();

        //非教程模式，才会去进一步读取保存文件信息
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            //复活时用来读取保存的文件信息
            string heroStashStr = PlayerPrefs.GetString("HeroStash");
            // An empty string means no saved run; stashInfo then stays null, and StashLoad,
            // LoadAffixSktSkill and GodLoad all return without changes.
            if (heroStashStr.Length > 0)
            {
                // Deserialises the XML written by StashSave into the same HeroStashInfo shape.
                this.stashInfo = XmlWork.Convert2Obj<HeroStashInfo>(heroStashStr);
            }

            //主线模式，才去检测是否需要从保存文件里读取英雄属性
            if (!GameData.isFromArena)
            {
                //根据保存文件信息初始化，这个是基本属性初始化
                this.StashLoad();

                //根据保存信息初始化英雄的神赐系统信息
                this.GodStash();
            }
            else
            {
                //竞技场模式的时候，每次一局都是全新开始，所以要重置相关数据
                Hero.StashReset();
            }

            //根据保存文件初始化道具
            this.LoadAffixSktSkill();
            
        }

        //根据保存文件初始化已学技能
        this.GodLoad();

        //world UI 面板初始化

        this.tipsLabel.text = string.Empty;
        // The avatar sprite is looked up by name, so avatarName must match a sprite in the atlas
        // the UISprite uses.
        this.avatarSprite.spriteName = this.avatarName;

        
        //成就条件1：当前选择英雄为冒险者
        GameData.mapEventConditionSet(QuestEventCondType.eHeroAdventurer, false);

        //成就条件2：当前选择英雄为女巫
        GameData.mapEventConditionSet(QuestEventCondType.eHeroWitch, false);

        //成就条件3：当前选择英雄为吸血鬼
        GameData.mapEventConditionSet(QuestEventCondType.eHeroVampire, false);

        //成就条件4：当前选择英雄为冒险者或者吸血鬼
        GameData.mapEventConditionSet(QuestEventCondType.eHeroAdventurerOrVampire, false);


        // All four hero conditions were cleared just above, and only the current type sets its
        // own. The adventurer and the vampire also set the shared either-or condition. Barbarian
        // and robbers set none of them.
        switch (this.heroType)
        {
            case HeroType.eAdventurer:
                GameData.mapEventConditionSet(QuestEventCondType.eHeroAdventurer, true);
                GameData.mapEventConditionSet(QuestEventCondType.eHeroAdventurerOrVampire, true);
                break;
            case HeroType.eWitch:
                GameData.mapEventConditionSet(QuestEventCondType.eHeroWitch, true);
                break;
            case HeroType.eVampire:
                GameData.mapEventConditionSet(QuestEventCondType.eHeroVampire, true);
                GameData.mapEventConditionSet(QuestEventCondType.eHeroAdventurerOrVampire, true);
                break;
        }

        //符石初始化
        RuneStoneManager.CheckIsRuneStoneExist();

        //开局必做事情
        this.Appear();

        //设置初始化完成
        isInit = true;


        //设置血量、蓝量显示的缩放倍数
        BloodItem.SetBaseVal(curAttr.stamina * this.GetStamina2Hp());
    }

    /// <summary>
    /// isFirstAppeard flips to true on the first call and stays true, so other code can tell the
    /// first appearance from later ones.
    /// </summary>
    public override void Appear()
    {
        base.Appear();

        if (!isFirstAppeard)
        {
            isFirstAppeard = true;
        }
    }

    /// <summary>
    /// Re-applies the saved run to the freshly built hero: hp and mp as saved fractions of the new
    /// values, soul, armor, experience, the damage buffs and taken-damage debuffs, the curse, etch
    /// and weaken affix state, and the run statistics. Does nothing without stashInfo.
    /// </summary>
    protected void StashLoad()
    {
        if (this.stashInfo != null)
        {
            // A saved rate of exactly 0 is treated as absent, so the freshly built hp is kept
            // instead of dropping to zero.
            if (this.stashInfo.hpRate != 0)
            {
                // Rounds up: hp 40 with a saved rate of 0.33 gives 13.2, which becomes 14. A hero
                // that survived with any hp never comes back at 0.
                curAttr.hp = Mathf.CeilToInt(curAttr.hp * this.stashInfo.hpRate);
            }

            if (this.stashInfo.mpRate != 0)
            {
                curAttr.magic = Mathf.CeilToInt(curAttr.magic * this.stashInfo.mpRate);
            }

            // The saved soul value is added to whatever MagicBltUI already holds; it is not
            // assigned.
            MagicBltUI.IncreaseVal(this.stashInfo.soulVal);

            gearDamage = this.stashInfo.curArmor;
            exp = this.stashInfo.exp;

            //buff增幅
            this.dmgAllBuff = this.stashInfo.dmgAllBuff;
            this.dmgPhyBuff = this.stashInfo.dmgPhyBuff;
            this.dmgMagBuff = this.stashInfo.dmgMagBuff;

            //伤害减免
            this.takeDmgAllDebuff = this.stashInfo.takeDmgAllDebuff;
            this.takeDmgPhyDeuff = this.stashInfo.takeDmgPhyDeuff;
            this.takeDmgMagDebuff = this.stashInfo.takeDmgMagDebuff;


            //副作用属性
            CurseAffix.curseVal = this.stashInfo.curseVal;
            CurseAffix.overlapCount = this.stashInfo.curseOverlapCount;
            // Runs after both curse fields are set, so CurseAffix initialises from the restored
            // values rather than the defaults.
            CurseAffix.ForceInit();

            EtchAffix.etchVal = this.stashInfo.etchVal;
            EtchAffix.overlapCount = this.stashInfo.etchOverlapCount;

            WeakenAffix.weakenVal = this.stashInfo.weakenVal;
            WeakenAffix.overlapCount = this.stashInfo.weakenOverlapCount;


            // Statistics are replaced only when the stash carries them, so an older save without
            // them keeps the current totals.
            if (this.stashInfo.statisticsObj != null)
            {
                DataStatistics.total = this.stashInfo.statisticsObj;
            }
        }
    }

    /// <summary>
    /// Restores carried props from two parallel comma-separated lists: the type names and the
    /// remaining counts at the same positions. For example, with the type list "A,B" and the count
    /// list "2,1", prop A returns with 2 uses and prop B with 1. Arena runs and missing stashes
    /// skip it.
    /// </summary>
    protected void LoadAffixSktSkill()
    {
        if (GameData.isFromArena || this.stashInfo == null)
        {
            return;
        }

        string propTypeStr = this.stashInfo.propTypeStr;
        string propLeftCountStr = this.stashInfo.propLeftCountStr;

        if (propTypeStr.Length > 0)
        {
            string[] propTypeArr = propTypeStr.Split(new char[] { ',' });
            string[] propLeftCountArr = propLeftCountStr.Split(new char[] { ',' });

            for (int i = 0; i < propTypeArr.Length; i++)
            {
                string _propTypeStr = propTypeArr[i];

                // Skips empty entries, such as the one a trailing comma leaves at the end of the
                // list.
                if (_propTypeStr != null && _propTypeStr.Length > 0)
                {
                    // Enum.Parse throws ArgumentException if a saved name is no longer a PropType
                    // member, which aborts the rest of the restore.
                    PropType _propType = (PropType)Enum.Parse(typeof(PropType), _propTypeStr);

                    // The count is read by the same index i, so both lists must have been written
                    // in the same order by StashSave.
                    PropUIManager.AddPropBy(PropItem.GetPropAttrByType(_propType), int.Parse(propLeftCountArr[i]));
                }
            }
        }
    }

    /// <summary>
    /// Wipes every saved-run key: the hero stash, the game stash and one key per god in
    /// GameData.godMap. It also sets the main god type to unknown, so the next Start finds nothing
    /// to restore.
    /// </summary>
    static public void StashReset()
    {
        PlayerPrefs.SetString("HeroStash", string.Empty);
        PlayerPrefs.SetString("GameStash", string.Empty);
        GameData.SetCurrentMainGodType(GodType.eUnkonw);
        foreach (GodType type in GameData.godMap.Keys)
        {
            PlayerPrefs.SetString(type.ToString(), string.Empty);
        }
    }

    /// <summary>
    /// Restores learned skills from the comma list saved by StashSave. An arena run resets the
    /// skill bar instead, because each arena round starts fresh.
    /// </summary>
    protected void GodLoad()
    {
        // Checked before the null test, so an arena hero has its skills reset even when no stash
        // exists.
        if (GameData.isFromArena)
        {
            SkillUI.resetSkill();
            return;
        }

        if (this.stashInfo == null)
        {
            return;
        }

        string learnedSkillTypeStr = this.stashInfo.learnedSkillTypeStr;

        // An empty list means no skills were saved. Empty pieces are skipped, and an unknown name
        // makes Enum.Parse throw.
        if (learnedSkillTypeStr.Length > 0)
        {
            string[] listStr = learnedSkillTypeStr.Split(new char[] { ',' });

            for (int i = 0; i < listStr.Length; i++)
            {
                string _skillTypeStr = listStr[i];

                if (_skillTypeStr != null && _skillTypeStr.Length > 0)
                {
                    SkillType skillType = (SkillType)Enum.Parse(typeof(SkillType), _skillTypeStr);
                    SkillUI.learnSkill(HeroSkillTemplete.GetSkillByType(skillType), true);
                }
            }
        }
    }

    //根据保存的神信息恢复各个神的状态和等级
    public void GodStash()
    {
        // Rebuilds every god's level from its saved entry. The currently chosen god gets unlock
        // level 0 and is raised curLvl times. Any other god is skipped below level 2; otherwise it
        // gets unlock level 1 and is raised curLvl - 1 times. Example: another god saved at level
        // 3 is raised twice; the chosen god at 3 is raised three times.
        GodType godType = GameData.GetOriginGodType();

        //如果当前没有选择神，直接返回
        if (godType == GodType.eUnkonw)
        {
            return;
        }

        foreach (GodType type in GameData.godMap.Keys)
        {
            string godStashStr = PlayerPrefs.GetString(type.ToString(), string.Empty);

            // Gods without a saved entry keep their default state.
            if (godStashStr.Length == 0)
            {
                continue;
            }

            GodStashInfo godStashInfo = XmlWork.Convert2Obj<GodStashInfo>(godStashStr);

            if (godStashInfo == null)
            {
                continue;
            }

            //临时变量
            int unLockLevel = 1;
            bool isCurrentGod = false;
            int level = godStashInfo.curLvl;

            if (godType == type)
            {
                unLockLevel = 0;
                isCurrentGod = true;
            }

            GodAttribute temGod = GameData.godMap[type];
            // The betrayal flag is restored before the level checks, so it holds even for a
            // non-current god skipped for a low level.
            temGod.isBetrayal = godStashInfo.isBetrayal;

            if (isCurrentGod == false)
            {
                //祝福失败，用小于3的祝福会导致游戏难度过大，所有不给雷亚、伊兹梅尔这种半吊子神祝福失败的机会，直接设置为+1祝福
                if (level < 2)
                {
                    continue;
                }
                //当前已经解锁神的等级降低1层
                level--;
            }

            // Set before the Sati loop, so each raise starts from the restored unlock level.
            temGod.SetUnLockLevel(unLockLevel);

            //设置当前的神等级
            for (int i = 0; i < level; i++)
            {
                // Sati receives whether this is the chosen god, so the current god and the others
                // are raised in their own way.
                temGod.Sati(isCurrentGod);
            }
        }
    }


    protected override void Update()//帧率计数器
    {
        // The counter runs 1 to 25: on reaching 25 it wraps to 0 and is incremented again in the
        // same frame.
        if (this.heroFrameCount > 24)
        {
            heroFrameCount = 0;
        }
        heroFrameCount++;

        // God mode refills hp, mp and the magic bar every frame and forces the alive state before
        // Relive runs.
        if (this.isGodMode)
        {
            this.curAttr.hp = this.fullAttr.GetFullHp();
            this.curAttr.magic = this.fullAttr.GetFullMp();

            MagicBltUI.IncreaseValToMax();

            this.state = ActorState.eAlive;
        }

        // Runs every frame; see Relive for how god mode and AltarAuxiliary share the dead case.
        this.Relive();

        // A hero who died in a sub-arena that the player has still won is revived at full hp and
        // sent back to the main scene. The previous scene's objects are hidden during the shift
        // and shown again afterwards.
        if (this.state == ActorState.eDied && GameData.curSceneType == SceneType.eSubArena && ArenaScene.getisExecPlayerWin())
        {
            this.state = ActorState.eAlive;
            this.NewLevel(1);

            //隐藏场景中的物体
            GameData.preScene.SetActive(false);

            //把英雄重置到开始的位置
            GameData.ShiftSceneProcedure(SceneType.eMain);

            //重新显示场景中的物体
            GameData.preScene.SetActive(true);
        }

        // Runs before the HUD refresh, so the labels show values after this frame's base update.
        base.Update();

        string attackStr;
        EquipAttribute offHandEquip = equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;

        // Dual wielding an offensive off-hand shows both maximum attacks, as in "12/7". Otherwise
        // only the main hand's value is shown.
        if (offHandEquip != null && offHandEquip.type == EquipType.eOffensive)
        {
            attackStr = this.GetAttackPower(EquipSlot.eMainHand, true).ToString() + "/" + this.GetAttackPower(EquipSlot.eHelpHand, true).ToString();
        }
        else
        {
            attackStr = this.GetAttackPower(EquipSlot.eMainHand, true).ToString();
        }

        this.attackLabel.text = attackStr;

        //更新ui界面
        string curHpStr = curAttr.hp.ToString();
        // hp text and bar are written only when the text changes. The mp bar below is written
        // every frame.
        if (this.hpLabel.text != curHpStr)
        {
            this.hpLabel.text = curHpStr;
            this.hpBar.value = 1f * curAttr.hp / this.fullAttr.GetFullHp();

        }

        // The full-health effect is visible exactly while current hp equals full hp.
        this.hpEffect.SetActive(curAttr.hp == this.fullAttr.GetFullHp());

        string armorStr = gearDamage.ToString();

        if (this.armorLabel.text != armorStr)
        {
            this.armorLabel.text = armorStr;

        }

        this.coinLabel.text = GameData.userProperty.goldCoins.ToString();
        this.tokenCoinLabel.text = GameData.userProperty.tokenCoins.ToString();
        this.mpLabel.text = curAttr.magic.ToString();
        this.mpBar.value = 1f * curAttr.magic / this.fullAttr.GetFullMp();
        // The experience background sprite is picked by level, so each reachable level needs a
        // matching sprite.
        this.expBackground.spriteName = "lv_bg_back_" + level.ToString();
        this.expBar.fillAmount = GetExpProgress();

        UIButton UISwitchWeaponButton = this.switchWeaponBtn;
        // The button sprite shows which weapon set is in use: the second set while backups are
        // worn.
        string isUsingBackupEquipStr = this.isUsingBackupEquip ? "shift_btn_2_addtive" : "shift_btn_1_addtive";

        UISwitchWeaponButton.normalSprite = isUsingBackupEquipStr;

        AudioBackgroundMusic heartBg = Singleton2Mono<AudioManager>.GetInstance().GetHeartBg();
        // Heartbeat volume is 0 when dead, 1 at 30% hp or below (together with the danger
        // tooltip), and 0 otherwise.
        if (this.state == ActorState.eDied)
        {
            if (heartBg != null)
            {
                heartBg.originVolume = 0f;
            }
        }
        else if (this.hpRate <= 0.3f)
        {
            CommonTooltip.Instance.ShowDangerous(true);

            if (heartBg != null)
            {
                heartBg.originVolume = 1f;
            }
        }
        else
        {
            CommonTooltip.Instance.ShowDangerous(false);
            if (heartBg != null)
            {
                heartBg.originVolume = 0f;
            }
        }
    }

    /// <summary>
    /// Ends the run on final death. It closes any dialogue, runs base.GameOver and sets hp to 0. It
    /// then opens the mask grids, wipes the saved run, starts the camera effect and the game-over
    /// tooltip, and flags both backpack shops to refresh.
    /// </summary>
    public override void GameOver()
    {
        Singleton2Mono<EventDispatcher>.GetInstance().OnDialogueEnd();

        base.GameOver();

        //倒地HP为0
        this.curAttr.hp = 0;

        // The tutorial skips opening all masks, but the loop below still opens every active grid.
        if (!GameData.isTutorial)
        {
            MaskControl.instance.OpenAllMask();
        }

        //删除没用的格子
        for (int i = 0; i < GameData.maskGridList.Count; i++)
        {
            // Only grids whose GameObject is active are opened.
            MaskGrid mask = GameData.maskGridList[i];
            if (mask.gameObject.activeSelf)
            {
                mask.OnlyOpenGrid();
            }
        }

        //endGame,stashReset
        Hero.StashReset();

        //游戏结束,老冒险岛的画面
        BackpackInit.Instance.cameraFx.Begin();
        //提示游戏结束
        CommonTooltip.Instance.ShowGameOver(true, false);

        // Both shops rebuild their stock the next time they are shown.
        BackpackEquipShopPanel.SetRefresh(true);
        BackpackPropShopPanel.SetRefresh(true);
    }

    /// <summary>
    /// Fills the end-of-run statistics record: end time, hero name, final level and final floor.
    /// </summary>
    protected void DataUploadDelegate()
    {
        DataStatistics.data.endTime = DateTime.Now.ToString();
        DataStatistics.data.avatarName = this.actorName;
        DataStatistics.data.finalLvl = this.level;
        DataStatistics.data.finalFloor = GameData.curLvlPoint;
    }

    /// @brief 重置英雄属性恢复成初级数据
    private void ResetHeroData()
    {
        // Returns the hero to a fresh level-1 state. It clears temporary affix data, restores the
        // five base stats from the clone whose id matches, zeroes attribute and talent points and
        // (outside the tutorial) grants the level-5 gifts. It also resets the user's level record
        // and statistics, reloads daily quests and re-registers the hero with GameData.
        DataFactory.RefreshData();
        PropPool.needFrushCount = 0;
        this.ClearTemporaryData();
        this.level = 1;
        this.exp = 0;

        for (int i = 0; i < GameData.heroAttrCloneList.Count; i++)
        {
            HeroAttrClone clone = GameData.heroAttrCloneList[i];
            // Only the first clone with this hero's id is used. With no match, the base stats stay
            // as they are.
            if (clone.id == this.id)
            {
                baseAttr.hp = clone.baseAttr.hp;
                baseAttr.strength = clone.baseAttr.strength;
                baseAttr.dex = clone.baseAttr.dex;
                baseAttr.intelligence = clone.baseAttr.intelligence;
                baseAttr.stamina = clone.baseAttr.stamina;
                break;
            }
        }

        attrPoints = 0;
        geniusPoints = 0;

        //教程第二阶段英雄属性重置
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            //添加提升5级奖励的属性点和各种附属属性
            DataFactory.GetAdvancedLevelGifts(5);
        }

        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, 0);

        //重置统计数据
        DataStatistics.Reset();


        DataFactory.ReloadDaliyQuestData();
        GameData.AddAutoActor(this);
    }

    public void PlayerDie(OnChangeSceneBefore onLoadSceneBefore = null)
    {
        // Rebuilds the current scene after a death. GodStash and StashSave run first so the god
        // and hero state are recorded, then the level point advances and the same scene type is
        // loaded again.
        OnChangeSceneBefore del = delegate
        {
            this.GodStash();
            this.StashSave();//加载关卡前保存一次信息

            // Advanced before the scene shift, so the reloaded scene uses the new level point.
            GameData.UpdateCurLvlPoint();

            GameData.ShiftSceneProcedure(GameData.curSceneType);

            HelpBehavior.GetInstance().StopRoundEndTimer();

            // Outside the tutorial the saved run is wiped and the level layout is rebuilt. The
            // tutorial only reopens its masks.
            if (!GameData.isTutorial)
            {
                StashReset();
                MaskControl.instance.OpenAllMask();

                //关卡信息初始化，比如怪物出生位置,怪物类型,障碍物位置等
                LevelManager.GetInstance().InitLevelScene();
            }
            else
            {
                MaskControl.instance.OpenAllMask();
            }

            // Boss attention ends and random affixes are shown for the new layout before the
            // backpack and HUD are rebuilt.
            LevelManager.GetInstance().CallBossAttentionOver();
            LevelManager.GetInstance().ShowRandomAffixSkill();
            
            //背包初始化
            BackpackInit.Instance.InitBackpackInfo();

            //清除通用提示内的倒计时
            CommonTooltip.Instance.ClearToast();

            HelpBehavior.GetInstance().EnableHelpButton(true);

            // Arena runs start every round with a reset skill bar, matching GodLoad.
            if (GameData.isFromArena)
            {
                SkillUI.resetSkill();
            }

            //自动工作
            AutoworkAttr.Work(this);

            //战场回合数UI
            LevelManager.GetInstance().battleNum.Init(this);

            //场景切换动画已经结束，这里是开关，控制是否允许选择别的场景
            GameData.isChangeScene = false;

            // Shows the follow-distance tip for the hero's transform once the scene has settled.
            FloorWalkTipsAssistant.ShowFollowingDistance(3, this.transform, 3f);

        };

        // The whole sequence runs as the reset callback, so it executes only when
        // Loading.ResetScene reaches that point.
        Loading.ResetScene(del);
    }

    /// <summary>
    /// Buys a relive with token coins. On success, the hero is revived at full blood, skill release
    /// states go back to idle and the relive price doubles. On failure, the death sound plays, the
    /// game-over tooltip shows and false is returned.
    /// </summary>
    public bool Resurgent()
    {
        // Pays by passing a negative amount. ChangeTokenCoins refuses if the balance would drop
        // below zero and then changes nothing.
        if(ChangeTokenCoins(- this.reliveTokenCoin))
        {
            GameData.userProperty.UpdateSelf();

            this.state = ActorState.eAlive;
            for (int index = 0; index < this.skillReleaseStateList.Count; index ++)
            {
                this.skillReleaseStateList[index] = SkillReleaseState.eIdle;
            }

            // The object is reactivated before the Appear coroutine starts, because Unity can run
            // coroutines only on an active GameObject.
            gameObject.SetActive(true);

            StartCoroutine(this.Appear(false));
            this.SetBlood(1.0f);

            this.FullCloneRecovery();

            GameData.CalGridToHero();

            // Doubled only after a successful purchase, so hasRelive turns true after the first
            // relive.
            this.reliveTokenCoin *= 2;
            this.ResetHeroPerfect();

            SkillUI.resetState();
            SkillUI.JudgeSkillUIButtonEnabled();
            SkillFxManager.ShowReliveFx();
            return true;
        }
        else
        {
            Debug.Log("No enough token coin");

            Singleton2Mono<AudioManager>.GetInstance().PlayHeroDie();
            //提示游戏结束
            CommonTooltip.Instance.ShowGameOver(true, false);

            return false;
        }
    }

    /// <summary>
    /// Button 0 of the relive alert buys a relive. Button 1 gives up and records the end-of-run
    /// statistics. Any other index does nothing.
    /// </summary>
    public void OnAlertViewBtnClick(AlertViewButton btn)
    {
        if (btn.index == 0)
        {
            this.Resurgent();
        }
        else if (btn.index == 1)
        {
            this.DataUploadDelegate();
            Singleton2Mono<AudioManager>.GetInstance().PlayHeroDie();
            CommonTooltip.Instance.ShowGameOver(true, false);
        }
    }

    public void ResetHeroPerfect()
    {
    }

    /// <summary>
    /// Back on its feet after a won arena: hp at that share of the full hp (1: full).
    /// </summary>
    public void NewLevel(int hpRate)
    {
        SetBlood(hpRate);
    }




    /// @brief 重写装备脱下方法,并处理远程攻击距离
    protected override void UnsetEquipSlotAndHandleSpecialCase()
    {
        // Copies the main hand's range mode before the base unequip runs. An empty main hand
        // leaves rangeMode unchanged.
        EquipAttribute hand = (EquipAttribute)equipList[(int)EquipSlot.eMainHand];

        if (hand != null)
        {
            this.rangeMode = hand.attackRange;
        }

        base.UnsetEquipSlotAndHandleSpecialCase();
    }

    /// <summary>
    /// Finds the "hero_info" object by name and writes level, hp and mp into the child labels named
    /// hero_lvl, hero_hp and hero_mp. The hp child also updates the hp bar. Does nothing if the
    /// object is missing.
    /// </summary>
    protected void ShowHeroBaseInfo()
    {
        GameObject objInfo = GameObject.Find("hero_info");
        if (objInfo != null)
        {
            foreach (Transform temp in objInfo.transform)
            {
                GameObject tempObj = temp.gameObject;
                string tempValue = null;

                UILabel label = tempObj.GetComponent<UILabel>();

                //level
                if (tempObj.name == "hero_lvl")
                {
                    tempValue = this.level.ToString();
                }
                //hp
                if (tempObj.name == "hero_hp")
                {
                    tempValue = curAttr.hp.ToString();

                    this.hpBar.value = 1f * curAttr.hp / this.fullAttr.GetFullHp();
                }

                //mp
                if (tempObj.name == "hero_mp")
                {
                    tempValue = curAttr.magic.ToString();
                }

                if (label && tempValue != null)
                {
                    label.text = tempValue;
                }
            }
        }
    }

    /// @brief 更新装备属性
    public override void RefreshEquipBonus(bool isNewPlayer, bool isAdvancedLevel, bool useBackup = false)
    {
        // Base damage grows by 1 every five levels with integer division: levels 1 to 5 give 1,
        // levels 6 to 10 give 2.
        baseAttr.damage = 1 + (this.level - 1) / 5;

        // With useBackup set, the dex-based hit/dodge rates and the intelligence-based resist are
        // first added back (DressCounteract, DressUnIllusion). The base refresh is then always
        // called with false.
        if (useBackup)
        {
            this.DressCounteract();
            this.DressUnIllusion();
        }

        //装备属性初始化
        base.RefreshEquipBonus(isNewPlayer, isAdvancedLevel, false);

        // Caps the recomputed current attributes through CalAbility before they are shown or used.
        curAttr = (ActorAttribute)CalAbility(curAttr);

        // Runs after the recompute, so the labels and equipment validity reflect the new stats.
        ShowHeroBaseInfo();

        //刷新装备的生效状态
        this.FlushEquipState();

        // New-player refreshes stay silent. All later refreshes notify listeners.
        if (dataChangeEvent != null && isNewPlayer == false)
        {
            dataChangeEvent();
        }

        // Achievement thresholds are checked on the full attributes after each refresh: 400 hp, 20
        // magic, and at least 5 in each of the four stats.
        if (this.fullAttr.hp >= 400)
        {
            //称赞之盾：任意一点第一个达到400血量
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH33);
        }

        if (this.fullAttr.magic >= 20)
        {

            //智慧之盾：任意一点第一个达到20蓝量
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH34);
        }

        //一石四鸟：四个属性都达到5点
        if (this.fullAttr.dex >= 5 && this.fullAttr.stamina >= 5
            && this.fullAttr.strength >= 5 && this.fullAttr.intelligence >= 5)
        {
            //一石四鸟
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH76);
        }


        Debug.Log("base atk => " + GetAttackPower(EquipSlot.eMainHand, true, AttrOperateAction.eGetBase));
        Debug.Log("enhance atk =>" + GetAttackPower(EquipSlot.eMainHand, true, AttrOperateAction.eGetEnhance));
    }

    //副手，会影响前台显示属性和战斗属性，这部份在战斗技能中要特殊处理
    public override void EquipAffected()
    {
        // isDualWield is true only for an offensive off-hand while the help slot is enabled.
        // IsDualWielding instead also requires a main hand and ignores the help slot.
        EquipAttribute offHandEquip = (EquipAttribute)equipList[(int)EquipSlot.eHelpHand];

        if (offHandEquip != null && offHandEquip.type == EquipType.eOffensive && isHelpSlotEnabled)
        {
            this.isDualWield = true;
        }
        else
        {
            this.isDualWield = false;
        }
    }

    /// <summary>
    /// Applies the dual-wield penalty, then the caps, to the attributes passed in and returns the
    /// same object. Example: a dual-wielding hero with hit rate 1.1 drops to 0.85, below the 1.0
    /// cap. A help-hand rate of 1.0 becomes 0.8, under its 0.85 cap. hp is capped at 999.
    /// </summary>
    public BaseAttribute CalAbility(BaseAttribute attr)
    {
        float maxHitRate = 1f;

        float maxHelpHandHitRate = 0.85f;

        // 双持武器命中衰减
        if (this.isDualWield)
        {
            attr.extAttr.hitRate -= 0.25f;
            attr.extAttr.helpHandHitRate -= 0.2f;
        }

        CommonUtils.ClampMax(ref attr.extAttr.hitRate, maxHitRate);
        CommonUtils.ClampMax(ref attr.extAttr.helpHandHitRate, maxHelpHandHitRate);
        CommonUtils.ClampMax(ref attr.extAttr.resistRate, 0.95f);
        CommonUtils.ClampMax(ref attr.extAttr.blkRate, 0.95f);
        CommonUtils.ClampMax(ref attr.extAttr.dodgeRate, 1f);
        CommonUtils.ClampMax(ref attr.hp, 999);

        CommonUtils.CheckMinRate(ref attr.extAttr.hpRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.strengthRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.mpRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.dexRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.staminaRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.intelligenceRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.dodgeRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.blkRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.criticalAtkRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.atkRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.armorRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.mgRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.resistRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.coinRate);
        CommonUtils.CheckMinRate(ref attr.extAttr.helpHandHitRate);
        return attr;
    }

    //当被击杀后触发的逻辑事件
    public override bool OnKillActor(Actor _defenseActor, bool isBatternEnd = true)
    {
        // The base kill handling always runs with the round-end flag true, whatever the caller
        // passed.
        bool isActorDied = base.OnKillActor(_defenseActor, true);

        // A defender that survived can be stunned with chance stunRate: a fresh 3-round, zero-cost
        // HeroStunSkill is owned by the hero and targeted at it.
        if (_defenseActor.state != ActorState.eDied && CommonUtils.RollChance(this.curAttr.extAttr.stunRate))
        {
            SkillBaseAttribute temp = new SkillBaseAttribute();
            temp.mpCost = 0;
            temp.round = 3;
            HeroStunSkill stunSkill = new HeroStunSkill();
            stunSkill.showStateFx = true;
            stunSkill.showChargeFx = false;
            stunSkill.SetSkillAttr(temp);
            stunSkill.SetOwner(this);
            stunSkill.SetTarget(_defenseActor);
        }

        //眩晕+击退
        if (this.HasBuffState(ActorBuffState.eEjection) && CommonUtils.RollChance(0.3f))
        {
            // The ejection buff comes from wielding a wand (SetAttackModeBySlot). With it, 30% of
            // hits also trigger BackOff.
            this.BackOff(_defenseActor);
        }

        return isActorDied;
    }

    /// <summary>
    /// Spreads a knock-back hit to up to two other monsters. The struck monster leads the list,
    /// followed by up to two random others. Their damage shares are half and a quarter of the
    /// main-hand attack value.
    /// </summary>
    public void BackOff(Actor _defenseActor)
    {
        List<Monster> tmpMonList = GameData.GetCanUseListenMonster();

        //击退只在战场上还有两个怪物以上才会触发
        tmpMonList.Remove((Monster)_defenseActor);
        if (tmpMonList.Count > 0)
        {
            List<Monster> attackList = new List<Monster>();
            List<int> dmgList = new List<int>();

            //加入当前被攻击怪
            attackList.Add((Monster)_defenseActor);

            // Example: attack value 9 gives shares FloorToInt(9 / 2) = 4 and FloorToInt(9 / 4) =
            // 2, each then passed through ClampMin.
            int dmg = this.GetAttackValue(EquipSlot.eMainHand);
            //最多两伤害高的目标
            for (int i = 1; i <= 2; i++)
            {
                //比例值于1
                float val = i * 2.0f;
                int fdmg = Mathf.FloorToInt(dmg / val);

                CommonUtils.ClampMin(ref fdmg);
                dmgList.Add(fdmg);
            }

            // Draws random monsters without repeats until the list holds three actors or none
            // remain.
            while (tmpMonList.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, tmpMonList.Count);

                Monster mon = tmpMonList[index];

                attackList.Add(mon);

                tmpMonList.Remove(mon);
                if (tmpMonList.Count <= 0 || attackList.Count >= 3)
                {
                    break;
                }
            }

            // Hands the actors and the damage shares to the knock-back effect, which pairs them
            // up.
            SkillFxManager.ActiveBackOffControl(attackList, dmgList);
        }
    }

    /// @brief 怪响应角色被攻击
    public override bool Defense(Actor _attackActor, EquipSlot _slot, bool hideFight = true)
    {
        // While a puppet stands in front, it takes the hero's hits. The hero only spends alert
        // count and resolves actions.
        bool result = false;

        if (GameData.puppetList.Count > 0)
        {
            Hero.isActionsAllOk = true;

            Actor puppet = (Actor)GameData.puppetList[0];

            // A null first entry falls back to the hero defending normally and skips CheckAlert.
            if (puppet == null)
            {
                return base.Defense(_attackActor, _slot, true);
            }

            //如果小猪第一行动顺序位置被击杀之后，主英雄立刻失去行动权
            if (_attackActor.state == ActorState.eDied)
            {
                // A dead attacker ends the exchange at once, returning true without touching the
                // puppet.
                return true;
            }

            _attackActor.SetAttackModeBySlot(_slot);

            //警戒状态会被取消
            if (this.attackActorCount > 0)
            {
                this.attackActorCount--;
            }

            // The attacker's mode, set from its slot just above, picks which puppet Defense
            // overload runs. Both pass 0 as damage.
            if (_attackActor.attackMode == AttackMode.eMagicAttack)
            {
                result = puppet.Defense(_attackActor, 0, MagicType.eUnknow, _slot, false, true);
            }
            else
            {
                result = puppet.Defense(_attackActor, 0, _slot, false, true);
            }
        }
        else
        {
            result = base.Defense(_attackActor, _slot, true);
        }

        // Runs after either branch so isActionsAllOk can turn true once no attackers remain.
        CheckAlert();

        return result;
    }

    //成功被攻击后执行的事件
    public override int ActorDefenseEvent (AttackMode attackType, int currentDmg)
    {
        // Adds the taken-damage debuffs to an incoming hit. Example: all 1 and physical 2 turn a
        // 5-point physical hit into 8. A magic hit would add only the all and magic values.
        currentDmg += this.takeDmgAllDebuff;

        if(attackType == AttackMode.ePhysicalAttack)
        {
            currentDmg += this.takeDmgPhyDeuff;
        }

        if (attackType == AttackMode.eMagicAttack)
        {
            currentDmg += this.takeDmgMagDebuff;
        }

        return currentDmg;
    }

    /// <summary>
    /// Same puppet redirect as above. Without a puppet, a monster attacker is first recorded on the
    /// mask grid with its avatar sprite. _hideFight is ignored and false is passed down.
    /// </summary>
    public override bool Defense(Actor _attackActor, int _damage, MagicType _magicType, EquipSlot slot, bool _hideFight, bool isAffectState)
    {
        bool result = false;

        if (GameData.puppetList.Count > 0)
        {
            Actor puppet = (Actor)GameData.puppetList[0];

            if (puppet == null)
            {
                return base.Defense(_attackActor, _damage, _magicType, slot, false, true);
            }

            result = puppet.Defense(_attackActor, _damage, _magicType, slot, false, true);
        }
        else
        {
            Monster mon = _attackActor as Monster;
            if (mon != null)
            {
                GameData.AddItem2MaskGrid(mon.avatarComponent.atlas, mon.avatarComponent.spriteName, mon);
            }

            result = base.Defense(_attackActor, _damage, _magicType, slot, false, true);
        }

        return result;
    }

    /// <summary>
    /// Physical twin of the magic overload above, with the same puppet redirect and mask-grid
    /// recording.
    /// </summary>
    public override bool Defense(Actor _attackActor, int _damage, EquipSlot slot, bool _hideFight, bool isAffectState)
    {
        bool result = false;
        if (GameData.puppetList.Count > 0)
        {
            Actor puppet = (Actor)GameData.puppetList[0];

            if (puppet == null)
            {
                return base.Defense(_attackActor, _damage, slot, false, true);
            }

            result = puppet.Defense(_attackActor, _damage, slot, false, true);
        }
        else
        {
            Monster mon = _attackActor as Monster;
            if (mon != null)
            {
                GameData.AddItem2MaskGrid(mon.avatarComponent.atlas, mon.avatarComponent.spriteName, mon);
            }

            result = base.Defense(_attackActor, _damage, slot, false, true);
        }

        return result;
    }

    public override void AtkExecuteEvent(BeAttackStatusType _type, Actor _defenseActor, Actor _attackActor, int _damage, float armor, bool isCritical, MagicType _magicType)
    {
        // The base handler always receives the hero as the defender, whatever was passed as
        // _defenseActor.
        base.AtkExecuteEvent(_type, this, _attackActor, _damage, armor, isCritical, _magicType);
        switch (_type)
        {
            case BeAttackStatusType.ePhysicalHit:

                DebugInfo.SetLoseInfo("Hero Lose:" + _damage + ", MG :" + armor, true);

                // A hit without an attacker uses the unknown magic type for the hit effect.
                if (_attackActor == null)
                {
                    SkillFxManager.ActiveAttackedCtrl(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.ActiveAttackedCtrl(_attackActor.magicType);
                }
                break;
            case BeAttackStatusType.eMagicalHit:

                DebugInfo.SetLoseInfo("Hero Lose:" + _damage + ", Magic Attack", true);

                if (_attackActor == null)
                {
                    SkillFxManager.ActiveAttackedCtrl(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.ActiveAttackedCtrl(_attackActor.magicType);
                }
                break;
            case BeAttackStatusType.eDodge:
                DebugInfo.SetLoseInfo("Hero Dodge", true);

                Singleton2Mono<AudioManager>.GetInstance().PlayAttackHeroMiss();

                SkillFxManager.ActiveDodgeCtrl(true, Vector3.zero);
                break;
            case BeAttackStatusType.eBlock:
                DebugInfo.SetLoseInfo("Hero Block", true);

                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();

                SkillFxManager.ActiveBlockCtrl(true, Vector3.zero);
                break;
            case BeAttackStatusType.eImmune:
                DebugInfo.SetLoseInfo("Hero Immuned", true);

                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();

                SkillFxManager.ActiveBlockCtrl(true, Vector3.zero);
				break;
            case BeAttackStatusType.eArmor:
                {
                    // Converts the armor label's world position into battleLayer3 local space, so
                    // the absorbed-damage number appears over the label.
                    var interpos = Hero.getInstance().battleLayer3.transform.InverseTransformPoint(armorLabel.transform.parent.TransformPoint(armorLabel.transform.localPosition));

                    bool isAttackerCritical = false;

                    if(_attackActor != null)
                    {
                        isAttackerCritical = _attackActor.curBattleStatus.isCritical;
                    }

                    // The attacker's critical flag is passed along; a null attacker counts as not
                    // critical.
                    infoQueue.Enqueue(new InfoShowObject(interpos, _damage.ToString(), Color.white, false, isAttackerCritical));
                    Singleton2Mono<AudioManager>.GetInstance().PlayAttackShield();
                    break;
                }
        }
    }

    /// <summary>
    /// When LevelManager reports a level-up, HeroDatabase advances the hero, the user record
    /// refreshes, and the experience bounds are reloaded for the new level.
    /// </summary>
    protected void HeroLvlFlagRefresh()
    {
        if (LevelManager.PreCheckUpLevel())
        {
            Debug.Log("Hero Upgrade,Level is " + level);
            HeroDatabase.AdvancedLevel(this);

            GameData.userProperty.UpdateSelf();
            minExp = HeroDatabase.GetMinExpVal(level);
            maxExp = HeroDatabase.GetMaxExpVal(level);
        }
    }

    public void AddExp(int _exp)
    {
        if (!this.isCanUpgrade)
        {
            return;
        }

        // Outside normal mode the cap is raised to 50 on each call, before the cap check.
        if (GameData.mode != GameMode.eNormal)
        {
            this.lvlMax = 50;
        }

        // At the cap, experience stops accumulating entirely.
        if (this.level >= this.lvlMax)
        {
            return;
        }

        if (_exp > 0)
        {
            // Rounds up after the bonus: 10 experience with expRate 0.25 gives CeilToInt(12.5) =
            // 13. Zero or negative amounts are ignored.
            exp += Mathf.CeilToInt(_exp * (1 + curAttr.extAttr.expRate));
        }
        else
        {
            return;
        }

        Debug.Log("Exp = " + exp);

        this.HeroLvlFlagRefresh();
    }

    public void ForceLevelUp()
    {
        if (!this.isCanUpgrade)
        {
            return;
        }

        // Puts exp one point past the current level's maximum, so the level-up check that follows
        // sees it as reached.
        exp = HeroDatabase.GetMaxExpVal(level) + 1;

        this.HeroLvlFlagRefresh();
    }

    /// <summary>
    /// A dex of 0 means "use the hero's own dex". isUseTmpAttr selects base dex instead of current dex.
    /// </summary>
    public float CalHeroHitRate(int dex = 0, bool isUseTmpAttr = false)
    {
        // A dex of 0 picks the hero's own dex, so an explicit 0 cannot be evaluated here.
        if (dex == 0)
        {
            if (isUseTmpAttr)
            {
                dex = this.baseAttr.dex;
            }
            else
            {
                dex = this.curAttrDex;
            }
        }

        return CalHeroHitRate(dex);
    }
    
    /// <summary>
    /// Each point of dex adds one percent of hit: 30 dex gives 0.30.
    /// </summary>
    public static float CalHeroHitRate(int _dex)
    {
        return 0.01f * _dex;
    }

    public float CalHeroHelpHandHitRate(int dex = 0, bool isUseTmpAttr = false)
    {
        if (dex == 0)
        {
            if (isUseTmpAttr)
            {
                dex = this.baseAttr.dex;
            }
            else
            {
                dex = this.curAttrDex;
            }
        }

        return CalHeroHelpHandHitRate(dex);
    }

    /// <summary>
    /// Help-hand hit grows at half the main-hand rate: 30 dex gives 0.15.
    /// </summary>
    public static float CalHeroHelpHandHitRate(int _dex)
    {
        return 0.005f * _dex;
    }

    public float CalHeroDodgeRate(int dex = 0, bool isUseTmpAttr = false)
    {
        if (dex == 0)
        {
            if (isUseTmpAttr)
            {
                dex = this.baseAttr.dex;
            }
            else
            {
                dex = this.curAttrDex;
            }
        }

        return CalHeroDodgeRate(dex);
    }

    /// <summary>
    /// Same scale as hit rate: 30 dex gives 0.30 dodge.
    /// </summary>
    public static float CalHeroDodgeRate(int _dex)
    {
        return 0.01f * _dex;
    }

    public float CalHeroResistRate(int intelligence = 0, bool isUseTmpAttr = false)
    {
        if (intelligence == 0)
        {
            if (isUseTmpAttr)
            {
                intelligence = this.baseAttr.intelligence;
            }
            else
            {
                intelligence = this.curAttrIntl;
            }
        }

        return CalHeroResistRate(intelligence);
    }

    /// <summary>
    /// Each point of intelligence adds one percent of resistance.
    /// </summary>
    public static float CalHeroResistRate(int _intelligence)
    {
        return 0.01f * _intelligence;
    }

    /// @brief 枷锁被施加
    public void DressRestrain()
    {
        // Removes the dex-derived share from base hit, help-hand hit and dodge. DressCounteract
        // adds the same amounts back, so the pair cancels as long as base dex has not changed in
        // between.
        baseAttr.extAttr.hitRate -= this.CalHeroHitRate(0, true);
        baseAttr.extAttr.helpHandHitRate -= this.CalHeroHelpHandHitRate(0, true);
        baseAttr.extAttr.dodgeRate -= this.CalHeroDodgeRate(0, true);
    }

    /// @brief 枷锁被解除
    public void DressCounteract()
    {
        // Also called from RefreshEquipBonus when useBackup is set.
        baseAttr.extAttr.hitRate += this.CalHeroHitRate(0, true);
        baseAttr.extAttr.helpHandHitRate += this.CalHeroHelpHandHitRate(0, true);
        baseAttr.extAttr.dodgeRate += this.CalHeroDodgeRate(0, true);
    }

    /// <summary>
    /// Removes the intelligence-derived resistance from base attributes. DressUnIllusion restores
    /// it if base intelligence is unchanged.
    /// </summary>
    public void DressIllusion()
    {
        float hRate = this.CalHeroResistRate(0, true);

        this.baseAttr.extAttr.resistRate -= hRate;
    }
    
    public void DressUnIllusion()
    {
        float hRate = this.CalHeroResistRate(0, true);

        this.baseAttr.extAttr.resistRate += hRate;
    }

    protected override void SetEquipSlotAndHandleSpecialCase(EquipSlot _slot, bool isCheckSlot = true)
    {
        base.SetEquipSlotAndHandleSpecialCase(_slot, isCheckSlot);

        // Damage buffs apply only with isCheckSlot (not to GetAttackValue's reading). Damage never
        // goes below 1.
        if (isCheckSlot)
        {
            // Example: magic damage 5 with dmgMagBuff 2 and dmgAllBuff -10 sums to -3, which the
            // floor below raises to 1.
            if (this.attackMode == AttackMode.eMagicAttack)
            {
                this.curAttr.damage += this.dmgMagBuff;
            }
            else
            {
                this.curAttr.damage += this.dmgPhyBuff;
            }

            this.curAttr.damage += this.dmgAllBuff;

            if (this.curAttr.damage <= 0)
            {
                this.curAttr.damage = 1;
            }
        }
    }

    /// <summary>
    /// Adventurer, barbarian, robbers and vampire give 2, the witch gives 1, and any other type 0.
    /// </summary>
    public int ActorDivineAdditionalAbility()
    {
        int val = 0;
        switch (heroType)
        {
            case HeroType.eBarbarian:
            case HeroType.eRobbers:
            case HeroType.eVampire:
            case HeroType.eAdventurer:
                val = 2;
                break;

            case HeroType.eWitch:
                val = 1;
                break;
        }

        return val;
    }

    public int GetStamina2Hp()
    {
        return stamina2Hp;
    }

    //根据等级和智力得到蓝量
    public static int CalculateVit(int _ath, int _baseAbi, int _level)
    {
        // Example: 5 + 2 * 3 = 11 for a base of 5, a per-level gain of 2 and level 3.
        return _ath + _baseAbi * _level;
    }

    /// <summary>
    /// Critical multiplier by hero type: 1.5 or 2.0 for the listed types, and 0 for any type not
    /// listed.
    /// </summary>
    public override float GetCriticalMultiple()
    {
        float pct = 0f;
        switch (this.heroType)
        {
            case HeroType.eAdventurer:
                pct = 1.5f;
                break;
            case HeroType.eBarbarian:
                pct = 2.0f;
                break;
            case HeroType.eWitch:
                pct = 2.0f;
                break;
            case HeroType.eVampire:
                pct = 1.5f;
                break;
            case HeroType.eRobbers:
                pct = 2.0f;
                break;
        }

        return pct;
    }

    /// <summary>
    /// Fills the first empty backpack slot and returns its index, or -1 when no slot is empty. The
    /// list never grows.
    /// </summary>
    public int AddItem2Backpack(EquipAttribute eqAttr)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == null)
            {
                itemList[i] = eqAttr;
                return i;
            }
        }

        return -1;
    }

    // Whether the backpack or the worn equipment already holds this item.
    public bool ExistEquipmentById(EquipAttribute attr)
    {
        // Compares by userEquipId and skips empty slots in the backpack and in both equipment
        // sets.
        foreach (ArrayList list in new ArrayList[] { itemList, equipList, backupEquipList })
        {
            foreach (EquipAttribute eq in list)
            {
                if (eq != null && eq.userEquipId == attr.userEquipId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public int GetNullItemSlotCount()
    {
        int count = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == null)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Equips the item directly when its slot is empty, the item is present and the hero meets its
    /// requirements. It registers the item in the database, puts it on and records it as worn. A
    /// false result means the item was not worn and the caller must find backpack room.
    /// </summary>
    public bool IsEnoughSpace4ChestEquip(EquipAttribute attr)
    {
        EquipSlot slot = BackpackItemSlot.ChangeSlotType(attr.slot);

        //可以穿戴的物品判断依据
        if (BackpackSlot.IsEquipExist(attr) && equipList[(int)slot] == null && attr.IsfitRequire(this))
        {
            EquipAttribute handEquip = equipList[(int)EquipSlot.eMainHand] as EquipAttribute;

            //主手为双手武器时，不穿戴副手装备
            if (slot == EquipSlot.eHelpHand && BackpackSlot.IsEquipExist(handEquip) && handEquip.weaponByHand == WeaponByHand.eTwoHanded)
            {
                // A help-hand item is refused while the main hand holds a two-handed weapon.
                return false;
            }

            // The database id is assigned before PutOn, so the worn record refers to a stored
            // item.
            int userEquipId = EquipDatabase.InsertOne(this.userHeroId, attr);

            attr.userEquipId = userEquipId;
            attr.owner = this;

            equipList[(int)slot] = attr;
            attr.PutOn(true);

            // Stores the item as worn, under the weapon set currently in use.
            EquipDatabase.EquipEquip(attr.userEquipId, true, this.isUsingBackupEquip, slot);

            return true;
        }

        return false;
    }

    public bool ChangeProperty(int coinCount, bool isBattleEarned = true)
    {
        if (coinCount >= 0)
        {
            int count = coinCount;
            if (isBattleEarned)
            {
                // Battle earnings get the coin-rate bonus plus GameData.cl_coin: 10 coins with
                // coinRate 0.2 and cl_coin 1 give CeilToInt(12) + 1 = 13.
                count = Mathf.CeilToInt(coinCount * (1 + curAttr.extAttr.coinRate)) + GameData.cl_coin;
            }

            GameData.userProperty.goldCoins += count;
            DataStatistics.data.gainedCoins += count;
            return true;
        }
        else
        {
            // A spend that would take gold below zero is refused with nothing changed.
            if (GameData.userProperty.goldCoins + coinCount < 0)
            {
                return false;
            }

            GameData.userProperty.goldCoins += coinCount;
            // usedCoins grows by the amount spent, since coinCount is negative here.
            DataStatistics.data.usedCoins -= coinCount;
			return true;
        }
    }
    
    public bool ChangeTokenCoins(int keyCount)
    {
        // Refused when the balance would go below zero. Positive amounts always succeed and count
        // as gained; negative ones count as used.
        if (GameData.userProperty.tokenCoins + keyCount < 0)
        {
            return false;
        }
        else
        {
            GameData.userProperty.tokenCoins += keyCount;

            if (keyCount >= 0)
            {
                DataStatistics.data.getTokenCoins += keyCount;
            }
            else
            {
                DataStatistics.data.usedTokenCoins -= keyCount;
            }

            return true;
        }
    }

    /// <summary>
    /// 领取宝箱的奖励
    /// </summary>
    /// <returns><c>true</c>, if treasure box was picked, <c>false</c> otherwise.</returns>
    /// <param name="attr">Attr.</param>
	public bool PickTreasures(TreasureBoxAttr attr)
    {
        // Coins and tokens are zeroed on the box after collecting, so a second pick of the same
        // box adds nothing more.
        if (attr.coinNum > 0)
        {
            ChangeProperty(attr.coinNum, true);
            Debug.Log("Coin num in treasure box : " + attr.coinNum);
            attr.coinNum = 0;
        }

        if (attr.tokenCoins > 0)
        {
            ChangeTokenCoins(attr.tokenCoins);
            Debug.Log("Token Coins num in treasure box : " + attr.tokenCoins);
            attr.tokenCoins = 0;
        }

        // Walks backwards so RemoveAt does not shift items not yet visited.
        for (int i = attr.equipList.Count - 1; i >= 0; i--)
        {
            EquipAttribute eqAttr = attr.equipList[i];

            // Worn pieces leave the box at once. Others go to the backpack when a slot is free.
            if (IsEnoughSpace4ChestEquip(eqAttr))
            {
                attr.equipList.RemoveAt(i);
                continue;
            }

            if (itemList.Contains(null))
            {
                Debug.Log("Equip in treasure box : " + eqAttr.name);

                int userEquipId = EquipDatabase.InsertOne(this.userHeroId, eqAttr);
                eqAttr.userEquipId = userEquipId;
                eqAttr.owner = this;
                this.AddItem2Backpack(eqAttr);
                attr.equipList.RemoveAt(i);
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_backpack_full"), 3f);
                // With the backpack full, the rest of the equipment stays in the box and false is
                // returned. The coins and tokens collected above remain collected.
                return false;
            }
        }

        return true;
    }

    public void AddStars(SceneStarType mainType, SceneStarSubType subType, int number = 1)
    {
        RuneStoneManager.AddStarGotBy(mainType, subType, number);
    }

    //使用吸血魔法水瓶
    public void useMagicBottle(float percentage, int curval)
    {
        // Adds a permanent hp-rate bonus (which recomputes attributes) and mp, then toasts both
        // values.
        AddExtraHpRate(percentage);
        IncreaseMagicVal(curval);

        CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_use_magic_bottle"), percentage, curval), 3f);
    }

    public bool IsDualWielding()
    {
        // True for a main hand together with an offensive off-hand. Unlike EquipAffected it
        // ignores whether the help slot is enabled.
        EquipAttribute handEquip = equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
        EquipAttribute offHandEquip = equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;

        if (handEquip != null && offHandEquip != null && offHandEquip.type == EquipType.eOffensive)
        {
            return true;
        }

        return false;
    }

    public bool HasRemoteWeapon()
    {
        // True if any worn slot holds a remote-range item.
        if (this.equipList == null || this.equipList.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < this.equipList.Count; i++)
        {
            EquipAttribute eqAttr = this.equipList[i] as EquipAttribute;

            if (eqAttr == null)
            {
                continue;
            }

            if (eqAttr.attackRange == AttackRange.eRemote)
            {
                return true;
            }

        }

        return false;
    }

    //获取经验值条的经验进度比例
    public float GetExpProgress()
    {
        // Example: minExp 100, maxExp 200 and exp 150 give 0.5.
        int radio = exp - minExp;
        int total = maxExp - minExp;
        return 1f * radio / total;
    }

    /// <summary>
    /// Full recovery only once the current level point has reached the given floor.
    /// </summary>
    public bool RecoverFullyFromFloor(int floor)
    {
        if (GameData.curLvlPoint >= floor)
        {
            FullCloneRecovery();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Refused when hp and mp are both already full.
    /// </summary>
    public bool DrinkMagicBottle(float val, int mp)
    {
        float percent = 1f * curAttr.hp / this.fullAttr.GetFullHp();

        // Refused only when both hp and mp are full; one being full is enough to proceed.
        if (percent >= 1f && curAttr.magic == this.fullAttr.GetFullMp())
        {
            return false;
        }

        // Heals a floored share of full hp: val 0.3 of 45 gives 13.
        IncHp(Mathf.FloorToInt(val * this.fullAttr.GetFullHp()));
        IncreaseMagicVal(mp);
        return true;
    }

    public bool UseExpelDarkness(float val, int mp)
    {
        // Needs at least the mp cost and hp below full; then pays the mp and grants a permanent
        // hp-rate bonus.
        if (curAttr.magic < mp || curAttr.hp == this.fullAttr.GetFullHp())
        {
            return false;
        }

        DecreaseMP(mp);
        AddExtraHpRate(val);
        return true;
    }

    /// <summary>
    /// The rate accumulates on bonusAttr, and the refresh recomputes full and current attributes
    /// from it.
    /// </summary>
    public void AddExtraHpRate(float rate)
    {
        bonusAttr.extAttr.hpRate += rate;
        RefreshEquipBonus(false, false, false);
    }

    /// <summary>
    /// Every gain adds the static extraMagicVal: 3 mp with a bonus of 2 gives 5. IncreaseMP does
    /// not add it.
    /// </summary>
    public override void IncreaseMagicVal(int mpVal)
    {
        mpVal = mpVal + Hero.extraMagicVal;
        base.IncreaseMagicVal(mpVal);

        SkillFxManager.ActiveMPProgressIncCtrl();
    }

    public override void DecreaseMP(int _mpVal)
    {
        base.DecreaseMP(_mpVal);

        SkillFxManager.ActiveMPProgressDecCtrl();
    }

    public override void IncreaseMP(int _mpVal)
    {
        base.IncreaseMP(_mpVal);

        SkillFxManager.ActiveMPProgressIncCtrl();
    }

    /// <summary>
    /// Battle centre in layer-2 space, keeping the hero's own z.
    /// </summary>
    public override Vector3 GetBattleMidPos()
    {
        return new Vector3(GameMacro.MIDDLE_POINT_POS_IN_LAYER2_X, GameMacro.MIDDLE_POINT_POS_IN_LAYER2_Y, transform.localPosition.z);
    }

    /// <summary>
    /// 根据手持装备设置攻击模式和相关状态
    /// </summary>
    /// <param name="slot">Slot.</param>
    public override void SetAttackModeBySlot(EquipSlot slot)
    {
        // While enchanting, the attack mode and the weapon buffs are left untouched.
        if (this.isEnchanting)
        {
            return;
        }

        switch (slot)
        {
            case EquipSlot.eMainHand:
            case EquipSlot.eHelpHand:
                // A hand slot copies attack mode and magic type from its item. General remote
                // weapons ignore armor, and wands grant the ejection buff used by OnKillActor.
                EquipAttribute hand = (EquipAttribute)equipList[(int)slot];

                if (hand != null)
                {
                    this.attackMode = hand.attackMode;
                    this.magicType = hand.magicType;

                    //处理不受装甲影响之词条
                    if (hand.classType == EquipClassType.eGeneralRemoteClass)
                    {
                        this.SetBuff(ActorBuffState.eArmorIgnorByWeapon);
                    }
                    else
                    {
                        this.RemoveBuff(ActorBuffState.eArmorIgnorByWeapon);
                    }

                    if (hand.subType == EquipSubType.eWand)
                    {
                        this.SetBuff(ActorBuffState.eEjection);
                    }
                    else
                    {
                        this.RemoveBuff(ActorBuffState.eEjection);
                    }
                }
                else
                {
                    // An empty hand drops both weapon buffs but keeps the previous attack mode.
                    this.RemoveBuff(ActorBuffState.eArmorIgnorByWeapon);
                    this.RemoveBuff(ActorBuffState.eEjection);
                }
                break;

            default:
                // Any slot other than the hands resets to a plain physical attack.
                this.attackMode = AttackMode.ePhysicalAttack;
                this.magicType = MagicType.eUnknow;
                break;
        }
    }

	/// <summary>
	/// Gives the duplicate half the hero's current hp, rounded up (25 gives 13), and half its
	/// current resistance, both written to the duplicate's base attributes.
	/// </summary>
	public void duplicateHero(ref Actor dupAttr)
	{
		if (dupAttr == null)
			return;

		dupAttr.baseAttr.hp = Mathf.CeilToInt(this.curAttr.hp * 0.5f);
		dupAttr.baseAttr.extAttr.resistRate = this.curAttr.extAttr.resistRate * 0.5f;
	}

	/// <summary>
	/// 读取英雄属性系数表
	/// </summary>
	/// <param name="type">Type.</param>
	public static int[,] LoadSkillRatioMat(HeroType type)
	{
		// The same GameMacro matrix is returned for every hero type.
		return GameMacro.heroSkillRatioMat;
	}

	/// @brief 计算装备转化后的攻击力
	protected int CalAttackPower (int _oringinAttack, bool _isMax,AttackMode attackType, bool _noBonus = false)
	{
		// Example: 10 attack with atkRate 0.25 gives 12.5, rounded up to 13 for the maximum or
		// down to 12 for the minimum.
		float bonusRate = _oringinAttack * (1f + fullAttr.extAttr.atkRate);

		if (_isMax)
		{
			_oringinAttack = Mathf.CeilToInt(bonusRate);
		}
		else
		{
			_oringinAttack = Mathf.FloorToInt(bonusRate);
		}

		// Flat buffs are added unless _noBonus; magic attacks use the magic buff and others the
		// physical one.
		if (!_noBonus)
		{
            //buff计算
            _oringinAttack += dmgAllBuff;

			if (attackType == AttackMode.eMagicAttack) {
				_oringinAttack += dmgMagBuff;
			} else {
				_oringinAttack += dmgPhyBuff;
			}
		}

		// Capped at 999 before the achievement check, so values between 101 and 999 and the capped
		// value all unlock it.
		CommonUtils.ClampMax (ref _oringinAttack, 999);

		if (_oringinAttack > 100) {
			//毒藤之王：当你的攻击力大于100
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH77);
		}

		return _oringinAttack;
	}

    /// @brief 获取到当前攻击强度
    public int GetAttackPower(EquipSlot slot, bool isMax, AttrOperateAction opType = AttrOperateAction.eGetAll)
    {
        //保留参数
        AttackMode meleeAttackType = AttackMode.ePhysicalAttack;
        // Combines base damage (at least 1) with the item in the given slot. eGetBase returns base
        // damage scaled by atkRate without buffs. eGetEnhance returns the weapon part with buffs.
        // The default returns both together, floored at 1. Example: base 2, weapon maximum 8 plus
        // bonus 2, atkRate 0.5, no buffs: (2 + 10) * 1.5 = 18.
        int tmpDamage = this.baseAttr.damage > 0 ? this.baseAttr.damage : 1;

        int baseVal = CalAttackPower(tmpDamage, isMax, meleeAttackType, true);

        //只要基本数据
        if (opType == AttrOperateAction.eGetBase)
        {
            return baseVal > 0 ? baseVal : 1;
        }

        //获取到装备伤害属性
        int handAtk = 0;
        EquipAttribute wearEquip = null;
        if (slot != EquipSlot.eNull)
        {
            wearEquip = equipList[(int)slot] as EquipAttribute;
            // Invalid items (worn without meeting requirements) contribute nothing, and the attack
            // mode stays physical.
            if (wearEquip != null && wearEquip.isValid)
            {
                int curAttackPower = 0;
                if (isMax)
                {
                    curAttackPower = wearEquip.GetMaxATK();
                }
                else
                {
                    curAttackPower = wearEquip.GetMinATK();
                }

                handAtk = curAttackPower
                    + wearEquip.GetAttrBonus();
                meleeAttackType = wearEquip.attackMode;
            }
        }

        //得到装备攻击的加成效果
        int weaponBonusVal = CalAttackPower(handAtk, isMax, meleeAttackType);

        if (opType == AttrOperateAction.eGetEnhance)
        {
            return weaponBonusVal;
        }

        // The sum goes through CalAttackPower once, so buffs count once rather than once per part.
        int sum = CalAttackPower(tmpDamage + handAtk, isMax, meleeAttackType);
        return sum > 0 ? sum : 1;
    }

    /// <summary>
    /// Actions count as finished only when no attacker is pending and every monster attack is done.
    /// </summary>
    public override void CheckAlert()
    {
        if (attackActorCount <= 0 && MonsterBase.isAllAttacksDone)
        {
            Hero.isActionsAllOk = true;
        }
    }

    public override IEnumerator PlayAtkAnim(bool isFromRoundEnd = true)
    {
        yield return StartCoroutine(base.PlayAtkAnim(isFromRoundEnd));
    }

    /// <summary>
    /// isRoundEnd is set before the base animation, which always runs with false.
    /// </summary>
    public override IEnumerator PlayBeAtkAnim(bool isBattleEnd)
    {
        this.isRoundEnd = true;
        yield return StartCoroutine(base.PlayBeAtkAnim(false));
        yield return 0;
    }

    public override IEnumerator RunRoundEndAffixes()
    {
        this.isRoundEnd = true;
        yield return StartCoroutine(base.RunRoundEndAffixes());
        yield return 0;
    }

    /// <summary>
    /// Holds isRoundEnd true for the hit animation and clears it afterwards, so the flag covers
    /// only the monster's turn.
    /// </summary>
    public IEnumerator DelayRoundEndForMonster()
    {
        this.isRoundEnd = true;
        yield return StartCoroutine(base.PlayBeAtkAnim(false));
        this.isRoundEnd = false;
    }

    /// <summary>
    /// 怪物等待英雄行动
    /// </summary>
    public static void RoundEndForMonster()
    {
        // Ends the hero's wait: stops the round timer and runs the boss-floor round. A living hero
        // plays the delayed animation; otherwise actions are marked finished directly.
        HelpBehavior.GetInstance().StopRoundEndTimer();
        GameData.RunBossFloorRound();
        Hero hero = Hero.getInstance();
        if (hero != null && hero.state != ActorState.eDied)
        {
            hero.StartCoroutine(hero.DelayRoundEndForMonster());
        }
        else
        {
            Hero.isActionsAllOk = true;
        }
    }

    /// <summary>
    /// The backup item goes through the same caps as the hero's attributes before it is returned.
    /// </summary>
    public override EquipAttribute GetBackupEquip(AttrOperateAction opType = AttrOperateAction.eGetAll)
    {
        EquipAttribute attri = base.GetBackupEquip(opType);
        return (EquipAttribute)CalAbility(attri);
    }

    /// <summary>
    /// Cost of a number of points at the stamina2Hp rate: 3 points at 10 give 30.
    /// </summary>
    public int GetNeededMp(int point)
    {
        return point * GetStamina2Hp();
    }

    /// <summary>
    /// Hit gained from the last point count of dex: with the 1% scale, 5 points give 0.05.
    /// </summary>
    public float GetHitRatio(int point)
    {
        return CalHeroHitRate(curAttrDex, false) - CalHeroHitRate(curAttrDex - point);
    }

    public float GetDodgeRatio(int point)
    {
        return CalHeroDodgeRate(curAttrDex, false) - CalHeroDodgeRate(curAttrDex - point);
    }

    public float GetResistRatio(int point)
    {
        return CalHeroResistRate(curAttrIntl, false) - CalHeroResistRate(curAttrIntl - point);
    }

    /// <summary>
    /// Converts a stat into its equipment limit with EquipAttribute's per-point factors.
    /// </summary>
    public int GetStrPoint4MaxCarry(int strength)
    {
        return EquipAttribute.STR_2_PHY_CLOSE * strength;
    }

    public int GetAgiPoint4PhyMax(int dex)
    {
        return EquipAttribute.DEX_2_PHY_REMOTE * dex;
    }

    public int GetIntelPoint4MagMax(int intl)
    {
        return EquipAttribute.INTL_2_MAG_REMOTE * intl;
    }

    /// <summary>
    /// Static shortcut that needs a live hero; with none, getInstance returns null.
    /// </summary>
    public static void ResetLockedSkillbarSlots()
    {
        Hero.getInstance().ResetLockedSlots();
    }

    /// <summary>
    /// On each floor the skill bar keeps only the slots that the hero's level unlocks.
    /// </summary>
    public void ResetLockedSlots()
    {
        // Example: level 4 opens two slots, so only slot index 2 is reset. Level 7 or higher
        // resets none.
        for (int i = skillbarUnLockLevel.Length - 1; i >= GetUnlockSkillbarIndex(); i--)
        {
            SkillUI.ResetSlot(i);
        }
    }

    //保存英雄与神的存档信息
    public void StashSave()
    {
        //游戏暂停标记
        PlayerPrefs.SetInt("GamePause", 1);

        // A missing current god is saved as unknown, which makes GodStash skip the restore.
        if(GodAttribute.curGod == null)
        {
            GameData.SetCurrentMainGodType(GodType.eUnkonw);
        }else
        {
            GameData.SetCurrentMainGodType(GodAttribute.curGod.type);
        }

        //保存当前全局神管家类的属性
        foreach (GodType godType in GameData.godMap.Keys)
        {
            GodAttribute god = GameData.godMap[godType];
            //如果当前神没有解锁，那么就没有保存的必要，因为游戏会自动进行初始化
            if (god.isUnlock == false)
            {
                // Locked gods are not saved, so their keys keep whatever the last save or reset
                // left.
                continue;
            }

            // The unlock level is written as curLvl; GodStash later reads it back as the number of
            // raises.
            GodStashInfo stashInfo = new GodStashInfo();
            stashInfo.curLvl = god.GetUnLockLevel();
            stashInfo.isBetrayal = god.isBetrayal;

            PlayerPrefs.SetString(godType.ToString(), XmlWork.Convert2String<GodStashInfo>(stashInfo));
        }

        // Mirrors every field StashLoad restores, with hp and mp stored as rates rather than
        // values.
        HeroStashInfo heroStashInfo = new HeroStashInfo();
        heroStashInfo.exp = this.exp;

		heroStashInfo.hpRate = this.hpRate;
		heroStashInfo.mpRate = this.mpRate;

        heroStashInfo.propTypeStr = PropUIManager.GetAllPropString();
        heroStashInfo.propLeftCountStr = PropUIManager.GetAllLeftCountString();
        heroStashInfo.learnedSkillTypeStr = SkillUI.GetCurrentLearnedSkillString();

		heroStashInfo.soulVal = MagicBltUI.MagicVal();

		heroStashInfo.curArmor = this.gearDamage;

		heroStashInfo.dmgAllBuff = this.dmgAllBuff;
		heroStashInfo.dmgPhyBuff = this.dmgPhyBuff;
		heroStashInfo.dmgMagBuff = this.dmgMagBuff;

		heroStashInfo.takeDmgAllDebuff = this.takeDmgAllDebuff;
		heroStashInfo.takeDmgPhyDeuff = this.takeDmgPhyDeuff;
		heroStashInfo.takeDmgMagDebuff = this.takeDmgMagDebuff;

		heroStashInfo.curseVal = CurseAffix.curseVal;
		heroStashInfo.curseOverlapCount = CurseAffix.overlapCount;

		heroStashInfo.etchVal = EtchAffix.etchVal;
		heroStashInfo.etchOverlapCount = EtchAffix.overlapCount;

		heroStashInfo.weakenVal = WeakenAffix.weakenVal;
		heroStashInfo.weakenOverlapCount = WeakenAffix.overlapCount;

		heroStashInfo.betrayalCounts = GodAttribute.betrayalCounts;


		heroStashInfo.statisticsObj = DataStatistics.total;

        // Saved under the key Start reads; GameStash keeps the game mode alongside.
        PlayerPrefs.SetString("HeroStash", XmlWork.Convert2String<HeroStashInfo>(heroStashInfo));


        GameStashInfo gameStashInfo = new GameStashInfo();
        gameStashInfo.gameMode = GameData.mode;

        PlayerPrefs.SetString("GameStash", XmlWork.Convert2String<GameStashInfo>(gameStashInfo));
    }

    //处理HeroGiftData
    public void CreateHeroGift()
    {
        // Picks two distinct entries from the slot-index pool, taking each chosen item off. A
        // two-handed pick also removes indexes 6 and 8 from the pool. The two picks, half of full
        // hp and mp, and the items' prefix and suffix lists are saved under "HeroGift". An empty
        // chosen slot adds null.
        int MAX = 2;
        List<int> list = new List<int>() { 6, 1, 7, 8, 10, 2, 3 };
        List<EquipAttribute> chooseList = new List<EquipAttribute>();

        for (int i = 0; i < MAX; i++)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            int chose = list[index];

            EquipAttribute equip = (EquipAttribute)equipList[chose];

            chooseList.Add(equip);


            if (equip != null)
            {
                // Names come from the stored user item, looked up by its id.
                UserHeroEquipAttribute userequip = DbObjectBase<UserHeroEquipAttribute>.GetDbObjectById(equip.userEquipId, false);

                chooseList[i].name = userequip.name;
                chooseList[i].nameEn = userequip.nameEn;

                equip.GetOff(false, false);
                equip.isPutOn = false;
                equip.isBackup = false;
                if (equip.weaponByHand == WeaponByHand.eTwoHanded)
                {
                    list.Remove(6);
                    list.Remove(8);
                }
            }
            list.Remove(chose);
        }



        HeroGiftInfo stash = new HeroGiftInfo();

        stash.type = heroType;
        stash.hp = this.fullAttr.GetFullHp() / 2;
        stash.mp = this.fullAttr.GetFullMp() / 2;

        stash.equip1 = chooseList[0];

        if (stash.equip1 != null)
        {
            stash.equip1.prefixList = EquipBindPrefixAttribute.GetEquipBindPrefixList(stash.equip1.userEquipId, false);
            stash.equip1.suffixList = EquipBindSuffixAttribute.GetEquipBindSuffixList(stash.equip1.userEquipId, false);
        }

        stash.equip2 = chooseList[1];

        if (stash.equip2 != null)
        {
            stash.equip2.prefixList = EquipBindPrefixAttribute.GetEquipBindPrefixList(stash.equip2.userEquipId, false);
            stash.equip2.suffixList = EquipBindSuffixAttribute.GetEquipBindSuffixList(stash.equip2.userEquipId, false);
        }
        PlayerPrefs.SetString("HeroGift", XmlWork.Convert2String<HeroGiftInfo>(stash));
    }

    /// <summary>
    /// Each god blessing releases its target before the list is emptied; the two methods below do
    /// the same for the learned and debuff lists.
    /// </summary>
    public void CleanGiftBuff()
    {
        for (int i = 0; i < this.godBuffSkillList.Count; i++)
        {
            this.godBuffSkillList[i].RemoveTarget();
        }
        this.godBuffSkillList.Clear();
    }

    public void CleanGiftLearned()
    {
		for (int i = 0; i < this.godLearnedSkillList.Count; i++)
		{
			this.godLearnedSkillList[i].RemoveTarget();
		}
		this.godLearnedSkillList.Clear();
    }

    public void CleanGiftDebuff()
    {
		for (int i = 0; i < this.godDebuffSkillList.Count; i++)
		{
			this.godDebuffSkillList[i].RemoveTarget();
		}
		this.godDebuffSkillList.Clear();
    }

    //传入为选择的神
    public void ActiveGodData(GodAttribute neuGod, bool isFigthBloodCost = true)
	{
        // Null or betrayed gods are ignored. Choosing a different god clears the blessings and
        // betrays the current one before raising the new one once. The same god is just raised
        // again.
        if (neuGod == null || neuGod.isBetrayal == true)
        {
            return;
        }

		GodAttribute currGod = GodAttribute.curGod;

        //背叛状态，当前神不为空
		if (currGod != null) 
		{
			if (currGod.type != neuGod.type) 
			{
				this.CleanGiftBuff ();

				//背叛当前神
				currGod.Betrayal ();

                //选择的新神直接觉醒1次
                neuGod.Sati(true);

			} else 
			{
                //神觉醒，后面的属性处理交给Sati内部函数执行
                neuGod.Sati(true);
			}

        //无神状态
		} else
		{
            // With no god chosen, isFigthBloodCost set to false adds the new god's extra debuff
            // before the first raise.
            if (isFigthBloodCost == false)
            {
                neuGod.ExtraDebuff();
			}

            //神觉醒，后面的属性处理交给Sati内部函数执行
            neuGod.Sati(true);
		}
	}

    //创建一个普通的随机装备
    public void GetRandomEquip(int num = 1)
    {
        // Example: a roll of 0.3 falls in the 0.15 to 0.45 band and gives a magic item. Below 0.15
        // gives rare, and 0.45 or above gives normal.
        float colorRandom = UnityEngine.Random.Range(0f, 1f);

        //15%紫色装备
        if(colorRandom < 0.15f)
        {
            this.GetRareMagicEquip(EquipQuality.eRare, 1);
        }
        else if(colorRandom >= 0.15f && colorRandom < 0.45f)
        {
            //30%蓝色装备
            this.GetRareMagicEquip(EquipQuality.eMagic, 1);
        }
		//55%白色装备
        else
        {
            this.GetRareMagicEquip(EquipQuality.eNormal, 1);
        }
    }
    
	//创建指定品质的装备
	public void GetRareMagicEquip(EquipQuality quality,int num = 1)
    {
        // Each pass creates one item, tries to wear it, and otherwise stores it when the backpack
        // has room. An item that fits neither is dropped.
        for (int index = 0; index < num; index++)
		{
			//创建一个随机装备
			List<EquipAttribute> list = TreasureManager.CreateEquipAttributes(quality, 1);

			if (CommonUtils.HasAny(list))
			{
				EquipAttribute attri = list [0];

				//判断是否装备满了
				if (BackpackSlot.IsEquipExist (attri) && !IsEnoughSpace4ChestEquip (attri) && itemList.Contains(null))
				{
					int userEquipId = EquipDatabase.InsertOne (this.userHeroId, attri);
					attri.userEquipId = userEquipId;
					attri.owner = this;
					this.AddItem2Backpack (attri);
				}
			}
		}
    }

    //将背包中的某个品质的装备摧毁
    public void DestroyEquipByQuality(EquipQuality quality,int num = 1)
    {
        // Collects backpack slots matching the quality (eUnknow matches any), then deletes up to
        // num of them at random. Each is cleared in the list, emptied in the UI slot and removed
        // from the database.
        List<int> slotList = new List<int>();
        //遍历包裹，记录指定品质的槽
        for (int i = 0; i < this.itemList.Count; i++)
        {
            EquipAttribute attri = (EquipAttribute)this.itemList[i];
            if (attri != null)
            {
                if (quality == EquipQuality.eUnknow)
                {
                    slotList.Add(i);
                }
                else if (attri.quality == quality)
                {
                    slotList.Add(i);
                }
            }
        }

        //移除checkList中随机项
        if (slotList.Count > 0)
        {
            for (int i = 0; i < num; i++)
            {
                int index = UnityEngine.Random.Range(0, slotList.Count);
                int eqSlot = slotList[index];
                EquipAttribute attr = (EquipAttribute)this.itemList[eqSlot];
                this.itemList[eqSlot] = null;
                BackpackInit.Instance.itemSlotList[eqSlot].attr = null;
                BackpackInit.Instance.itemSlotList[eqSlot].RefreshSlotByEquipAttr(true, null);
                
                EquipDatabase.DeleteEquip(this, attr);
                // Removes by value, which here is the slot index just used, so no slot is picked
                // twice.
                slotList.Remove(eqSlot);

                if (slotList.Count <= 0)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Clears every occupied backpack slot in list, UI and database, leaving all entries null.
    /// </summary>
    public void ClearBackpack()
    {
        for(int i = 0;i < this.itemList.Count;i ++)
        {
            EquipAttribute attr = (EquipAttribute)this.itemList[i];

            if (attr != null)
            {
                this.itemList[i] = null;
                BackpackInit.Instance.itemSlotList[i].attr = null;
                BackpackInit.Instance.itemSlotList[i].RefreshSlotByEquipAttr(true, null);
                
                EquipDatabase.DeleteEquip(this, attr);
            }
        }
    }
    
    //学习随机的可学习技能
    public void GetRareSkill(int num = 1,bool needUpadte = true)
    {
        // Learns up to num random learnable skills not yet on the bar, without repeats, and stops
        // early when none remain.
        List<HeroSkillAttribute> activeList = HeroSkillTemplete.GetLearnableSkillList();

		if (CommonUtils.HasAny(activeList)) 
		{
			//去除全局技能池里的已有不重复技能
			for (int i = activeList.Count - 1; i >= 0; i--) 
			{
				// Iterates backwards so Remove does not skip the next candidate.
				HeroSkillAttribute attr = activeList [i];
                if (SkillUI.IsSkillLearned(attr.skillType))
                {
					activeList.Remove (attr);
				}
			}

			if (activeList.Count <= 0) 
			{
				return;
			}

			//添加技能
			for (int j = 0; j < num; j++) 
			{
				int index = UnityEngine.Random.Range (0, activeList.Count);
				//添加到已学习技能栏的同时，要将该技能的附属属性添加到总属性上
				SkillUI.learnSkill (activeList[index],needUpadte);
				activeList.RemoveAt (index);

				if (activeList.Count <= 0) 
				{
					break;
				}
			}
		}
    }
    
    public void GetRuneStoneSkill(int num = 1)
    {
        SkillUI.learnRuneStoneSkill(num);
    }

    /// <summary>
    /// Calls SkillUI.loseSkill num times.
    /// </summary>
    public void LoseSkill(int num)
    {
        for (int i = 0; i < num; i++)
        {
            SkillUI.loseSkill();
        }
    }

    public void ResetSkill()
    {
        SkillUI.resetSkill();
    }
    
    //创建一个随机道具
    public void CreateProp(int num = 1)
    {
        PropUIManager.CreateProp(num);
    }
    
    //扣除道具
    public void LoseProp(int num = 1)
    {
        PropUIManager.LoseProp(num);
    }
    
    public void ClearProp()
    {
        PropUIManager.ClearProp();
    }

    /*
     * 清除所有临时变量
     */
    public void ClearTemporaryData()
    {
        //所有吸收属性归零
        this.ClearAffixSkillList(this.attrAffixList);
        // All affix lists are cleared first, then the god blessings and the two grid lists are
        // reset, and invisibility is removed for the new scene.
        this.ClearAffixSkillList(this.roundAffixList);

        this.ClearAffixSkillList(this.gridTurnOverAffixList);
        this.ClearAffixSkillList(this.gridRoundAffixList);

        this.ClearAffixSkillList(this.combatBeforeAtkAffixList);
        this.ClearAffixSkillList(this.combatAtkAffixList);

        this.ClearAffixSkillList(this.combatBeforeBeAtkAffixList);
        this.ClearAffixSkillList(this.combatBeAtkAffixList);
        this.ClearAffixSkillList(this.diedAffixList);
        this.ClearAffixSkillList(this.autoworkList);

        this.ResetAffixSkillList(this.godBuffSkillList);

        this.ResetAffixSkillList(this.gridTurnOverAffixList);
        this.ResetAffixSkillList(this.gridRoundAffixList);

        //隐身状态，场景切换后要去除
		this.RemoveBuff(ActorBuffState.eInvisible);
    }

    /// <summary>
    /// After the base erase, it clears the god learned, blessing and debuff lists, removes the
    /// last-monster buff and erases the autowork list.
    /// </summary>
    public override void EraseAllAffixEnt()
    {
        base.EraseAllAffixEnt();
        this.CleanGiftLearned();
        this.CleanGiftBuff();
        this.CleanGiftDebuff();
        this.RemoveBuff(GameData.GetMonsterTheLastBuffType());
        this.EraseAffixSkillList(this.autoworkList);

        this.autoworkList.Clear();
    }

    //装备全脱掉
    public void DressOff()
    {
        // Takes each worn item off but leaves it in equipList.
        for(int i = 0;i < this.equipList.Count;i ++)
        {
            EquipAttribute eq = (EquipAttribute)equipList[i];
            if(eq != null)
            {
                eq.GetOff(true, false);
            }
        }
    }

    /// <summary>
    /// Leaves the run through a scene reset. It strips the gear and affixes, rebuilds the god
    /// state, resets the magic bar, closes the backpack and clears the loaded scene. The callback
    /// parameter is not used.
    /// </summary>
    public static void QuitDiablo(OnChangeSceneBefore onLoadSceneBefore = null)
    {
        OnChangeSceneBefore del = delegate
        {
            Hero hero = Hero.getInstance();
            //先脱光装备
            hero.DressOff();

            hero.EraseAllAffixEnt();

            hero.GodStash();
            MagicBltUI.ResetMagicVal();
            BackpackInit.Instance.Close(false);

            //清除所有需要显示或者消除的东西
            Loading.QuitAll();
        };
        //重置之前需要先执行这个预处理函数
        Loading.ResetScene(del);
    }
    
    /// <summary>
    /// Leaves the run immediately. It resets the hero to level 1, erases affixes, wipes the saved
    /// run and closes everything, then returns to the main page if needLoadLevel is set.
    /// </summary>
    public static void QuitDiablo(bool needLoadLevel = true)
    {
        Hero hero = Hero.getInstance();
        hero.ResetHeroData();
        hero.EraseAllAffixEnt();
        Hero.StashReset();
        BackpackInit.Instance.Close(false);
        Loading.QuitAll();

        if (needLoadLevel)
        {
            //回到主页面
            Loading.GotoMainScene(null);
        }
    }

    /// <summary>
    /// Another hero is chosen: the shop loads again and, once before has stored the choice, the
    /// running hero and its run are dropped, so the new one is built.
    /// </summary>
    public static void MainToHeroManageChangeScene(OnChangeSceneBefore before)
    {
        // before runs first, so the choice is stored before the saved run is wiped.
        Loading.GotoShopScene(delegate
        {
            before();
            StashReset();
            Loading.QuitAll();
        });
    }

    /// <summary>
    /// Plays the wearing sound and asks the backpack's button for the other weapon set to switch.
    /// </summary>
    public void OnSwitchBtnClick()
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        if (isUsingBackupEquip)
        {
            BackpackInit.Instance.switchBtn1.OnSwitchTo1Click();
        }
        else
        {
            BackpackInit.Instance.switchBtn2.OnSwitchTo2Click();
        }
    }

    /// <summary>
    /// Posts a local file to the data server as JSON. The file name joins the outer IP and a
    /// yyyyMMddHHmmss timestamp. The contents are decoded with the system's default encoding and
    /// the JSON is sent as UTF-8. The response or error is logged and the request disposed.
    /// </summary>
    protected IEnumerator SaveJsonData(string filePath)
    {
        byte[] bytes = File.ReadAllBytes(filePath);

        JsonObjectCollection collection = new JsonObjectCollection();
        collection.Add(new JsonStringValue("dir_path", "/testing"));
        collection.Add(new JsonStringValue("file_name", "DataStatistics_" + DataStatistics.total.outerIp + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"));

        collection.Add(new JsonStringValue("file_data", System.Text.Encoding.Default.GetString(bytes)));

        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(collection.ToString());

        WWW postData = new WWW(DevelopmentInfo.dataServer + "/file/file_add/2/runekeeper", buffer);
        // The coroutine waits here until the request completes.
        yield return postData;

        if (postData.error == null)
        {
            Debug.Log(postData.text);
        }
        else
        {
            Debug.Log(postData.error);
        }
        postData.Dispose();

        yield return 0;
    }

    //英雄死亡回调
    public override bool OnHeroDiedEvent()
    {
		return base.OnHeroDiedEvent ();
    }

	/// <summary>
	/// The off-hand item works only while the help slot is enabled (EvilBuffAffix turns it off).
	/// </summary>
	public void RefreshHelpSlotState()
	{
		// Puts the off-hand item on while the help slot is enabled and takes it off otherwise,
		// then recomputes attributes.
		EquipAttribute offHand = equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;
		if (offHand != null && isHelpSlotEnabled)
		{
			offHand.PutOn(false);
		}
		else if (offHand != null)
		{
			offHand.GetOff(false, true);
		}
		RefreshEquipBonus(false, false);
	}

	/// <summary>
	/// Takes off worn items that no longer meet requirements and puts back items that now do. The
	/// off-hand is put back only while the help slot is enabled.
	/// </summary>
	public void FlushEquipState ()
	{
		for (int i = 0; i < equipList.Count; ++i) {
			
			EquipAttribute tmp = equipList [i] as EquipAttribute;

			if (tmp == null) {
				continue;
			}

            //已生效但不符合属性要求的装备脱下
            if (tmp.isValid == true && tmp.IsfitRequire(this) == false)
            {
                // Validity is read before each branch, so an item taken off here is not put back
                // in the same pass.
                tmp.GetOff(true, true);
            }

            //如果精通且没穿上
            if (tmp.isValid == false && tmp.IsfitRequire(this) == true && (i != (int)EquipSlot.eHelpHand || isHelpSlotEnabled))
            {
                tmp.PutOn(true);
            }
		}
	}
}
