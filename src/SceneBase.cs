/*
 * Generic singleton base for grid battle scenes. InitGrids picks a random entry tile and, unless
 * the scene is entered once, an exit tile, then builds the open-tile table through GetGridMask.
 * After that it instantiates a grid tile and a mask object per cell, binds a portal to the exit
 * mask and reveals the entry. Subclasses override these steps, and ArenaScene replaces InitGrids
 * entirely. Update runs developer cheat hotkeys gated by DevelopmentInfo.buildType and then the
 * shared UI hotkeys, while OnGUI draws the tool and debug panels that F1 and F2 toggle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using Random = UnityEngine.Random;

public class SceneBase<T> :Singleton2Mono<T>
{
	public Loading loading;
	[HideInInspector]
	public Transform  battleLayer0; //大地图
	[HideInInspector]
	public Transform battleLayer1; //遮罩层
	[HideInInspector]
	public Transform battleLayer2; //区域物体层
	[HideInInspector]
	public Transform battleLayer21;
	[HideInInspector]
	public Transform battleLayer4;
	
	
	/// <summary>
	/// Static prop id used by F9; Ctrl+F9 raises it and Shift+F9 lowers it with no bounds.
	/// </summary>
	protected  static int propIndex = 1;
	
	protected  MaskGrid entryGrid;
	
	/// <summary>
	/// One bool array per column, each sized by that column's max Y and indexed by raw y. True
	/// marks an open tile. GetGridMask publishes it to GameData.gridList.
	/// </summary>
	protected ArrayList gridList = new ArrayList();
	
	protected bool isShowToolGui = false;
	protected static bool isShowDebugGui;
	
	
	virtual protected Vector2 GetEntryPos()
	{
		// Integer Random.Range excludes the maximum, so x falls in 0 to totalMatrixHor-1 and y
		// falls within the chosen column's own range.
		int  x = Random.Range(0,  GameMacro.totalMatrixHor);
		
		int y = Random.Range(GameData.GetMinYInCol(x), GameData.GetMaxYInCol(x));
		
		Vector2 entryPos = new Vector2(x,y);
		GridBase.SetOccupancyTypeByMatrixPos(entryPos, GridOccupancyType.eOccupancyAlone);
		GameData.entryPos = entryPos;
		return entryPos;
	}

	virtual protected Vector2 GetExitPos(Vector2 entryPos)
	{
		int  x = 0;
		int y = 0;
		// The same half-width step is used on both axes. With totalMatrixHor 10 the step is 5: an
		// entry at x 7 picks x from 0 to 1, and an entry at x 3 picks x from 8 to 9.
		int xStep = GameMacro.totalMatrixHor/2;
		if (entryPos.x-xStep > 0)
		{
			x = Random.Range(0, (int)(entryPos.x-xStep));
		}
		else
		{
			x = Random.Range((int)(entryPos.x+xStep), GameMacro.totalMatrixHor);
		}
		
		if (entryPos.y-xStep > 0)
		{
			y = Random.Range(GameData.GetMinYInCol(x), (int)(entryPos.y-xStep));
		}
		else
		{
			y = Random.Range((int)(entryPos.y+xStep), GameData.GetMaxYInCol(x));
		}
		
		// Clamps the pick back onto the last column or the column's last row.
		if (x >= GameMacro.totalMatrixHor)
		{
			x = GameMacro.totalMatrixHor - 1;
		}
		if (y >= GameData.GetMaxYInCol(x))
		{
			y = GameData.GetMaxYInCol(x) - 1;
		}
		
		Vector2 exitPos = new Vector2(x,y);
		GridBase.SetOccupancyTypeByMatrixPos(exitPos, GridOccupancyType.eOccupancyAlone);
		GameData.exitPos = exitPos;
		return exitPos;
		
		
	}
	
	/// <summary>
	/// A position of -1,-1 means absent. The exit is marked first and the entry second, so index_x
	/// and index_y end at the entry if one is given, else at the exit, else stay 0,0. The opening
	/// pass below works around that point.
	/// </summary>
	virtual protected void GetGridMask(Vector2 entryPos, Vector2 exitPos)
	{
		for (int i=0; i<GameMacro.totalMatrixHor; i++)
		{
			gridList.Add(new bool[GameData.GetMaxYInCol(i)]);
		}
		
		int index_x = 0;
		int index_y = 0;
		
		if (!exitPos.Equals(new Vector2(-1f, -1f)))
		{
			index_x = (int) exitPos.x;
			index_y = (int) exitPos.y;
			(gridList[index_x] as bool[])[index_y] = true;
			
		}
		
		if (!entryPos.Equals(new Vector2(-1f, -1f)))
		{
			index_x = (int) entryPos.x;
			index_y = (int) entryPos.y;
			(gridList[index_x] as bool[])[index_y] = true;
		}

		//开启出入口周围的区域
		for (int i=0; i<GameMacro.openMaskVector.GetLength(0); i++)
		{
			// Each row of openMaskVector is an x,y offset. The check that follows drops any offset
			// that leaves the grid or the target column's Y range.
			int newX = index_x + GameMacro.openMaskVector[i, 0];
			int newY = index_y + GameMacro.openMaskVector[i, 1];
			if ((newX >= 0) && (newX < GameMacro.totalMatrixHor) &&
			(newY >= GameData.GetMinYInCol(newX)) && (newY < GameData.GetMaxYInCol(newX)))
			{
				(gridList[newX] as bool[])[newY] = true;
			}
		}

		GameData.gridList = gridList;
	}
	
	virtual protected void InitMap()
	{

	}
	
	virtual protected void CreatePortal(MaskGrid maskGrid,GameObject battleLayer,Vector2 portalPos)
	{
		// Scenes entered once get no portal at all.
		if (GameData.sceneEnterType == SceneEnterType.eSceneEnterOnce)
		{
			return;
		}
		
		GameObject portalPrefab=Resources.Load(GameData.GetResPath("portal"), typeof(GameObject)) as GameObject;
		int x =(int) portalPos.x;
		int y =(int) portalPos.y;

		GameObject portalObj = GameObject.Instantiate(portalPrefab) as GameObject;
		portalObj.name = string.Concat("portal_", x.ToString(), y.ToString());
		portalObj.transform.parent = battleLayer.transform;
		portalObj.transform.localPosition = MaskGrid.GetLocalPositionByMatrixPos(x,y);
		portalObj.transform.localScale = new Vector3(1, 1, 1);
		
		// With a mask present, the portal starts inactive and is attached to the mask as a door
		// binding.
		if (maskGrid != null)
		{
			portalObj.SetActive(false);
			maskGrid.bindObject = portalObj;
			maskGrid.bindType = MaskGridBindType.eDoor;
		}
		
		Portal portal = Portal.GetScriptComponent(portalObj);
		if (portal)
		{
			portal.matrixPos = portalPos;
			portal.SetType(DoorType.eExit);
			// The portal's exit type and the static references are set only when the Portal
			// component exists.
			PortalEyeSkill.portal = maskGrid;
			GameData.curPortal = portal;
		}
	}
	
	virtual protected void CreateGrid(GameObject battleLayer, Vector2 matrixPos)
	{
		GameObject gridPrefab = Resources.Load(GameData.GetResPath("grid"), typeof(GameObject)) as GameObject;
		
		int x = (int) matrixPos.x;
		int y = (int) matrixPos.y;
		
		GameObject gridObject = GameObject.Instantiate(gridPrefab) as GameObject;
		gridObject.name = string.Concat("grid_", x.ToString(), y.ToString());
		gridObject.transform.parent = battleLayer.transform;
		gridObject.transform.localPosition = MaskGrid.GetLocalPositionByMatrixPos(x,y);
		gridObject.transform.localScale = new Vector3(1, 1, 1);
		
		UISprite uiSprit = gridObject.GetComponent<UISprite>();
		// Depth follows the column index, so tiles in higher columns draw above lower ones.
		uiSprit.depth=x;
		if (uiSprit != null)
		{
			// Random.Range(1,12) yields 1 to 11, padded to three digits. For example, 7 gives
			// "map_002_opened_007".
			uiSprit.spriteName = "map_002_opened_"+string.Format("{0:D3}",Random.Range(1,12));
			
		}
		
		TileGrid tileGrid = gridObject.GetComponent<TileGrid>();
		if (tileGrid != null)
		{
			tileGrid.MatrixPos = matrixPos;
		}
	}
	
	virtual protected void InitGrids()
	{
		Vector2 entryPos = GetEntryPos();
		
		Vector2 exitPos = Vector2.zero;
		
		if (GameData.sceneEnterType != SceneEnterType.eSceneEnterOnce)
		{
			exitPos = GetExitPos(entryPos);
		}
		else
		{
			// A fixed exit position is used when the scene is entered once. CreatePortal still
			// returns early at that tile.
			exitPos = new Vector2(3, 4);
		}
	
		
		GetGridMask(entryPos, exitPos);
		GameObject maskPrefab = Resources.Load(GameData.GetResPath("mask_new"), typeof(GameObject)) as GameObject;

		
		GameObject gridContainer = GameData.GetCurrentTarget("battleLayer0");
		
		GameObject maskContainer = GameData.GetCurrentTarget("battleLayer1");
		
		GameObject portalContainer = GameData.GetCurrentTarget("battleLayer2");
		

		entryGrid = null;    //setting entrance position
		List<MaskGrid> maskGridList = new List<MaskGrid>();
				
		for(int x = 0; x < GameMacro.totalMatrixHor; x++)
		{
			int maxColY = GameData.GetMaxYInCol(x);
			int minColY = GameData.GetMinYInCol(x);
			for (int y = minColY; y < maxColY; y++)
			{	
				CreateGrid(gridContainer, new Vector2(x,y));

				GameObject maskObject = GameObject.Instantiate(maskPrefab) as GameObject;
				maskObject.name = string.Concat("mask_",x.ToString(), y.ToString());
				maskObject.transform.parent = maskContainer.transform;
				maskObject.transform.localPosition = MaskGrid.GetLocalPositionByMatrixPos(x,y);
				maskObject.transform.localScale = new Vector3(1,1,1);
	    		
				
				MaskGrid maskGrid = MaskGrid.GetScriptComponent(maskObject);
	    		
				// Added even when the component is missing, so the list keeps one entry per cell
				// in column-major order.
				maskGridList.Add(maskGrid);
	    		
				if (maskGrid)
				{
					maskGrid.MatrixPos = new Vector2(x,y);
					maskGrid.gridState = GridState.eMask;
					// The entry is checked first, so if both positions coincide the tile is
					// treated as the entry and gets no portal.
					if ((int)entryPos.x == x  && (int)entryPos.y == y )
					{
						entryGrid = maskGrid;	
					}
					else if ((int)exitPos.x == x  && (int)exitPos.y == y )
					{
						CreatePortal(maskGrid, portalContainer, new Vector2(x, y));     		
					}
				}
				
			}

		}

		GameData.maskGridList = maskGridList;
		
		// The entry tile starts revealed and is recorded in GameData.usableGridList.
		if (entryGrid)
		{
			entryGrid.gridState = GridState.eUnblock;
			entryGrid.RefreshGridStateSprite(GridState.eUnblock);
			GameData.usableGridList.Add(entryGrid.MatrixPos);
		}

		
	}
	virtual protected void Awake()
	{
		// Runs in Awake so GameData.loading is set before any Start uses it.
		GameData.loading =loading;
	}
	

	virtual protected void Start()
	{
		// Each named object must exist in the scene, otherwise .transform on a null result throws.
		battleLayer0 = GameObject.Find("battleLayer0").transform;
		battleLayer1 = GameObject.Find("battleLayer1").transform;
		battleLayer2 = GameObject.Find("battleLayer2").transform;
		battleLayer21 = GameObject.Find("battleLayer21").transform;
		battleLayer4 = GameObject.Find("battleLayer4_Camera").transform;
		

	}

	virtual protected void Update()
	{
		Hero hero = Hero.getInstance();
		
		// Player and release builds skip all developer hotkeys, but keep the UI hotkeys.
		if (DevelopmentInfo.buildType == BuildType.ePlayer || DevelopmentInfo.buildType == BuildType.eRelease)
		{
			HotKeyForUI();
			return;
		}
		
		if (Input.GetKeyDown (KeyCode.F3))
		{
			// F3 grants 1000 property and one token coin, and resets stars to 99.
			Hero.getInstance().ChangeProperty(1000, true);
			Hero.getInstance().ChangeTokenCoins(1);
			UserStarsAttribute.ResetStars(99);
		}
		if (Input.GetKeyDown(KeyCode.F5))            //add skill
		{
			Hero.getInstance().ActiveGodData(GameData.godMap[GodType.eGodOfRock], true);
		}
		if (Input.GetKeyDown(KeyCode.F6))
		{
			Hero.getInstance().ActiveGodData(GameData.godMap[GodType.eGodOfRevenge], true);
		}

		if (Input.GetKeyDown (KeyCode.F7))
		{
			Hero.getInstance().ForceLevelUp();
		}
		// Event and showcase builds keep only the F3 to F7 cheats above and the UI hotkeys.
		if (DevelopmentInfo.buildType == BuildType.eIndiecade || DevelopmentInfo.buildType == BuildType.ePlayer || DevelopmentInfo.buildType == BuildType.eGameConnection || DevelopmentInfo.buildType == BuildType.eIGF|| DevelopmentInfo.buildType == BuildType.eRelease )
		{
			HotKeyForUI();
			return;
		}
		if (hero != null)
		{
			if (Input.GetKeyDown(KeyCode.F10))
			{
				if (hero.isKillerMode)
				{
					hero.isKillerMode =false;
				}
				else
				{
					hero.isKillerMode = true;
				}
				// Both the F10 and the F11 toggle set the same isGodMode statistic to true,
				// whichever way they switch.
				DataStatistics.data.isGodMode = true;
			}
			
			if (Input.GetKeyDown(KeyCode.F11))
			{
				if (hero.isGodMode)
				{
					hero.isGodMode =false;
				}
				else
				{
					hero.isGodMode = true;
				}
				DataStatistics.data.isGodMode = true;
			}

			if (Input.GetKeyDown(KeyCode.F4))
			{
				// Adds one star for every pair of the 3 star types and 4 subtypes, 12 in all.
				for (int i=1; i<=3; ++i)
				{
					for (int j=1; j<=4; ++j)
					{
						RuneStoneManager.AddStarGotBy((SceneStarType)i, (SceneStarSubType)j, 1);
					}
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.F1))
		{
			isShowToolGui = !isShowToolGui;
		}
		
		if (Input.GetKeyDown(KeyCode.F2))
		{
			isShowDebugGui = !isShowDebugGui;
		}
		if ((Input.GetKey(KeyCode.LeftControl))&&Input.GetKeyDown(KeyCode.DownArrow))  //goto level up
		{
			// Switches to the main scene first, then jumps one level relative to
			// GameData.curLvlPoint.
			if (GameData.curSceneType != SceneType.eMain)
			{
				GameData.ShiftSceneProcedure( SceneType.eMain);	
			}
			
			
			DiabloScene.GotoLevel(GameData.curLvlPoint+1, null);
			
		}
		if ((Input.GetKey(KeyCode.LeftControl))&&Input.GetKeyDown(KeyCode.UpArrow))  //goto level down
		{
			if (GameData.curSceneType != SceneType.eMain)
			{
				GameData.ShiftSceneProcedure( SceneType.eMain);	
			}
			
			DiabloScene.GotoLevel(GameData.curLvlPoint-1, null);
			
		}
		
		
		if (Input.GetKeyDown(KeyCode.RightArrow) && GameData.eventLevelList.Count > 0)
		{
			// Clears the first queued event's conditions before dispatching it, then drops it from
			// the queue.
			EventAttribute ev = GameData.eventLevelList[0];
			if (ev.condList != null)
			{
				ev.condList.Clear();
			}
			EventDispatcher.AddEvent(ev, 1);
			GameData.eventLevelList.Remove(ev);
		}
		
		
		if ((Input.GetKey(KeyCode.LeftControl))&&Input.GetKeyDown(KeyCode.F8))
		{
			BackpackSkillShopPanel.isInited = false;
			BackpackInit.Instance.Show(BackpackType.eSkillShop);
			
		}
		if ((Input.GetKey(KeyCode.LeftShift))&&Input.GetKeyDown(KeyCode.F8))
		{
			
			BackpackInit.Instance.Show(BackpackType.eTatoo);
		}
		if ((Input.GetKey(KeyCode.LeftAlt))&&Input.GetKeyDown(KeyCode.F8))
		{
			BackpackPropShopPanel.isInited = false;
			BackpackInit.Instance.Show(BackpackType.ePropShop);
		}
		
		// Ctrl+Shift+F8 also satisfies the Ctrl and Shift checks above, so the skill shop and
		// tattoo panels are shown before the equip shop in the same frame.
		if ((Input.GetKey(KeyCode.LeftControl))&&(Input.GetKey(KeyCode.LeftShift))&&Input.GetKeyDown(KeyCode.F8))
		{
			BackpackEquipShopPanel.isInitialed = false;
			BackpackInit.Instance.Show(BackpackType.eEquipShop);
		}
		
		
		if ((Input.GetKey(KeyCode.LeftControl))&&Input.GetKeyDown(KeyCode.F9))
		{
			
			propIndex ++;
			
		}
		

		if ((Input.GetKey(KeyCode.LeftShift))&&Input.GetKeyDown(KeyCode.F9))
		{
			propIndex --;			
		}
		
		
		// Runs after the Ctrl and Shift adjustments in the same frame. Pressing Ctrl+F9 with
		// propIndex 1 therefore generates prop 2.
		if (Input.GetKeyDown(KeyCode.F9))
		{
			
			PropPool.GenerateProp(propIndex);
			
		}
		if (Input.GetKeyDown(KeyCode.F12))
		{
			Hero.getInstance().SetBuff(ActorBuffState.eAllImmune);
		}

		// Uses GetKey, not GetKeyDown, so it grants a gold star and a random star on every frame
		// the key is held.
		if (Input.GetKey(KeyCode.A))
		{
			
			RuneStoneManager.AddStarGotBy(SceneStarType.eGold, SceneStarSubType.eTypeI, 1);
			RuneStoneManager.RandomGotStar(1);
		}

		
		HotKeyForUI();
		
	}

	/// <summary>
	/// Static and called on every build type. B, G and T go to HeadUI, 1 to 3 trigger skill slots,
	/// and Q, W, E, R trigger prop slots 1 to 4.
	/// </summary>
	static public void  HotKeyForUI()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			HeadUI.BagHotKey(false);
		}
		if (Input.GetKeyDown(KeyCode.G))
		{
			HeadUI.GenniusHotKey(false);
		}
		if (Input.GetKeyDown(KeyCode.T))
		{
			HeadUI.SwitchHotKey();
		}
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			SkillUI.SkillHotKey(1);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			SkillUI.SkillHotKey(2);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			SkillUI.SkillHotKey(3);
		}
		if (Input.GetKeyDown(KeyCode.Q))
		{
			PropUI.PropHotKey(1);
		}
		if (Input.GetKeyDown(KeyCode.W))
		{
			PropUI.PropHotKey(2);
		}
		if (Input.GetKeyDown(KeyCode.E))
		{
			PropUI.PropHotKey(3);
		}
		if (Input.GetKeyDown(KeyCode.R))
		{
			PropUI.PropHotKey(4);
		}
	}
	
	/// <summary>
	/// Shown by F1. Each button runs one data import, package generation or verification step.
	/// </summary>
	virtual protected void DrawToolGui()
	{
		if (GUI.Button(new Rect(150,300,180,20),"Prefix Templete"))
		{
			Xml2Sqlite_Affix.PrefixTempleteWork();
		}
		
		if (GUI.Button(new Rect(350,300,180,20),"Suffix Templete"))
		{
			Xml2Sqlite_Affix.SuffixTempleteWork();
		}
		
		if (GUI.Button(new Rect(550,300,180,20),"Equip Prefix Templete"))
		{
			Xml2Sqlite.EquipPrefixTempleteWork();
		}
		
		if (GUI.Button(new Rect(750,300,180,20),"Equip Suffix Templete"))
		{
			Xml2Sqlite.EquipSuffixTempleteWork();
		}
		
		if (GUI.Button(new Rect(150,350,180,20),"Tc Templete"))
		{
			Xml2Sqlite_Tc.TcTempleteWork();
		}
		
		if (GUI.Button(new Rect(350,350,180,20),"Generate Prefix Package"))
		{
			EquipPackage.GeneratePrefixPackage();
		}
		
		if (GUI.Button(new Rect(550,350,180,20),"Generate Suffix Package"))
		{
			EquipPackage.GenerateSuffixPackage();
		}
		
		if (GUI.Button(new Rect(750,350,180,20),"Generate Unique Package"))
		{
			EquipPackage.GenerateUniqueEquipPackage();
		}
		
		if (GUI.Button(new Rect(150,400,180,20),"Verify Affix"))
		{
			EquipAffixVerify.Verify();
		}
		
		if (GUI.Button(new Rect(350,400,180,20),"Test Tc"))
		{
			EquipPackage.TestTcSearch();
		}
	}
	
	virtual protected void OnGUI()
	{
		if (isShowToolGui)
		{
			DrawToolGui();
		}
		
		if (isShowDebugGui)
		{
			// Shows DMSystem.msg. The Close button clears the static flag, just as F2 does.
			GUI.Label(new Rect(0,0,300,200), DMSystem.msg);
			if(GUI.Button(new Rect(300,0,50,20), "Close"))
			{
            	isShowDebugGui = false;
			}
		}

	}
	
	
	virtual protected void OnApplicationQuit()
	{
		// Lets GameData.ApplyAction run when the application quits.
		GameData.ApplyAction();
	}
	
	virtual protected void OnApplicationFocus()
	{
	}

	protected virtual bool BMonsterLevelUp()
	{
		// Defaults to true. ArenaScene's override returns this same value.
		return true;
	}
}
