/*
 * Decides, when a floor is prepared, whether a special event appears, and builds it on the board.
 * PreGenerate picks a distribution record for the current floor, rolls its appear rate and chooses
 * one scene from its list into the shared curSpecialScene. GenerateWork then dispatches on that
 * scene's type to place traps or auxiliaries, build a monster clone, or start a long-lasting
 * disappearing effect. preAppearMap records which distribution ids have already produced a
 * main-scene event, so each fires at most once until UninitPreMap clears the flags.
 */
using UnityEngine;
using System.Collections.Generic;

//副本特殊事件管理器
class SpecialSceneManager
{
	//===================================Variable==================================//
	public static SpecialSceneAttribute curSpecialScene = null;
	/// <summary>
	/// Keyed by distribution record id; a value is true once that record has produced a main-scene
	/// event.
	/// </summary>
	protected static Dictionary<int, bool> preAppearMap;


	//===================================Function==================================//


	public static void InitPreMap()
	{
		// The map is built only on first use, so later calls keep the existing flags and never
		// reset them.
		if(preAppearMap == null)
		{
            preAppearMap = new Dictionary<int, bool>();
			List<SpecialSceneDistributionAttribute> attrList = SpecialSceneDistributionAttribute.GetRecords(false);
			if(attrList != null)
			{
				foreach(SpecialSceneDistributionAttribute attr in attrList)
				{
                    // Dictionary.Add throws if two records share an id.
                    preAppearMap.Add(attr.id, false);
				}
			}
		}
	}


	public static void UninitPreMap()
	{
		if(preAppearMap != null)
		{
            // The flags are reset over a copied key list so the dictionary is not written while
            // its own key collection is being enumerated; every key stays and only its flag
            // returns to false.
            List<int> keyList = new List<int>(preAppearMap.Keys);
			foreach(int key in keyList)
			{
				preAppearMap[key] = false;
			}
		}
	}


	/// <summary>
	/// 预生成特殊事件名单
	/// </summary>
	public static bool PreGenerate(bool isSubScene = false)
	{
		// Cleared first so that a failed roll or an already-used record leaves no scene from an
		// earlier floor.
		curSpecialScene = null;
		// Ensures the map exists before preAppearMap is indexed below.
		InitPreMap();

		SpecialSceneDistributionAttribute distributionAttr = null;
		// Normal mode, and the first 20 floors of other modes, look up the record for the current
		// floor directly.
		if(GameData.mode == GameMode.eNormal)
		{
			distributionAttr = SpecialSceneDistributionAttribute.GetByFloor(GameData.curLvlPoint);
		}
		else if(GameData.curLvlPoint <= 20)
		{
			distributionAttr = SpecialSceneDistributionAttribute.GetByFloor(GameData.curLvlPoint);
		}
		else
		{
			// Past floor 20 outside normal mode, a random record is drawn and looked up again by
			// its minFloor, so floor 35 can receive the distribution of whichever floor band was
			// drawn.
			List<SpecialSceneDistributionAttribute> attrList = SpecialSceneDistributionAttribute.GetRecords(false);
			if(CommonUtils.HasAny(attrList))
			{
				int randomIndex = UnityEngine.Random.Range(0, attrList.Count);
				SpecialSceneDistributionAttribute attr = attrList[randomIndex];
				distributionAttr = SpecialSceneDistributionAttribute.GetByFloor(attr.minFloor);
			}
		}
		
		// A scene is chosen only if there is a record, its appearRate roll succeeds and its scene
		// list is non-empty.
		if(distributionAttr != null && CommonUtils.RollChance(distributionAttr.appearRate) && distributionAttr.sceneList != null && distributionAttr.sceneList.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, distributionAttr.sceneList.Count);
			curSpecialScene = distributionAttr.sceneList[index];
			// Because of short-circuiting, GenerateWork runs only when this record has not yet
			// produced a main-scene event, and its result decides whether the event counts.
			if(!preAppearMap[distributionAttr.id] && GenerateWork())
			{
				// Only a main scene marks the record as used and returns true. A sub-scene keeps
				// curSpecialScene and is built, but returns false and leaves the flag unset, so
				// the same record can still appear later as a main scene.
				if(!isSubScene)
				{
					preAppearMap[distributionAttr.id] = true;
					DMSystem.msg += "Special Scene =>" + curSpecialScene.name + "\n";
                    return true;
				}
				else
				{
					DMSystem.msg += "Special Scene for Sub =>" + curSpecialScene.name + "\n";
				}
			}
			else
			{
				// Already-used records and scene types that GenerateWork does not handle clear the
				// chosen scene, so nothing is reported.
				curSpecialScene = null;
			}
		}

        return false;
	}

	/// <summary>
	/// 生成各个事件的基本操作
	/// </summary>
	/// <returns></returns>
	protected static bool GenerateWork()
	{
		bool haveSpecialScene = true;
		// Any type without a case reports false. The listed builders return nothing here, so their
		// own placement results do not change this outcome.
		switch(curSpecialScene.type)
		{
			case SpecialSceneType.eAcid:
            {
				GenerateAcid();
                break;
			}
			
			case SpecialSceneType.eDisappearing:
            {
				 GenerateDisappearing();
                 break;
			}

			case SpecialSceneType.eVenom:
            {
				GenerateVenom();
                break;
			}

			case SpecialSceneType.eTomb:
            {
				GenerateTomb();
                break;
			}

			case SpecialSceneType.eBomb:
            {
				GenerateBomb();
                break;
			}

			case SpecialSceneType.eWitch:
            {
				GenerateWitch();
                break;
			}
			
			default:
            {
                haveSpecialScene = false;
                break;
			}
		}

		return haveSpecialScene;
	}


	//通用生成特殊事件逻辑
	protected static bool GenerateTrapByType(TrapType type)
	{
		// Only vacant alone-occupancy cells are used; with none, no traps are placed and the
		// method reports false.
		List<Vector2> aloneGridList = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
		if(!CommonUtils.HasAny(aloneGridList))
		{
			return false;
		}
		
		int index = 0;
		Vector2 gridPos = Vector2.zero;
		MaskGrid grid = null;
		// Places curSpecialScene.maxNum traps, each on a different cell because the chosen
		// position is removed after use; with maxNum 3 and 5 cells, three cells get traps and two
		// stay free.
		for(int i = 0; i < curSpecialScene.maxNum; i++)
		{
			index = UnityEngine.Random.Range(0, aloneGridList.Count);
			gridPos = aloneGridList[index];
			grid = GridWork.GetMaskGrid(gridPos);
			HelpBehavior.InitGridBind(grid, MaskGridBindType.eTrap, InteractivePool.GenerateTrap(gridPos, type));
			aloneGridList.RemoveAt(index);
		}

		return true;
	}


	//通用生成特殊事件逻辑（辅助物）
	protected static bool GenerateAuxiliaryByType(AuxiliaryType type)
	{
		List<Vector2> aloneGridList = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
		if(!CommonUtils.HasAny(aloneGridList))
		{
			return false;
		}
		
		
		int index = 0;
		Vector2 gridPos = Vector2.zero;
		MaskGrid grid = null;
		for(int i = 0; i < curSpecialScene.maxNum; i++)
		{
			index = UnityEngine.Random.Range(0, aloneGridList.Count);
			gridPos = aloneGridList[index];
			grid = GridWork.GetMaskGrid(gridPos);
			AuxiliaryBase newObj = InteractivePool.GenerateAuxiliary(gridPos, type);
			// If the auxiliary fails to generate, its cell is not removed and may be drawn again
			// on a later pass, so fewer than maxNum objects can be placed.
			if(newObj != null)
			{
				HelpBehavior.InitGridBind(grid, MaskGridBindType.eAuxiliary, newObj.gameObject);
				aloneGridList.RemoveAt(index);
			}
		}
		return true;
	}


	//通用生成特殊事件逻辑（辅助物）
	protected static void GenerateEtch()
	{
		// Places a single etch-cleaner auxiliary on one random vacant alone-occupancy cell, if any
		// exists.
		List<Vector2> aloneGridList = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
		if(CommonUtils.HasAny(aloneGridList))
		{
			int index = 0;
			Vector2 gridPos = Vector2.zero;
			MaskGrid grid = null;
			index = UnityEngine.Random.Range(0, aloneGridList.Count);
			gridPos = aloneGridList[index];
			grid = GridWork.GetMaskGrid(gridPos);
			AuxiliaryBase newObj = InteractivePool.GenerateAuxiliary(gridPos, AuxiliaryType.eEtchCleaner);
			if(newObj != null)
			{
				HelpBehavior.InitGridBind(grid, MaskGridBindType.eAuxiliary, newObj.gameObject);
				aloneGridList.RemoveAt(index);
			}
		}
	}
	


	//生成单个特殊事件的方法
	protected static void GenerateAcid()
	{
		// Traps are placed first; GenerateEtch then queries vacancies anew.
		GenerateTrapByType(TrapType.eAcidTrap);
		
		//刻蚀
		GenerateEtch();
	}


	protected static void GenerateVenom()
	{
		GenerateTrapByType(TrapType.eVenomTrap);
	}


	protected static void GenerateTomb()
	{
		GenerateAuxiliaryByType(AuxiliaryType.eTombstone);
	}


	protected static void GenerateBomb()
	{
		GenerateTrapByType(TrapType.eBombTrap);
	}


	protected static void GenerateWitch()
	{
		// Earlier clones are cleared so the map holds only the clone made here, keyed by its id; a
		// null clone leaves the map empty.
		GameData.monsterCloneMap.Clear();
		MonsterAttrClone attrClone = MonsterDatabase.CreateMonsterAttrClone(50);
		if(attrClone != null){GameData.monsterCloneMap.Add(attrClone.id, attrClone);}
	}


	protected static void GenerateDisappearing()
	{
		SkillBaseAttribute attr = new SkillBaseAttribute();
		attr.round = 99999;//设定一个足够大的值，证明永久居留
		attr.mpCost = 0;
		// The scene object gets the hero as both owner and target, and this class does not keep a
		// reference to it.
		DisappearingSpecialScene specialScene = new DisappearingSpecialScene();
		specialScene.SetSkillAttr(attr);
		specialScene.SetOwner(Hero.getInstance());
		specialScene.SetTarget(Hero.getInstance());
	}
}
