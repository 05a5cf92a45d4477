using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Board helper living on the hero: places elements under masks, marks what masks hide, and times
/// the monsters' side of a round (remote attacks, round end and its safety timer).
/// </summary>
public class HelpBehavior : MonoBehaviour
{
	private static HelpBehavior mInstance;

	// Seconds after which a monster round that never counted down is ended anyway.
	public float roundEndTimeout = 5f;
	public UIButton helpButton;

	private Coroutine roundEndTimer;

	public static HelpBehavior GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new GameObject("help_behavior").AddComponent<HelpBehavior>();
		}
		return mInstance;
	}

	public static void SetInstance(HelpBehavior instance)
	{
		mInstance = instance;
	}

	/// <summary>
	/// Makes the prefab at path on one of the cells (taken out of the list), marks the cell taken
	/// and hides the object under its mask. Null when no cell is left.
	/// </summary>
	public static ElementInfo GenerateInstance(List<Vector2> cells, string path, string layer, GridOccupancyType occupancy)
	{
		if (cells == null || cells.Count == 0)
		{
			return null;
		}
		Vector2 pos = cells[Random.Range(0, cells.Count)];
		cells.Remove(pos);
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		GameObject obj = Object.Instantiate(prefab) as GameObject;
		obj.name = prefab.name + "_" + (int)pos.x + "_" + (int)pos.y;
		obj.transform.parent = GameData.GetCurrentTarget(layer).transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = GridBase.GetGridPosition((int)pos.x, (int)pos.y, 0f);
		GridBase.SetOccupancyTypeByMatrixPos(pos, occupancy);

		ElementInfo info = new ElementInfo();
		info.matrixPos = pos;
		info.objInst = obj;
		info.maskGrid = GridWork.GetMaskGrid(pos);
		if (info.maskGrid != null)
		{
			InitGridBind(info.maskGrid, info.maskGrid.bindType, obj);
		}
		return info;
	}

	/// <summary>
	/// Binds obj under the mask; while the mask is closed the object stays hidden.
	/// </summary>
	public static void InitGridBind(MaskGrid grid, MaskGridBindType type, GameObject obj)
	{
		if (grid == null)
		{
			return;
		}
		grid.bindType = type;
		grid.bindObject = obj;
		if (obj != null && grid.gameObject.activeSelf)
		{
			obj.SetActive(false);
		}
	}

	public static void InitSideBar()
	{
		GetInstance().EnableHelpButton(false);
	}

	/// <summary>
	/// Enters the arena behind the entry once its keeper has talked: the floor's root waits hidden
	/// while the arena is built and fought.
	/// </summary>
	public static void EntryArena(SubSceneEntry entry)
	{
		SubSceneEntry.curEntry = entry;
		GameData.preScene = GameObject.Find("UI Root");
		GameData.preScene.SetActive(false);
		GameObject prefab = Resources.Load(GameData.GetBattlePath("arena_scene"), typeof(GameObject)) as GameObject;
		GameData.CreateSceneInfo(SceneType.eSubArena, Object.Instantiate(prefab) as GameObject);
		GameData.ShiftSceneProcedure(SceneType.eSubArena);
	}

	public void EnableHelpButton(bool enable)
	{
		helpButton.isEnabled = enable;
	}

	#region Marks
	// A mark is a sprite on the closed mask, showing what lies beneath.
	private void ShowMark(MaskGrid grid, string spriteName)
	{
		if (grid == null || grid.transform.Find(spriteName) != null)
		{
			return;
		}
		GameObject mark = new GameObject(spriteName);
		mark.transform.parent = grid.transform;
		mark.transform.localPosition = Vector3.zero;
		mark.transform.localScale = Vector3.one;
		mark.AddComponent<UISprite>().spriteName = spriteName;
	}

	private void ShowMarks(List<MaskGrid> grids, string spriteName)
	{
		foreach (MaskGrid grid in grids)
		{
			ShowMark(grid, spriteName);
		}
	}

	// The masks of the 3 x 3 block around pos that hide the type.
	private List<MaskGrid> Around(Vector2 pos, MaskGridBindType type)
	{
		List<MaskGrid> list = new List<MaskGrid>();
		foreach (MaskGrid grid in GameData.maskGridList)
		{
			if (grid != null && grid.bindType == type && Mathf.Abs(grid.MatrixPos.x - pos.x) <= 1 && Mathf.Abs(grid.MatrixPos.y - pos.y) <= 1)
			{
				list.Add(grid);
			}
		}
		return list;
	}

	public void ShowMonsters(List<MaskGrid> grids) { ShowMarks(grids, "mark_monster"); }
	public void ShowTraps(List<MaskGrid> grids) { ShowMarks(grids, "mark_trap"); }
	public void ShowKeys(List<MaskGrid> grids) { ShowMarks(grids, "mark_key"); }
	public void ShowProps(List<MaskGrid> grids) { ShowMarks(grids, "mark_prop"); }
	public void ShowAllTrap() { ShowTraps(GridWork.GetGridListByBindType(MaskGridBindType.eTrap)); }
	public void ShowMonster3x3(Vector2 pos) { ShowMonsters(Around(pos, MaskGridBindType.eMonster)); }
	public void ShowTrap3x3(Vector2 pos) { ShowTraps(Around(pos, MaskGridBindType.eTrap)); }
	#endregion

	/// <summary>
	/// The bomb's blast at localPos, shown after delay.
	/// </summary>
	public IEnumerator ShowBombFx(float delay, Vector2 matrixPos, Vector3 localPos)
	{
		yield return new WaitForSeconds(delay);
		GameObject prefab = Resources.Load("Prefabs/Fx/bomb_fx", typeof(GameObject)) as GameObject;
		GameObject fx = Object.Instantiate(prefab) as GameObject;
		fx.name = "bomb_fx_" + (int)matrixPos.x + "_" + (int)matrixPos.y;
		fx.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
		fx.transform.localPosition = localPos;
		fx.transform.localScale = Vector3.one;
		Destroy(fx, 1f);
	}

	#region Round
	/// <summary>
	/// After delay every remote monster that can act shoots at the hero, except the attacker,
	/// which shoots by itself.
	/// </summary>
	public void DoRemoteMonsterAttackByDelay(MonsterBase attacker, float delay)
	{
		StartCoroutine(RemoteAttack(attacker, delay));
	}

	private IEnumerator RemoteAttack(MonsterBase attacker, float delay)
	{
		yield return new WaitForSeconds(delay);
		Hero hero = Hero.getInstance();
		foreach (MonsterBase remote in new List<MonsterBase>(MonsterBase.remoteAttackerList))
		{
			Monster monster = remote as Monster;
			if (monster != null && remote != attacker && !remote.HasDebuffState(ActorDebuffState.ePetrochemical) && !remote.HasBehaviorState(ActorBehaviorState.eInActive)
				&& !remote.HasBehaviorState(ActorBehaviorState.eCanNotHurt) && !hero.HasBuffState(ActorBuffState.eInvisible))
			{
				monster.StartCoroutine(monster.RemoteAttack(hero));
			}
		}
	}

	public void CompleteRoundByDelay(float delay)
	{
		StartCoroutine(CompleteRound(delay));
	}

	private IEnumerator CompleteRound(float delay)
	{
		yield return new WaitForSeconds(delay);
		MonsterBase.isAllAttacksDone = true;
		Hero.RoundEndForMonster();
	}

	/// <summary>
	/// Ends the monster round after roundEndTimeout unless the attacks finish it first.
	/// </summary>
	public void StartRoundEndTimer()
	{
		StopRoundEndTimer();
		roundEndTimer = StartCoroutine(RoundEndTimer());
	}

	public void StopRoundEndTimer()
	{
		if (roundEndTimer != null)
		{
			StopCoroutine(roundEndTimer);
			roundEndTimer = null;
		}
	}

	private IEnumerator RoundEndTimer()
	{
		yield return new WaitForSeconds(roundEndTimeout);
		roundEndTimer = null;
		if (!MonsterBase.isAllAttacksDone)
		{
			MonsterBase.pendingAttackCount = 0;
			MonsterBase.isAllAttacksDone = true;
			Hero.RoundEndForMonster();
		}
	}
	#endregion
}
