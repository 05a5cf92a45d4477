/*
 * Acts as the level's door: Start registers the portal as curPortal and sets lock visuals, and a
 * left click moves to the next level. On level 0 any click advances; a locked exit needs a key,
 * spent through the DelayOpen coroutine, unless the floor is a boss floor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Portal : GridBase
{
	/// <summary>
	/// Row 3 and column 4 give "portal_34".
	/// </summary>
	public static string GetPortalObjName(int row, int col)
	{
		return "portal_" + row + col;
	}

	protected override void Awake()
	{
		this.occupancyType = GridOccupancyType.eOccupancyCoexist;
	}

	protected override void Start()
	{
		// The most recently started portal becomes the shared curPortal.
		Portal.curPortal = this;
		// Level 0 hides the door animation and returns before the effect is destroyed and the
		// grids are updated.
		if (GameData.curLvlPoint == 0)
		{
			normalDoorAni.gameObject.SetActive(false);
			return;
		}
		if (this.isLocked)
		{
			normalDoorAni.gameObject.SetActive(true);
			this.unlockdoorLight.SetActive(false);
		}
		else
		{
			this.unlockdoorLight.SetActive(true);
			normalDoorAni.gameObject.SetActive(false);
			UISprite component = base.GetComponent<UISprite>();
			component.spriteName = "exit";
		}
		NGUITools.Destroy(this.fxObj);
		this.UpdateGrids(false, false, false);
	}

	/// <summary>
	/// The type is stored, but the sprite is set to "exit" whatever the type.
	/// </summary>
	public void SetType(DoorType type)
	{
		this.portalType = type;
		string spriteName = "exit";
		UISprite component = base.GetComponent<UISprite>();
		if (component)
		{
			component.spriteName = spriteName;
		}
	}

	public override void OnLeftClick()
	{
		// Clicks are ignored while the portal is disabled or any hero action or monster attack is
		// pending.
		if (!Portal.isEnable || !Hero.isActionsAllOk || !MonsterBase.isAllAttacksDone)
		{
			return;
		}
		if (GameData.curLvlPoint == 0)
		{
			DiabloScene.GotoLevel(GameData.curLvlPoint + 1, null);
		}
		else if (this.portalType == DoorType.eExit)
		{
			// GameData.isBossFloor or a running unlock animation lets the player through a locked door
			// without paying a key.
			if ((this.isLocked && !GameData.isBossFloor && !this.mUnLockAnimate))
			{
				// With no key left the player gets the wrong sound and a toast; otherwise
				// DelayOpen unlocks the door.
				if (GameData.keyCount <= 0)
				{
					AudioManager.GetInstance().PlayWrong();
					CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3f);
				}
				else
				{
					base.StartCoroutine(this.DelayOpen(false));
				}
			}
			else
			{
				Hero hero = Hero.getInstance();
				if (hero != null)
				{
					// Level statistics are recorded only when a hero exists.
					LevelInfo item = new LevelInfo();
					item.levelIndex = GameData.curLvlPoint;
					item.heroLevel = hero.level;
					DataStatistics.data.levelInfo.Add(item);
				}
				AudioManager.GetInstance().PlayDownStare();
				DiabloScene.GotoLevel(GameData.curLvlPoint + 1, null);
			}
		}
	}

	/// <summary>
	/// isForceOpen skips the key cost; the key is taken after the 0.4 second wait, and isLocked
	/// clears only at the end.
	/// </summary>
	public IEnumerator DelayOpen(bool isForceOpen = false)
	{
		AudioManager.GetInstance().PlayUnlockDungeonDoor();
		this.mUnLockAnimate = true;
		yield return new WaitForSeconds(0.4f);
		if (!isForceOpen)
		{
			GameData.keyCount--;
		}
		this.normalDoorAni.enabled = true;
		this.lockdoorLight.SetActive(true);
		this.isLocked = false;
		yield break;
	}

	public override void OnRightClick()
	{
	}

	public static new Portal GetScriptComponent(GameObject actor)
	{
		return ObjectBase.GetScriptComponent(actor, "Portal") as Portal;
	}

	public DoorType portalType;

	public static Portal curPortal;

	public static bool isEnable = true;

	public bool isLocked;

	public UISpriteAnimation normalDoorAni;

	public GameObject unlockdoorLight;

	public GameObject lockdoorLight;

	public GameObject fxObj;

	private bool mUnLockAnimate;

	protected List<Vector2> usedGridsList = new List<Vector2>();
}
