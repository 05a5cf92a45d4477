/*
 * Runs the main menu. Start checks the platform, loads the shared game data through
 * MainSceneHeroDataInit, enables the audio and development singletons, sets the language and
 * cursor, and resets the backpack. The static isInit flag makes the data loading run only once per
 * process, even when the menu scene is loaded again. DismissAllPanel hides every panel, so a
 * caller can then show just one.
 */
using UnityEngine;

/// <summary>
/// 主菜单界面的控制脚本（和具体的逻辑相关）
/// </summary>
public class MainScene : ObjectBase
{
	public MainSceneMainPanel mainPanel;
	public MainSceneLeaderBoardPanel leaderBoardPanel;
    public MainSceneAboutUs aboutusPanel;
	protected static bool isInit = false;

    /// <summary>
    /// 隐藏所有不同的显示界面
    /// </summary>
    public void DismissAllPanel()
    {
		mainPanel.gameObject.SetActive(false);
        leaderBoardPanel.gameObject.SetActive(false);
        aboutusPanel.gameObject.SetActive(false);
    }


	// Use this for initialization
	protected override void Start ()
	{
		PlatformWork.CheckPlatform();
		// The menu's data (heroes, items, props, gods) once the database is in place.
		MainSceneHeroDataInit();
        Singleton2Mono<AudioManager>.GetInstance().enabled = true;
        Singleton2Mono<DevelopmentInfo>.GetInstance().enabled = true;
		
		QualitySettings.vSyncCount = 2;  // 开启垂直同步
		
		CommonTooltip.Instance.ClearAll();
		 // Only the forceChinese flag is checked here; any other case falls back to English.
		 if (DevelopmentInfo.forceChinese)
        {
            Localization.language = "Chinese";
        }
        else
        {
            Localization.language = "English";
        }
		CustomCursor.Instance.Type = CustomCursorType.eNormal;
		
		if (BackpackInit.GetInstance() != null)
		{
            BackpackInit.GetInstance().Reset(false);
		}

		// The first launch plays the tutorial, once.
		if (!GameData.isSkipTutorialForce)
		{
			GameData.isSkipTutorialForce = true;
			CommonTooltip.Instance.ShowLoading("diablo_tutorial", true, true, null);
		}
	}
	
	public static void MainSceneHeroDataInit()
	{
		if (isInit)
		{
			return;
		}
		
		// The data pool is built only when the localization map is still empty.
		if (GameData.L10nMap.Count <= 0)
        {
            DataFactory.initPool();
		}
		
		GameData.userProperty = UserPropertyAttribute.GetUserProperty(GameData.userId);
		
		HeroDatabase.InitHeroData();
        EquipDatabase.InitEquipData();
		DataFactory.initProp();
		// The dungeon's tables (traps, events, monsters ...), which the first floor reads before it fetches them.
		GameData.Fetch();
		
		// 加载控制其他项信息
		// 战绩
		
		if (GameData.userStarList == null || GameData.userStarList.Count == 0)
		{
		  	GameData.userStarList = UserStarsAttribute.GetByUserId(GameData.userId); 
		}
		
        if (GameData.buffInfoMap == null || GameData.buffInfoMap.Count == 0)
        {
            GameData.buffInfoMap = BuffInfoAttribute.GetInfoList();
        }

        if (GameData.debuffInfoMap == null || GameData.debuffInfoMap.Count == 0)
        {
            GameData.debuffInfoMap = DebuffInfoAttribute.GetInfoList();
        }

		
		GameData.godMap = GodAttribute.GetGodMap();

		GameData.userCarryOverMap = UserCarryOverAttribute.GetUserCarryOverMap();
		
		CarryOverFactory.InitCarryOver();
		
		// The flag is set last, so if anything above throws, the next call runs the whole load
		// again.
		isInit = true;
	}
	
	// 游戏退出调用函数，保存数据
    protected virtual void OnApplicationQuit()
    {
        DbManagerEx.GetInstance().Close();
    }
}
