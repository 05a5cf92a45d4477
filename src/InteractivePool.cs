/*
 * Static generator for the board's interactive objects: blood, traps, terrain and auxiliaries, all
 * parented under the battleLayer1 target. InitInteractivePool has to run at the start of each run,
 * because the random Generate paths read the per-type base and current dictionaries by indexer
 * with no null checks. PreGenerate rolls a kind through GetElement and binds a hidden object to
 * the grid cell, while CheckInteractive spawns visible blood or a trap with no binding. A randomly
 * picked main type is limited only by its own cap; a sub type must also fit a shared sub count,
 * and temples are limited by isTempleGenerated. Each trap made is tracked in trapList until
 * ClearTrap destroys it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 互动对象池.
/// </summary>
public class InteractivePool 
{
	////////////////////////////////////////////////////
	#region 陷阱基本属性
	public static List<GameObject> trapList = new List<GameObject>();
	#endregion

	////////////////////////////////////////////////////
	#region 神龛
	public static int curAltarCount = 0;
	#endregion

	#region 陷阱Maps
	/// <summary>
	/// Per-type caps read once from GameData.trapMap and kept for the whole process; only the
	/// current counts are reset between runs.
	/// </summary>
	protected static Dictionary<TrapType, int> trapAppearNumsBaseMap = null;
	/// <summary>
	/// Random trap picks of each type this run. Only picks with type eUnknow are checked and
	/// counted; a trap requested with an explicit type bypasses both.
	/// </summary>
	protected static Dictionary<TrapType, int> trapAppearNumsCurMap = null;
	/// <summary>
	/// Counts sub traps of every type together, checked against GameData.interactiveAttr.subTrapAppearNums; main
	/// traps do not add to it.
	/// </summary>
	protected static int curSubTrapCount = 0;
	#endregion

	#region 辅助设施Maps
	/// <summary>
	/// Same scheme as the trap maps: caps come once from GameData.auxiliaryMap appearNums, and the
	/// current counts go back to zero each run.
	/// </summary>
	protected static Dictionary<AuxiliaryType, int> auxiliaryAppearNumsBaseMap = null;
	protected static Dictionary<AuxiliaryType, int> auxiliaryAppearNumsCurMap = null;
	/// <summary>
	/// Sub auxiliaries of all types together, checked against subAuxiliaryAppearNums; main picks do
	/// not add to it.
	/// </summary>
	protected static int curSubAuxiliaryCount = 0;
	#endregion

	#region 地形Maps
	/// <summary>
	/// Same scheme over GameData.terrainMap; curSubTerrainCount below is checked against
	/// subTerrainAppearNums.
	/// </summary>
	protected static Dictionary<TerrainType, int> terrainAppearNumsBaseMap = null;
	protected static Dictionary<TerrainType, int> terrainAppearNumsCurMap = null;
	protected static int curSubTerrainCount = 0;
	#endregion

	#region 每局游戏神殿只生成一个
	/// <summary>
	/// Set when a random pick lands on any of the five IsTemple types; from then on every temple
	/// pick returns null until InitInteractivePool clears it.
	/// </summary>
	protected static bool isTempleGenerated = false;
	#endregion

	#region Init Maps
	/// <summary>
	/// The current map takes its keys from the base map, so both hold the same types; later calls
	/// keep the dictionary and only zero its values.
	/// </summary>
	protected static void InitTrapMaps() 
	{
		if (trapAppearNumsBaseMap == null) 
		{
			trapAppearNumsBaseMap = new Dictionary<TrapType, int> ();
			// Every type a random pick can yield must be a key here, since GenerateTrap reads both
			// maps by indexer and a missing key throws KeyNotFoundException.
			foreach (var item in GameData.trapMap.Keys) {
				trapAppearNumsBaseMap.Add (item, GameData.trapMap [item].appearNums);
			}
		}
		if (trapAppearNumsCurMap == null) 
		{
			trapAppearNumsCurMap = new Dictionary<TrapType, int> ();
			foreach (var item in trapAppearNumsBaseMap.Keys) {
				trapAppearNumsCurMap.Add (item, 0);
			}
		} 
		else 
		{
			// The keys are copied to a list first so that the dictionary is not written to while
			// its own key collection is being enumerated.
			List<TrapType> curTrapKeys = new List<TrapType> (trapAppearNumsCurMap.Keys);
			foreach (var item in curTrapKeys) {
				trapAppearNumsCurMap [item] = 0;
			}
		}
	}

	/// <summary>
	/// Same build-once, zero-each-run pattern as InitTrapMaps, over GameData.auxiliaryMap.
	/// </summary>
	protected static void InitAuxiliaryMaps() 
	{
		if (auxiliaryAppearNumsBaseMap == null) 
		{
			auxiliaryAppearNumsBaseMap = new Dictionary<AuxiliaryType, int> ();
			foreach (var item in GameData.auxiliaryMap.Keys) {
				auxiliaryAppearNumsBaseMap.Add (item, GameData.auxiliaryMap [item].appearNums);
			}
		}
		if (auxiliaryAppearNumsCurMap == null) 
		{
			auxiliaryAppearNumsCurMap = new Dictionary<AuxiliaryType, int> ();
			foreach (var item in auxiliaryAppearNumsBaseMap.Keys) {
				auxiliaryAppearNumsCurMap.Add (item, 0);
			}
		} 
		else 
		{
			List<AuxiliaryType> curAuxiliaryKeys = new List<AuxiliaryType> (auxiliaryAppearNumsCurMap.Keys);
			foreach (var item in curAuxiliaryKeys) {
				auxiliaryAppearNumsCurMap [item] = 0;
			}
		}
	}

	/// <summary>
	/// Same build-once, zero-each-run pattern as InitTrapMaps, over GameData.terrainMap.
	/// </summary>
	protected static void InitTerrainMaps() 
	{
		if (terrainAppearNumsBaseMap == null) 
		{
			terrainAppearNumsBaseMap = new Dictionary<TerrainType, int> ();
			foreach (var item in GameData.terrainMap.Keys) {
				terrainAppearNumsBaseMap.Add (item, GameData.terrainMap [item].appearNums);
			}
		}
		if (terrainAppearNumsCurMap == null) 
		{
			terrainAppearNumsCurMap = new Dictionary<TerrainType, int> ();
			foreach (var item in terrainAppearNumsBaseMap.Keys) {
				terrainAppearNumsCurMap.Add (item, 0);
			}
		} 
		else 
		{
			List<TerrainType> curTerrainKeys = new List<TerrainType> (terrainAppearNumsCurMap.Keys);
			foreach (var item in curTerrainKeys) {
				terrainAppearNumsCurMap [item] = 0;
			}
		}
	}

	/// <summary>
	/// 初始化互动池.
	/// </summary>
	public static void InitInteractivePool() 
	{
		// These calls create the maps on first use; a random Generate call made before the first
		// InitInteractivePool would index a null dictionary.
		InitTrapMaps ();
		InitAuxiliaryMaps ();
		InitTerrainMaps ();

		// The shared sub counts are reset here rather than in the Init*Maps methods.
		curSubTrapCount = 0;
		curSubAuxiliaryCount = 0;
		curSubTerrainCount = 0;

		//神殿只生成一个.
		isTempleGenerated = false;
	}
	#endregion

	#region Get Interactive
	/// <summary>
	/// The chances are rolled in order and the first success wins, so a later kind is only rolled
	/// after every earlier roll missed. With blood 0.1 plus an affix rate of 0.1 and trapProb 0.5,
	/// a trap needs a miss then a hit, 0.8 × 0.5 = 0.4, if each roll succeeds at its given rate;
	/// eUnknow means all four missed.
	/// </summary>
	public static InteractiveElementType GetElement() 
	{
		if (CommonUtils.RollChance (GameData.interactiveAttr.bloodVialProb + BloodVialRateIncAffix.bloodVialRate)) {
			return InteractiveElementType.eHpRestore;
		} else if (CommonUtils.RollChance (GameData.interactiveAttr.trapProb)) {
			return InteractiveElementType.eHpLose;
		} else if (CommonUtils.RollChance (GameData.interactiveAttr.terrainProb)) {
			return InteractiveElementType.eTerrain;
		} else if (CommonUtils.RollChance (GameData.interactiveAttr.auxiliaryProb)) {
			return InteractiveElementType.eAuxiliary;
		}
		return InteractiveElementType.eUnknow;
	}

	/// <summary>
	/// 生成互动对象.
	/// </summary>
	/// <param name="matrixPos">Matrix position.</param>
	public static bool PreGenerate(Vector2 matrixPos) 
	{
		// Returns true for any kind other than eUnknow, even when the generator returned null or
		// the cell already had a terrain or auxiliary bind; false only with no hero or an eUnknow
		// roll. Objects are created hidden (isDisplay false) and bound to the cell.
		bool isAppend = false;
		if(Hero.getInstance() == null)
		{
			return isAppend;
		}

		InteractiveElementType inType = GetElement ();
		MaskGrid grid = GridWork.GetMaskGrid (matrixPos);
		switch (inType) 
		{
		case InteractiveElementType.eHpRestore: 
			{
				HelpBehavior.InitGridBind (grid, MaskGridBindType.eBlood, GenerateBlood (matrixPos, false));
				isAppend = true;
			}
			break;

		case InteractiveElementType.eHpLose: 
			{
				// eUnknow lets GenerateTrap choose the type and apply its caps; the result is
				// bound as returned.
				HelpBehavior.InitGridBind (grid, MaskGridBindType.eTrap, GenerateTrap (matrixPos, TrapType.eUnknow, false));
				isAppend = true;
			}
			break;

		case InteractiveElementType.eTerrain: 
			{
				// This path adds no second terrain to a cell that already has one, yet the cell
				// still counts as appended.
				if (!GridWork.HasBind (grid.MatrixPos, MaskGridBindType.eTerrain)) {
					HelpBehavior.InitGridBind (grid, MaskGridBindType.eTerrain, GenerateTerrain (matrixPos, TerrainType.eUnknow, false));
				}
				isAppend = true;
			}
			break;

		case InteractiveElementType.eAuxiliary: 
			{
				if (!GridWork.HasBind (grid.MatrixPos, MaskGridBindType.eAuxiliary)) 
				{
					AuxiliaryBase aux = GenerateAuxiliary (matrixPos, AuxiliaryType.eUnknow, false);
					if(aux != null)
					{
						// A totem is not bound to the clicked cell, because GenerateAuxiliary
						// moves it to GameData.totemMatrixPos; it is shown at once instead of
						// staying hidden.
						if(aux.type != AuxiliaryType.eTotem)
						{
							HelpBehavior.InitGridBind (grid, MaskGridBindType.eAuxiliary, aux.gameObject);
						}
						else
						{
							aux.gameObject.SetActive(true);
						}
					}
				}
				isAppend = true;
			}
			break;
		default :
			{
				DebugInfo.SetLuckyInfo("Lucky Event: None");
			}
			break;
		}
		return isAppend;
	}

	/// <summary>
	/// 仅仅是随机祝福.
	/// </summary>
	/// <returns><c>true</c>, if interactive was checked, <c>false</c> otherwise.</returns>
	/// <param name="matrixPos">Matrix position.</param>
	public static bool CheckInteractive(Vector2 matrixPos)
	{
		// Unlike PreGenerate, this creates visible objects with no grid binding, and only blood
		// and trap rolls count: terrain and auxiliary rolls fall to the default branch and return
		// false.
		bool isAppend = false;

		Hero hero = Hero.getInstance();
		if(hero == null)
		{
			return isAppend;
		}

		InteractiveElementType inType = GetElement();
		switch(inType)
		{
		case InteractiveElementType.eHpRestore :
			{
				DebugInfo.SetLuckyInfo("Lucky Event: Restore 5 Hp");
				GenerateBlood(matrixPos);
				isAppend = true;
			}
			break;

		case InteractiveElementType.eHpLose :
			{
				DebugInfo.SetLuckyInfo("Lucky Event: Lose 2 Hp");
				GenerateTrap(matrixPos);
				isAppend = true;
			}
			break;
			
		default :
			{
				DebugInfo.SetLuckyInfo("Lucky Event: None");
			}
			break;
		}

		return isAppend;
	}
	#endregion

	#region Generate Trap
	/// <summary>
	/// With type eUnknow, the type is the main trap at mainTrapRate or else a uniform pick from
	/// subTrapTypeList, and a pick whose cap is full returns null before anything is counted. The
	/// prefab is instantiated under battleLayer1, set up through TrapBase.Init and added to
	/// trapList.
	/// </summary>
	public static GameObject GenerateTrap(Vector2 matrixPos, TrapType type = TrapType.eUnknow, bool isDisplay = true) 
	{
		GameObject result = null;

		if (type == TrapType.eUnknow) 
		{
			//生成主陷阱.
			if (CommonUtils.RollChance (GameData.interactiveAttr.mainTrapRate)) {
				type = GameData.interactiveAttr.mainTrapType;
				// Example: a main-type cap of 3 lets three picks through; the fourth finds 3 >= 3
				// and returns null with the count unchanged.
				if (trapAppearNumsCurMap [type] >= trapAppearNumsBaseMap [type]) {
					return null;
				}
				trapAppearNumsCurMap [type]++;
			} else {
				List<TrapType> subTrapTypeList = GameData.interactiveAttr.subTrapTypeList;
				if (subTrapTypeList != null && subTrapTypeList.Count > 0) {
					// Random.Range with int bounds excludes the maximum, so index runs from 0 to
					// Count - 1.
					int index = UnityEngine.Random.Range (0, subTrapTypeList.Count);
					type = subTrapTypeList [index];
					// Both limits need room, the shared sub count against subTrapAppearNums and
					// the type's own cap; counts rise only after both checks pass.
					if (curSubTrapCount >= GameData.interactiveAttr.subTrapAppearNums || trapAppearNumsCurMap [type] >= trapAppearNumsBaseMap [type]) {
						return null;
					}
					curSubTrapCount++;
					trapAppearNumsCurMap [type]++;
				} else {
					return null;
				}
			}
		}

		// A type with no case here leaves result null and null is returned; counts raised above
		// for it stay as they are.
		switch (type) 
		{
		case TrapType.eSpikeTrap: 
			{
				result = Resources.Load (GameData.GetPropFxPath ("spike_trap_ani_1")) as GameObject;
			} 
			break;

		case TrapType.eAcidTrap: 
			{
				result = Resources.Load (GameData.GetPropFxPath("acid_trap_ani")) as GameObject;
			}
			break;

		case TrapType.eGhostTrap: 
			{
				result = Resources.Load(GameData.GetPropFxPath("soul_trap_ani")) as GameObject;
			}
			break;

		case TrapType.eVenomTrap: 
			{
				result = Resources.Load(GameData.GetPropFxPath("venom_trap_ani")) as GameObject;
			}
			break;

		case TrapType.eBombTrap: 
			{
				result = Resources.Load (GameData.GetPrefabPath ("bomb")) as GameObject;
			}
			break;
		}
		if (result == null) {
			return null;
		}

		GameObject trapObj = UnityEngine.Object.Instantiate (result) as GameObject;

		// The name is x then y as text with no separator, e.g. (3, 5) gives trap_35.
		trapObj.name = "trap_" + matrixPos.x.ToString () + matrixPos.y.ToString ();
		trapObj.transform.parent = GameData.GetCurrentTarget ("battleLayer1").transform;
		// Unlike blood and terrain, this method gives the trap no grid position; it sits at the
		// layer's local origin here.
		trapObj.transform.localPosition = Vector3.zero;
		trapObj.transform.localScale = Vector3.one;

		if(trapObj)
		{
			TrapBase trapBase = trapObj.GetComponent<TrapBase>();

			trapBase.type = type;
			trapBase.matrixPos = matrixPos;
			trapBase.Init();

			trapList.Add(trapObj);

			trapObj.SetActive(isDisplay);
		}

		return trapObj;
	}
		
	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so the objects still exist until then,
	/// though the list is emptied at once.
	/// </summary>
	public static void ClearTrap() 
	{
		for (int index = 0; index < trapList.Count; index++) 
		{
			GameObject.Destroy (trapList [index]);
		}
		trapList.Clear ();
	}
	#endregion

	#region Generate Blood
	/// <summary>
	/// Blood has no caps or counts; it is placed at the cell's grid position and its BloodItem is
	/// given the cell.
	/// </summary>
	public static GameObject GenerateBlood(Vector2 matrixPos, bool isDisplay = true) 
	{
		GameObject prefab = Resources.Load(GameData.GetPrefabPath("blood"), typeof(GameObject)) as GameObject;

		GameObject bloodObj = UnityEngine.Object.Instantiate(prefab) as GameObject;

		bloodObj.name = "blood_" + matrixPos.x.ToString() + matrixPos.y.ToString();
		bloodObj.transform.parent = GameData.GetCurrentTarget ("battleLayer1").transform;
		bloodObj.transform.localPosition = MaskGrid.GetGridPosition((int)matrixPos.x, (int)matrixPos.y, 0);
		bloodObj.transform.localScale = Vector3.one;

		bloodObj.SetActive(isDisplay);

		BloodItem item = bloodObj.GetComponent<BloodItem>();
		item.matrixPos = matrixPos;

		return bloodObj;
	}
	#endregion

	#region Generate Terrain
	/// <summary>
	/// Picks a random type exactly as GenerateTrap does, using mainTerrainRate, subTerrainTypeList
	/// and subTerrainAppearNums, and returns null on a full cap.
	/// </summary>
	public static GameObject GenerateTerrain(Vector2 matrixPos, TerrainType type = TerrainType.eUnknow, bool isDisplay = true) 
	{
		if (type == TerrainType.eUnknow) 
		{
			if (CommonUtils.RollChance (GameData.interactiveAttr.mainTerrainRate)) {
				type = GameData.interactiveAttr.mainTerrainType;
				if (terrainAppearNumsCurMap [type] >= terrainAppearNumsBaseMap [type]) {
					return null;
				}
				terrainAppearNumsCurMap [type]++;
			} else {
				List<TerrainType> subTerrainTypeList = GameData.interactiveAttr.subTerrainTypeList;
				if (subTerrainTypeList != null && subTerrainTypeList.Count > 0) {
					int index = UnityEngine.Random.Range (0, subTerrainTypeList.Count);
					type = subTerrainTypeList [index];
					if (curSubTerrainCount >= GameData.interactiveAttr.subTerrainAppearNums || terrainAppearNumsCurMap [type] >= terrainAppearNumsBaseMap [type]) {
						return null;
					}
					curSubTerrainCount++;
					terrainAppearNumsCurMap [type]++;
				} else {
					return null;
				}
			}
		}

		if( type == TerrainType.eUnknow)
		{
			// Random.Range(1, 3) on ints yields 1 or 2, which is cast to TerrainType.
			type = (TerrainType)UnityEngine.Random.Range(1, 3);
		}

		// Only eChasm and eColumn get a prefab path; any other type keeps the empty path.
		string prefabPath = string.Empty;
		if (type == TerrainType.eChasm) 
		{
			prefabPath = GameData.GetPropFxPath("floor_broken");
		} 
		else if (type == TerrainType.eColumn) 
		{
			prefabPath = GameData.GetPrefabPath ("pillars");
		}

		GameObject prefab = Resources.Load(prefabPath, typeof(GameObject)) as GameObject;
		
		GameObject terrainObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		
		terrainObj.name = "terrain_" + matrixPos.x.ToString() + matrixPos.y.ToString(); 
		terrainObj.transform.parent = GameData.GetCurrentTarget ("battleLayer1").transform;
		terrainObj.transform.localPosition = MaskGrid.GetGridPosition((int)matrixPos.x, (int)matrixPos.y, 0);
		terrainObj.transform.localScale = Vector3.one;
		
		terrainObj.SetActive(isDisplay);

		TerrainItem item = terrainObj.GetComponent<TerrainItem>();
		// TerrainItem is optional on the prefab, unlike BloodItem and TrapBase, which the other
		// generators use unchecked.
		if (item != null) {
			item.MatrixPos = matrixPos;
		}

		return terrainObj;
	}
	#endregion

	#region Generate Auxiliary
	protected static bool IsTemple(AuxiliaryType type) 
	{
		// Only these five count as temples; the idols and the totem, though logged with the same
		// Temple prefix below, never set or check isTempleGenerated.
		return  AuxiliaryType.eLifeTemple == type || AuxiliaryType.eLukyTemple == type || AuxiliaryType.eManaTemple == type || AuxiliaryType.eResistTemple == type || AuxiliaryType.eWealthTemple == type;
	}

	/// <summary>
	/// Picks like GenerateTrap, with two additions: temples are refused once isTempleGenerated is
	/// set, and a sub pick first tries eTotem on a 0.4 roll. The flag is only handled on the random
	/// path, so an explicitly requested temple neither checks nor sets it.
	/// </summary>
	public static AuxiliaryBase GenerateAuxiliary(Vector2 matrixPos, AuxiliaryType type = AuxiliaryType.eUnknow, bool isDisplay = true) 
	{
		if (type == AuxiliaryType.eUnknow) 
		{
			if (CommonUtils.RollChance (GameData.interactiveAttr.mainAuxiliaryRate)) {
				type = GameData.interactiveAttr.mainAuxiliaryType;
				// Tested before the cap, so a second temple is refused even when its own type
				// still has room.
				if (isTempleGenerated && IsTemple (type)) {
					return null;
				}
				if (auxiliaryAppearNumsCurMap [type] >= auxiliaryAppearNumsBaseMap [type]) {
					return null;
				}
				auxiliaryAppearNumsCurMap [type]++;
			} else {
				List<AuxiliaryType> subAuxiliaryTypeList = GameData.interactiveAttr.subAuxiliaryTypeList;
				if (subAuxiliaryTypeList != null && subAuxiliaryTypeList.Count > 0) {
					type = AuxiliaryType.eUnknow;
					// eTotem is tried first while it is listed and under its cap. With cap 1 and
					// count 0, a 0.4 roll picks it; after that this test fails, and if the uniform
					// pick below draws eTotem anyway, the cap check returns null.
					if (subAuxiliaryTypeList.IndexOf (AuxiliaryType.eTotem) != -1 && auxiliaryAppearNumsCurMap [AuxiliaryType.eTotem] < auxiliaryAppearNumsBaseMap [AuxiliaryType.eTotem] && CommonUtils.RollChance (0.4f)) {
						type = AuxiliaryType.eTotem;
					}
					if (type == AuxiliaryType.eUnknow) 
					{
						int index = UnityEngine.Random.Range (0, subAuxiliaryTypeList.Count);
						type = subAuxiliaryTypeList [index];
					}
					if (isTempleGenerated && IsTemple (type)) 
					{
						return null;
					}
					if (curSubAuxiliaryCount >= GameData.interactiveAttr.subAuxiliaryAppearNums || auxiliaryAppearNumsCurMap [type] >= auxiliaryAppearNumsBaseMap [type]) {
						return null;
					}
					curSubAuxiliaryCount++;
					auxiliaryAppearNumsCurMap [type]++;
				} else {
					return null;
				}
			}
			
			// Set after the counts rise, so only a temple that passed every check marks the run.
			if (IsTemple (type)) {
				isTempleGenerated = true;
			}
		}

		GameObject prefab = null;
		switch(type) 
		{
		case AuxiliaryType.eEtchCleaner : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_etchCleaner"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eArmorCleaner : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_armorCleaner"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eArmorMender : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_armorMender"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eCurseCleaner : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_curseCleaner"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eAtkRobot : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_atkRobot"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eMonsterCleaner : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_monsterCleaner"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eTombstone : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_tombstoneAuxiliary"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eBallista : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_ballistaAuxiliary"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eTent : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_tentAuxiliary"), typeof(GameObject)) as GameObject;
			}
			break;

		case AuxiliaryType.eLifeTemple : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_life_temple"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eLukyTemple : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_lucky_temple"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eManaTemple : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_mana_temple"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eResistTemple : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_resist_temple"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eWealthTemple : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_wealth_temple"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eLifeIdol : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_lifedo"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eMagicIdol : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_magicdo"), typeof(GameObject)) as GameObject;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;

		case AuxiliaryType.eTotem : 
			{
				prefab = Resources.Load (GameData.GetPrefabPath ("auxiliary_totem"), typeof(GameObject)) as GameObject;
				// The totem ignores the requested cell and is placed at GameData.totemMatrixPos,
				// which also goes into its name and MatrixPos.
				matrixPos = GameData.totemMatrixPos;
				DMSystem.msg += "Temple =>" + type.ToString() + "\n";
			}
			break;
		}

		GameObject auxiliaryObj = null;
		// A type with no case leaves prefab null and null is returned; counts raised for it on the
		// random path stay.
		if (prefab != null) 
		{
			auxiliaryObj = UnityEngine.Object.Instantiate (prefab) as GameObject;

			auxiliaryObj.name = "auxiliary_" + matrixPos.x.ToString () + matrixPos.y.ToString ();
			auxiliaryObj.transform.parent = GameData.GetCurrentTarget ("battleLayer1").transform;
			auxiliaryObj.transform.localScale = Vector3.one;
			auxiliaryObj.SetActive(isDisplay);

			AuxiliaryBase auxiliary = auxiliaryObj.GetComponent<AuxiliaryBase> ();
			auxiliary.MatrixPos = matrixPos;
			auxiliary.type = type;
			// This method sets no localPosition itself; FitPosition is called once MatrixPos and
			// type have been assigned.
			auxiliary.FitPosition ();

			return auxiliary;
		}
		return null;
	}
	#endregion
}
