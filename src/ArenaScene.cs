/*
 * Runs one arena round. Start reads the player's saved arena level, resets the grid helpers and
 * lays out every tile: the random entry tile gets a gate back to the main scene and every other
 * tile is recorded as usable. It then spawns monsters and opens all masks. Each frame, once every
 * monster is dead and the hero is alive, the reward for the current level is given a single time
 * and the saved arena level advances, capped at ArenaAttribute.GetTotalNum(). Static helpers
 * expose the monster counters and a deposit flag that is paid from the hero's property.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using System.Collections.Generic;

public class ArenaScene : SceneBase<ArenaScene>
{
	/// <summary>
	/// Static, so it is shared by every instance. This class only ever sets it to true, and only
	/// after a successful charge.
	/// </summary>
	protected static bool isPayDeposit = false;
	/// <summary>
	/// Guards CheckActorState so the reward and level advance happen once per scene instance, and
	/// tells getisExecPlayerWin the run was won.
	/// </summary>
	protected bool isUpdated = false;
	/// <summary>
	/// The arena level being played. Start loads it from the user's play info, and a win advances
	/// it.
	/// </summary>
	protected int curLvl = 1;
	
	//override
	override protected void InitGrids()
	{
		Vector2 entryPos = GetEntryPos();
		
		// The entry goes in as the second argument, with -1,-1 meaning no other position, so
		// GetGridMask marks the entry tile and opens the area around it.
		GetGridMask(new Vector2(-1f, -1f), entryPos);
		
		GameObject maskPrefab = Resources.Load(GameData.GetResPath("mask_new"), typeof(GameObject)) as GameObject;

		
		GameObject gridContainer = GameData.GetCurrentTarget("battleLayer0");

		GameObject maskContainer = GameData.GetCurrentTarget("battleLayer1");

		GameObject portalContainer = GameData.GetCurrentTarget("battleLayer2");

		for (int x = 0; x < GameMacro.totalMatrixHor; x++)
		{
			int maxColY = GameData.GetMaxYInCol(x);
			int minColY = GameData.GetMinYInCol(x);
			for (int y = minColY; y < maxColY; y++)
			{
				CreateGrid(gridContainer, new Vector2(x,y));

				// The entry tile holds the gate and is kept out of usableGridList.
				if ((int)entryPos.x == x  && (int)entryPos.y == y)
				{
					ElementsFactory.CreateGatesFactory(MaskGridBindType.eMainScene, 
												MaskGrid.GetLocalPositionByMatrixPos(x, y),
												SceneType.eSubArena);
				}
				else
				{
					GameData.usableGridList.Add(new Vector2(x, y));
				}
			}

		}
	}

	protected override void Awake()
	{
		base.Awake ();

		Singleton2Mono<ArenaScene>.SetIntance(this);
		GameObject go = GameObject.Find("mask");
		if (go != null)
		{
			go.SetActive(false);
		}
		

	}

	/// <summary>
	/// Order matters: the matrix helpers and data are reset before the grids are built, the grids
	/// fill GameData.usableGridList before monsters are generated, and all masks are opened at the end.
	/// </summary>
	protected override void Start()
	{

		base.Start();
		
		curLvl = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.userId).curArenaLvl;
		
		GridWork.InitMatrixPosList();
		GridWork.InitMatrixAlignList();
		GameMacro.SetGridSize(5,5);

		
		GridBase.RenewMaps();
		GameData.ResetGridStateMap();
		

		MaskControl.instance.ResetEx(true);
		

		InitMap();
		InitGrids();

	  	// Stored so that IsAllMonstersDied and IsLastSection can compare it with the dead count.
	  	SubSceneManager.curMonsterCount = MonsterFactory.GenerateMonsters(true);

		MaskControl.instance.OpenAllMask();

		
	}
	
	protected override void Update()
	{
		base.Update () ;
		CheckActorState();
	}
	
	protected override bool BMonsterLevelUp()
	{
		return base.BMonsterLevelUp();
	}
	
	protected void CheckActorState()
	{
		// The reward uses the level just cleared, before the increment. With 7 levels in total,
		// clearing level 3 saves 4, while clearing level 7 saves 7 again.
		if (IsAllMonstersDied () && !isUpdated)
		{
			if (Hero.getInstance() != null && Hero.getInstance().state != ActorState.eDied)
			{
				isUpdated = true;
				GivingOutRewardsWork ();
				int maxCount = ArenaAttribute.GetTotalNum();
				if (curLvl >= maxCount)
				{
					curLvl = maxCount;
				}
				else
				{
					curLvl ++;
				}
				UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.userId, curLvl);
			}
			
		}
	}
	
	protected void GivingOutRewards(SceneStarType starType, int starCount = 1)
	{
		// The integer Random.Range excludes its upper bound, so the star subtype is 1, 2 or 3.
		int subType = Random.Range(1, 4);
		Hero.getInstance().AddStars(starType, (SceneStarSubType)subType, starCount);
	}
	
	protected void GivingOutRewards(EquipQuality quality, int equipCount = 1)
	{
		List<EquipAttribute> list = TreasureManager.CreateEquipAttributes(quality, equipCount);
		if (list != null)
		{
			foreach(EquipAttribute equipAttri in list)
			{
				Hero.getInstance().AddItem2Backpack(equipAttri);
			}
		}
	}
	
	protected void GivingOutRewardsWork()
	{
		// Any level outside 1 to 7 gives no reward.
		switch (curLvl)
		{
			case 1: 
			{
				Hero.getInstance().ChangeProperty(400, true);
				break;
			}
			case 2: 
			{
				GivingOutRewards(SceneStarType.eCopper,1);
				break;
			}
			case 3: 
			{
				GivingOutRewards(EquipQuality.eMagic,1);
				break;
			}
			case 4: 
			{
				GivingOutRewards(SceneStarType.eSilver,1);
				break;
			}
			case 5: 
			{
				GivingOutRewards(EquipQuality.eRare,1);
				break;
			}
			case 6: 
			{
				GivingOutRewards(SceneStarType.eGold,1);
				break;
			}
			case 7: 
			{
				GivingOutRewards(EquipQuality.eMagic,1);
				GivingOutRewards(EquipQuality.eRare,1);

				break;
			}
			
			
		}
	}
	
	public static bool IsLastSection()
	{
		// Monsters still alive equal the flag monster count. For example, 10 spawned, 7 dead and 3
		// flag monsters gives true.
		return (SubSceneManager.curMonsterCount - SubSceneManager.deadMonsterCount - GameData.curFlagMonsterCnt == 0);
	}
	
	public static bool IsAllMonstersDied()
	{
		return (SubSceneManager.curMonsterCount - SubSceneManager.deadMonsterCount == 0);
	}
	
	/// <summary>
	/// True once this arena run is won and its rewards are given.
	/// </summary>
	public static bool getisExecPlayerWin()
	{
		return GetInstance().isUpdated;
	}
	
	public static void PayForDeposit(int price)
	{
		// The flag is set only when ChangeProperty reports that the charge went through.
		if (Hero.getInstance().ChangeProperty( -1 * price, true))
		{
			isPayDeposit = true;
		}
	}
	
	public static bool CheckDepositOut()
	{
		return isPayDeposit;
	}
	
}
