/*
 * Runs the room where a god is chosen and the two special-mode doors are offered. Start withdraws
 * any current god through BetrayalByNoDebuff, shows each god whole or broken, and lights both
 * doors once any stored kill counter is positive. A god click opens a confirmation box with this
 * object as handler; OnGodBoxSelect then pays the cost, activates the god and locks the rest. A
 * door click records which door was used, and OnHintButtonClick turns that into a game mode before
 * loading floor 1.
 */
using UnityEngine;


public class GodSelectScene : MonoBehaviour
{
	// Current select god.
    private GodAttribute curSelectAttr = null;
	/// <summary>
	/// Set once a god is bought; from then on OnGodClickByType opens no more boxes in this room.
	/// </summary>
	private bool isUsed = false;
    public GodSelectItem[] godItem; 
	public UIAtlas godSpriteAtlas;
    public UISprite endlessSprite;
    public UISprite disappearSprite;

    public GameObject endlessLightObj;
    public GameObject disappearLightObj;

    /// <summary>
    /// Records which door opened the hint, read later by OnHintButtonClick.
    /// </summary>
    private bool mIsEndlessClick;

    // Use this for initialization
    void Start()
    {
        // Set sati god.
        if (GodAttribute.curGod != null)
        {
            GodAttribute.curGod.BetrayalByNoDebuff();
        }

        // Render sprites.
        for (int i = 0; i < godItem.Length; i++ )
        {
            // Unlocked and enabled gods show their normal sprite; any other god shows its broken
            // one.
            GodAttribute attr = GodAttribute.GetByType(godItem[i].type);
            if (attr.isUnlock && attr.isEnabled)
                godItem[i].sprite.spriteName = attr.spriteName;
            else
                godItem[i].sprite.spriteName = attr.spriteNameBroken;
        }

        BackpackInit.Instance.Reset(false);

        if (CheckMissionComplete())
        {
            endlessSprite.spriteName = "arena_door_8";
            disappearSprite.spriteName = "sink_door_08";

            endlessLightObj.SetActive(true);
            disappearLightObj.SetActive(true);
        }
        else 
        {
            endlessSprite.spriteName = "arena_door_1";
            disappearSprite.spriteName = "sink_door_01";
            endlessLightObj.SetActive(false);
            disappearLightObj.SetActive(false);
        }
    }

    /// <summary>
    /// True once any of the three stored kill counters is above 0; this lights the doors and gives
    /// their hints a cancel button.
    /// </summary>
    bool CheckMissionComplete()
    {
        int adKilledCounts = PlayerPrefs.GetInt("AdKilledCounts", 0);
        int wiKilledCounts = PlayerPrefs.GetInt("WiKilledCounts", 0);
        int waKilledCounts = PlayerPrefs.GetInt("WaKilledCounts", 0);

        if (adKilledCounts > 0 || wiKilledCounts > 0 || waKilledCounts > 0)
        {
            return true;
        }

        return false;
    }

    void OnGodClickByType(GodType type)
    {
		if (!isUsed) {
			curSelectAttr = GameData.godMap [type];
			// A null map entry or a locked or disabled god opens nothing.
			if (curSelectAttr != null && curSelectAttr.isUnlock && curSelectAttr.isEnabled) {
                // Uses the first entries of buffList and extraDebuffList, so a selectable god
                // needs at least one of each.
                string trueGuideMsg = string.Format(Localization.Get("at_god_worship_tip"), curSelectAttr.detail, curSelectAttr.buffList[0].detail, curSelectAttr.extraDebuffList[0].detail, curSelectAttr.outSatiCost);
                CommonTooltip.Instance.ShowGodBox(true, godSpriteAtlas, curSelectAttr.spriteName, trueGuideMsg, curSelectAttr.outSatiCost, this);
			}
		}
    }

	//检测神牌是否能激活
	public void OnGodBoxSelect() {
		// ChangeProperty is given the negative cost and returns false when it can't be paid. Then
		// nothing is activated and isUsed stays false, so another god can still be tried.
		if (Hero.instance.ChangeProperty(-curSelectAttr.outSatiCost, true)) {
			Hero.getInstance().ActiveGodData(curSelectAttr, false);
            Singleton2Mono<AudioManager>.GetInstance().PlayBelieveGod();
            CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_believe_god"), curSelectAttr.name, curSelectAttr.ringName), 3f);
            
			isUsed = true;
			// The chosen god switches to its highlight sprite and every other one is tinted grey.
			for (int i = 0; i < godItem.Length; i++) {
				if (godItem[i].type == curSelectAttr.type) {
					godItem[i].sprite.spriteName = curSelectAttr.spriteNameHL;
				}
                else
                {
                    godItem[i].sprite.color = Color.gray;
                }
			}
		} else {
            CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_can_not_believe_god"), curSelectAttr.outSatiCost, 3), 3f);
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}

    /// <summary>
    /// Each of these click handlers only forwards its GodType to OnGodClickByType.
    /// </summary>
    public void OnRockGodClick()
    {
        OnGodClickByType(GodType.eGodOfRock);
	}
	
	public void OnContractGodClick()
    {
        OnGodClickByType(GodType.eGodOfContract);
	}
	
	public void OnRevengeGodClick()
    {
        OnGodClickByType(GodType.eGodOfRevenge);
	}
	
	public void OnMagicGodClick()
    {
        OnGodClickByType(GodType.eGodOfMagic);
	}
	
	public void OnGoblinGodClick()
    {
        OnGodClickByType(GodType.eGodOfGoblin);
	}

	public void OnCureGodClick()
    {
        OnGodClickByType(GodType.eGodOfCure);
	}
	
	public void OnCombatGodClick()
    {
        OnGodClickByType(GodType.eGodOfCombat);
	}
	
	public void OnDesolationGodClick()
    {
        OnGodClickByType(GodType.eGodOfDesolation);
	}
	
	public void OnEvilGodClick()
    {
        OnGodClickByType(GodType.eGodOfEvil);
	}

	/// <summary>
	/// Resets to normal mode before loading floor 1, so no mode chosen earlier carries over.
	/// </summary>
	public void OnExitClick()
    {
        GameData.mode = GameMode.eNormal;
        DiabloScene.GotoLevel(1);
	}

    protected void OnApplicationQuit()
    {
        // 每次游戏退出时，清除所有暂停数据
        PlayerPrefs.SetInt("GamePause", 0);
    }

    /// <summary>
    /// When CheckMissionComplete passes, the hint gets a cancel button and this object as handler;
    /// otherwise only a confirm button and no handler are passed.
    /// </summary>
    public void OnEndlessClick()
    {
        mIsEndlessClick = true;

        if (CheckMissionComplete())
        {
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_endless_mode"), 
                                               Localization.Get("at_endless_door_tip"),
                                               Localization.Get("cm_confirm"),
                                               Localization.Get("cm_cancel"),
                                               this);
        }
        else 
        {
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_endless_mode"),
                                               Localization.Get("at_endless_door_tip"),
                                               Localization.Get("cm_confirm"), null, null);
        }
    }

    /// <summary>
    /// Works like OnEndlessClick, but for the downthrow door and its own texts.
    /// </summary>
    public void OnDisappearClick()
    {
        mIsEndlessClick = false;

        if (CheckMissionComplete())
        {
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_broken_mode"), 
                                               Localization.Get("at_broken_door_tip"),
                                               Localization.Get("cm_confirm"),
                                               Localization.Get("cm_cancel"),
                                               this);
        }
        else 
        {
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_broken_mode"), 
                                               Localization.Get("at_broken_door_tip"), 
                                               Localization.Get("cm_confirm"), null, null);
        }
    }

    /// <summary>
    /// Only index 0 acts, choosing infinite or downthrow mode from mIsEndlessClick and going to
    /// floor 1.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            if (mIsEndlessClick)
            {
                GameData.mode = GameMode.eInfinite;
            }
            else 
            {
                GameData.mode = GameMode.eDownthrow;
            }
            DiabloScene.GotoLevel(1);
        }
    }
}
