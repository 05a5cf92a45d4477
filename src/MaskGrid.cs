/*
 * Covers one board cell until it is opened, then hides itself and either reveals its bound object
 * or spreads the opening to neighbouring cells through GridWork and MaskControl, recording the
 * position in GameData lists. Player clicks reach OnLeftClick and command opens reach CMDOpenGrid,
 * and both run the RealOpenGrid coroutine; OnlyOpenGrid reveals without it. isMultiGrid is the
 * shared switch: while false, the open counts as a player step that sets the affix targets and
 * runs monster attacks and turn-over behaviour, and each coroutine open resets it to false.
 * gridState and preState hold a temporary state that RestoreGridState undoes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaskGrid : GridBase
{
	public static string GetMaskObjName(int row, int col)
	{
		return "mask_" + row + col;
	}

	public static MaskGrid GetScriptComponent(GameObject actor)
	{
		return ObjectBase.GetScriptComponent(actor, "MaskGrid") as MaskGrid;
	}

	/// <summary>
	/// Rows grow as y falls below the origin and columns as x rises past it, each rounded to the
	/// nearest cell: with originY 300, GridHeight 100 and y = 100, row is round(2.0) = 2, while y =
	/// 160 gives round(1.4) = 1.
	/// </summary>
	public static Vector2 PositionToMatrixIndex(Vector3 position)
	{
		// The grid origin depends on the scene: main scene uses MainOriginX/Y, any other scene SubOriginX/Y.
		int originX = (GameData.curSceneType == SceneType.eMain) ? GameMacro.MainOriginX : GameMacro.SubOriginX;
		int originY = (GameData.curSceneType == SceneType.eMain) ? GameMacro.MainOriginY : GameMacro.SubOriginY;
		int cellWidth = GameMacro.GridWidth;
		float cellHeight = GameMacro.GridHeight;
		int row = Mathf.RoundToInt((originY - position.y) / cellHeight);
		int offsetX = 0;
		int col = Mathf.RoundToInt((position.x - originX - offsetX) / cellWidth);
		return new Vector2(row, col);
	}

	protected override void Awake()
	{
		occupancyType = GridOccupancyType.eOccupancyNone;
	}

	/// <summary>
	/// A call with no arguments binds to this overload, not to the bool one with its default, so
	/// the open goes through OnLeftClick's state checks with the hero-action guard skipped.
	/// </summary>
	public void CMDOpenGrid()
	{
		isMultiGrid = true;
		OnLeftClick();
	}

	/// <summary>
	/// Opens the cell whatever its gridState and sets it to eFree; a bound monster with eRemote
	/// range turns this back into a single open, so the coroutine then runs the monster turn.
	/// </summary>
	public void CMDOpenGrid(bool needSoundFx = true)
	{
		isMultiGrid = true;
		if (bindObject != null && bindType == MaskGridBindType.eMonster)
		{
			Monster monster = bindObject.GetComponent<Monster>();
			if (monster.rangeMode == AttackRange.eRemote)
			{
				isMultiGrid = false;
			}
		}
		GameData.openedGridList.Add(MatrixPos);
		DebugInfo.SetLuckyInfo("Lucky Event: None");
		gridState = GridState.eFree;
		base.StartCoroutine(RealOpenGrid(0f, needSoundFx));
	}

	/// <summary>
	/// Reveals the cell at once with no sound, smoke, openedGridList entry, neighbour update or
	/// monster turn; bound objects go through RealOpenGridByBindType with isRealOpen false.
	/// </summary>
	public void OnlyOpenGrid()
	{
		SetSelfDisappear();
		if (torch)
		{
			torch.SetActive(true);
		}
		if (bindType != MaskGridBindType.eUnknow)
		{
			RealOpenGridByBindType(false, false);
			return;
		}
		bool isNotGotoSamePos = true;
		// The transfer's target cell (GameData.transferTargetPos) is not added to GameData.usableGridList.
		if (matrixPos.Equals(GameData.transferTargetPos))
		{
			isNotGotoSamePos = false;
		}
		if (isNotGotoSamePos)
		{
			GameData.usableGridList.Add(matrixPos);
		}
	}

	public override void OnLeftClick()
	{
		Hero hero = Hero.getInstance();
		// The guard applies only to single opens, so multi-grid opens go ahead even while attacks
		// or hero actions are still pending.
		bool cannotAct = hero == null || !MonsterBase.isAllAttacksDone || !Hero.isActionsAllOk;
		if (!isMultiGrid)
		{
			if (cannotAct)
			{
				return;
			}
		}
		// With no hero (a multi-grid open), the hero's crush flag is not read.
		if (gridState == GridState.eUnblock || isDestoryPalaceEnabled || (gridState == GridState.eBlock && hero != null && hero.isCrushBlockGrid))
		{
			float waitTime = 0f;
			bool needSoundFx = true;
			// Crushing a blocked cell uses up the hero's flag, so it works once; it counts as a
			// multi-grid open with no monster turn and waits 0.21 seconds for the crush effect
			// with the open sound muted.
			if (hero != null && hero.isCrushBlockGrid && gridState == GridState.eBlock)
			{
				hero.isCrushBlockGrid = false;
				isMultiGrid = true;
				SkillFxManager.ShowCrushBlockFx(base.transform.localPosition);
				waitTime = 0.21f;
				needSoundFx = false;
			}
			GameData.openedGridList.Add(MatrixPos);
			RefreshGridStateSprite(GridState.eFree);
			base.StartCoroutine(RealOpenGrid(waitTime, needSoundFx));
			return;
		}
		// A blocked cell replays the shake tween and red-cross sound; an eMask or eFree cell with
		// no palace flag does nothing.
		if (gridState == GridState.eBlock)
		{
			maskTweenScale.ResetToBeginning();
			maskTweenScale.Play();
			AudioManager.GetInstance().PlayRedCrossSound();
		}
	}

	public override void OnRightClick()
	{
	}

	/// <summary>
	/// clearObjs is emptied after the destroys so a later call does not touch objects already
	/// destroyed.
	/// </summary>
	public void SetSelfDisappear()
	{
		gameObject.SetActive(false);
		Debug.Log(gameObject.name + "disable");
		foreach (GameObject go in clearObjs)
		{
			NGUITools.Destroy(go);
		}
		clearObjs.Clear();
	}

	private IEnumerator RealOpenGrid(float waitTime, bool needSoundFx)
	{
		// The affix targets are set before the wait, so they point at this cell ahead of every
		// other step of the open.
		if (!isMultiGrid)
		{
			GridRoundAffixBase.sMaskGridTarget = this;
			GridTurnOverAffixBase.sMaskGridTarget = this;
		}
		yield return new WaitForSeconds(waitTime);
		// Deactivating this object ends the coroutine at its next yield, so everything after this
		// call runs without yielding.
		SetSelfDisappear();
		if (torch)
		{
			torch.SetActive(true);
		}
		RandomTask.SendStepCount();
		if (bindType != MaskGridBindType.eUnknow)
		{
			RealOpenGridByBindType(needSoundFx, true);
		}
		else
		{
			bool isNotGotoSamePos = true;
			if (!matrixPos.Equals(GameData.transferTargetPos))
			{
				SkillFxManager.ShowSoloSmoke(this);
			}
			else
			{
				isNotGotoSamePos = false;
			}
			if (needSoundFx)
			{
				AudioManager.GetInstance().PlayOpenMask();
			}
			// The returned positions are handed to MaskControl.OpenGrid together with this cell's
			// row and column.
			Vector2[] nearby = GridWork.UpdateGridActor((int)matrixPos.x, (int)matrixPos.y, false, false, false);
			if (isNotGotoSamePos)
			{
				GameData.usableGridList.Add(matrixPos);
			}
			MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, nearby);
		}
		// Recomputed after the reveal so the empty-cell list reflects the opened cell.
		GameData.unblockGridList = GridWork.FindEmptyGrids();
		// Multi-grid opens only clear the flag and skip the soul, attack and turn-over steps; the
		// updates below run for both kinds.
		if (isMultiGrid)
		{
			isMultiGrid = false;
		}
		else
		{
			// With extraCounts 2 and a winning roll, FlySoul receives 3 activations.
			int curActiveCount = 1;
			// With a 0.01 chance, GameData.extraCounts extra monster activations are added to this turn.
			if (CommonUtils.RollChance(0.01f))
			{
				curActiveCount += GameData.extraCounts;
			}
			MonsterBase.FlySoul(null, base.transform, curActiveCount);
			MonsterBase.QueueMonsterAttacks(null, false);
			CalculateCloseBehavior();
		}
		GameData.ApplyAction();
		GridWork.UpdateGridExploredAndBlocked();
		GridWork.UpdateGridTrapGround();
		yield break;
	}

	/// <summary>
	/// Always returns true. The check is hosted on HelpBehavior because SetSelfDisappear has
	/// already deactivated this mask, and Unity cannot start a coroutine on an inactive object.
	/// </summary>
	public bool CalculateCloseBehavior()
	{
		// Every actor runs OnGridTurnOver before any runs OnGridRound, so the second pass sees all first-pass results.
		if (!isMultiGrid)
		{
			foreach (Actor actor in GameData.autoList)
			{
				actor.OnGridTurnOver();
			}
			foreach (Actor actor2 in GameData.autoList)
			{
				actor2.OnGridRound();
			}
		}
		HelpBehavior.GetInstance().StartCoroutine(DelayCheckForRemoteMonseter());
		return true;
	}

	public IEnumerator DelayCheckForRemoteMonseter()
	{
		// Waits a frame at a time until all monster attacks and hero actions are done, then
		// updates the grids around this mask.
		while (!MonsterBase.isAllAttacksDone || !Hero.isActionsAllOk)
		{
			yield return 0;
		}
		GridWork.UpdateGridByMask(this);
		yield return 0;
		yield break;
	}

	/// <summary>
	/// preState is saved only when none is held, so chained changes keep the first state: eMask,
	/// then eBlock, then eUnblock still restores to eMask.
	/// </summary>
	public void ChangeToGridState(GridState newState)
	{
		if (preState == GridState.eUnknow)
		{
			preState = gridState;
		}
		gridState = newState;
		RefreshGridStateSprite(gridState);
	}

	public void RestoreGridState()
	{
		// If GridWork.IsGridExploredAndBlocked reports this cell, the changed state is kept and preState is not cleared.
		if (GridWork.IsGridExploredAndBlocked((int)matrixPos.x, (int)matrixPos.y))
		{
			return;
		}
		gridState = preState;
		// Clearing preState lets the next ChangeToGridState save a fresh state.
		preState = GridState.eUnknow;
		RefreshGridStateSprite(gridState);
	}

	public void RefreshGridStateSprite(GridState state)
	{
		// Only eUnblock, eBlock and eMask change the look; other states leave the sprite and tween
		// as they are.
		if (state != GridState.eUnblock)
		{
			if (state != GridState.eBlock)
			{
				if (state == GridState.eMask)
				{
					maskSprite.alpha = maskAlpha;
					(maskTweenScale).gameObject.SetActive(false);
				}
			}
			else
			{
				(maskTweenScale).gameObject.SetActive(true);
				maskTweenScale.ResetToBeginning();
				maskTweenScale.Play();
			}
		}
		else
		{
			maskSprite.alpha = unblockAlpha;
			(maskTweenScale).gameObject.SetActive(false);
		}
	}

	public void ResetBindObject()
	{
		bindObject = null;
		bindType = MaskGridBindType.eUnknow;
	}

	protected void RefreshGridStateSound(bool needSoundFx)
	{
		// A Monster component picks PlayOpenMaskWM for eNormal and PlayOpenMaskWE otherwise;
		// without one, a SubSceneEntry picks WA and anything else WT, and every other binding type
		// also plays WT.
		if (needSoundFx)
		{
			if (bindType == MaskGridBindType.eMonster)
			{
				Monster component = bindObject.GetComponent<Monster>();
				if (component != null)
				{
					if (component.monsterLvlType == MonsterLevelType.eNormal)
					{
						AudioManager.GetInstance().PlayOpenMaskWM();
						return;
					}
					AudioManager.GetInstance().PlayOpenMaskWE();
					return;
				}
				else if (bindObject.GetComponent<SubSceneEntry>() != null)
				{
					AudioManager.GetInstance().PlayOpenMaskWA();
					return;
				}
				else
				{
					AudioManager.GetInstance().PlayOpenMaskWT();
				}
			}
			else
			{
				AudioManager.GetInstance().PlayOpenMaskWT();
			}
		}
	}

	protected void RealOpenGridByBindType(bool needSoundFx, bool isRealOpen)
	{
		// Unity's object test is false for both an unset and a destroyed bindObject, and either
		// way nothing runs.
		if (bindObject)
		{
			RefreshGridStateSound(needSoundFx);
			if (bindType == MaskGridBindType.eMainScene)
			{
				DisappearCurObject();
			}
			if (isRealOpen)
			{
				// Scene-entry bindings also spread the opening to neighbours, but only when isRealOpen
				// is true; OnlyOpenGrid passes false.
				if (bindType == MaskGridBindType.eMainScene || bindType == MaskGridBindType.eSubSceneArena || bindType == MaskGridBindType.eSubSceneCarnival || bindType == MaskGridBindType.eSubSceneCommon || bindType == MaskGridBindType.eSubSceneTurnOver)
				{
					Vector2[] affectedGrids = GridWork.UpdateGridActor((int)matrixPos.x, (int)matrixPos.y, false, false, false);
					MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, affectedGrids);
				}
			}
			if (bindType == MaskGridBindType.eMonster)
			{
				Monster monster = bindObject.GetComponent<Monster>();
				// The monster is added to GameData.visiableMonsterList once, even if opened again.
				if (monster != null && GameData.visiableMonsterList.IndexOf(monster) == -1)
				{
					GameData.visiableMonsterList.Add(monster);
				}
			}
			else if (bindType == MaskGridBindType.eTombStone)
			{
				HeroGiftInfo heroGiftInfo = XmlWork.Convert2Obj<HeroGiftInfo>(PlayerPrefs.GetString("HeroGift"));
				if (heroGiftInfo != null && heroGiftInfo.type == HeroType.eWitch)
				{
					// The count is kept in PlayerPrefs, so it carries across runs; the third body
					// and every later one run the awaken check.
					int bodyCount = PlayerPrefs.GetInt("FindWitchBodyCounts", 0);
					bodyCount++;
					PlayerPrefs.SetInt("FindWitchBodyCounts", bodyCount);
					if (bodyCount >= 3)
					{
						// The condition holds only while the awaken check runs and is cleared
						// right after.
						GameData.mapEventConditionSet(QuestEventCondType.eFindWitchBody_GT_3, true);
						EventManager.CheckEventTriggerByType(QuestEventType.eAwaken);
						GameData.mapEventConditionSet(QuestEventCondType.eFindWitchBody_GT_3, false);
					}
				}
			}
			bindObject.SetActive(true);
		}
	}

	protected void DisappearCurObject()
	{
		bindObject.SetActive(false);
		ElementsFactory.CreateGatesFactory(bindType, base.transform.localPosition, SceneType.eSubCommon);
	}

	public static MaskGrid GetMaskGridByXMatrix(int row, int col)
	{
		// GameObject.Find returns only active objects, so a mask already hidden by
		// SetSelfDisappear gives null.
		GameObject gameObject = GameObject.Find(MaskGrid.GetMaskObjName(row, col));
		if (gameObject)
		{
			return gameObject.GetComponent<MaskGrid>();
		}
		return null;
	}

	/// <summary>
	/// Shared by all masks; while true, a click opens the clicked cell whatever its gridState.
	/// </summary>
	public static bool isDestoryPalaceEnabled = false;

	public GameObject bindObject;

	/// <summary>
	/// eUnknow means nothing is bound, and the open paths then take the unbound branch.
	/// </summary>
	public MaskGridBindType bindType;

	public GridState gridState = GridState.eMask;

	/// <summary>
	/// The state held before ChangeToGridState; eUnknow means none is saved.
	/// </summary>
	public GridState preState;

	public bool isMultiGrid;

	public UISprite maskSprite;

	public TweenScale maskTweenScale;

	public GameObject torch;

	/// <summary>
	/// RefreshGridStateSprite applies maskAlpha for eMask and unblockAlpha for eUnblock.
	/// </summary>
	public float maskAlpha = 1f;

	public float unblockAlpha = 0.65f;

	public float blockAlpha = 1f;

	/// <summary>
	/// Destroyed and removed from the list when the mask disappears.
	/// </summary>
	public List<GameObject> clearObjs = new List<GameObject>();
}
