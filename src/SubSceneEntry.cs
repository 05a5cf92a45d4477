/*
 * A gate on the main map that leads into a side area. The click picks a handler by type: a common
 * sub-scene quest, an arena event, the carnival scene, or the flip mini-game. The first three go
 * through CheckIsHasKey. It needs GameData.canOpenSubScene, spends a key unless the opening is
 * forced, and then clears that flag. Handlers act only once monster attacks and hero actions are
 * finished. The static curEntry lets SubSceneGate replay this gate's animation when the player
 * returns.
 */
using UnityEngine;
using System.Collections;
using CommunityExpress;

public class SubSceneEntry : MonoBehaviour
{
    public UISprite sprite;
    public MutiSpriteAnimation spriteAni;
	public SubSceneType type = SubSceneType.eCommon;
    public bool isCanOpened = false;
    /// <summary>
    /// This is assigned in Start, so with several entries it holds whichever one started last.
    /// </summary>
    public static SubSceneEntry curEntry;
    public GameObject bindObect;

    /// <summary>
    /// Set once a common or arena gate has been entered. Later clicks on those types only play the
    /// error sound.
    /// </summary>
    private bool hasEnter = false;

    protected void Start()
    {
        curEntry = this;
        isCanOpened = true;
    }

    /// <summary>
    /// Handlers that wait one second run as coroutines, while the flip game opens at once. Types
    /// not listed do nothing.
    /// </summary>
    private void OnClick()
    {
        switch(this.type)
        {
            case SubSceneType.eCommon:
                StartCoroutine(OnSubSceneGateClick());
                break;
            case SubSceneType.eArena:
                StartCoroutine(OnArenaSceneGateClick());
                break;
            case SubSceneType.eCarnival:
                StartCoroutine(OnCarnivalSceneGateClick());
                break;
            case SubSceneType.eTurnOver:
                OnTurnOverSceneGateClick();
                break;
        }
    }

    /// <summary>
    /// 是否是强制开启（eventClick）
    /// </summary>
    /// <param name="isForceOpen"></param>
    protected bool CheckIsHasKey(bool isForceOpen)
    {
        // If the global open flag is false, this returns false with no sound or toast.
        if (GameData.canOpenSubScene)
        {
            // When the opening is not forced and there are no keys, the error sound and toast play
            // and the key count is left untouched. With one key, the count drops to 0 below.
            if (!isForceOpen && GameData.keyCount <= 0)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"),
                    3f);
                return false;
            }

            Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();

            if (!isForceOpen)
            {
                GameData.keyCount--;
            }

            if (bindObect != null)
            {
                bindObect.SetActive(true);
            }

            // Arena gates skip the opening animation here.
            if (type != SubSceneType.eArena)
            {
                spriteAni.PlayAtSheetIndex(0, false);
            }

            // Clearing the flag stops every other entry from opening until it is set true again.
            GameData.canOpenSubScene = false;
            return true;
        }

        return false;
    }

    public IEnumerator OnSubSceneGateClick(bool isForceOpen = false)
    {
		// If attacks or hero actions are still running, the click is ignored with no feedback.
		if (MonsterBase.isAllAttacksDone && Hero.isActionsAllOk)
        {
            if (hasEnter)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
            else if (CheckIsHasKey(isForceOpen))
            {
                // delay one second
                yield return new WaitForSeconds(1f);

                SubScene.InitSubQuest();

            	// The workbench stays hidden while in the sub-scene, and SubSceneGate shows it
            	// again on exit.
            	if(GameData.arWorkbench!=null)
            	{
					GameData.arWorkbench.SetActive(false);
				}

                // Both flags are set only after the one-second wait, once the quest has been
                // initialised.
                hasEnter = true;
                isCanOpened = false;

                if (bindObect != null)
                {
                    bindObect.SetActive(false);
                }
            }
        }
    }

    public IEnumerator OnArenaSceneGateClick()
    {
        if (MonsterBase.isAllAttacksDone && Hero.isActionsAllOk)
        {
            if (hasEnter)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                yield break;
            }

            if (CheckIsHasKey(false))
            {
                // delay one second
                yield return new WaitForSeconds(1f);
                EventAttribute ret = GameData.GetEventAttrByType(QuestEventType.eArenaOnce);
                // The stored arena event is reused only when its counter is exactly 1, and it is
                // bumped to 2. A missing event or any other count gets a fresh default Arena event
                // that is not random.
                if(ret != null && ret.isAppearedOnce == 1)
                {
                    ret.isAppearedOnce++;
                    ret.BuildScenarioBase();
                }
                else
                {
                    ret = new EventAttribute();
                    ret.name = "Arena";
                    ret.npcName = "Npc";
                    ret.conversationName = "Arena";
                    ret.isInSubScene = false;
                    ret.isRandom = false;
                }
                EventDispatcher.AddEvent(ret, 1);
                hasEnter = true;
                yield break;
            }
        }
    }

    public IEnumerator OnCarnivalSceneGateClick()
    {
        // The carnival opens only once, guarded by the global carnival flag instead of hasEnter.
        if (MonsterBase.isAllAttacksDone && Hero.isActionsAllOk && !GameData.isHasInitCarnivalScene)
        {
            if (CheckIsHasKey(false))
            {
                // delay one second
                yield return new WaitForSeconds(1f);

				GameObject carnivalPrefab = Resources.Load(GameData.GetPrefabPath("carnival_scene"),typeof(GameObject)) as GameObject;
				if (carnivalPrefab != null)
				{
					GameObject mainScene = GameObject.Find("UI Root");
					if (mainScene != null)
					{
						// The main UI root is remembered so SubSceneGate can reactivate it when
						// the player leaves.
						GameData.preScene = mainScene;
						mainScene.SetActive(false);
						GL.Clear(true, true, Color.black);
						// The carnival root is instantiated on the first visit and only
						// reactivated on later ones.
						if (!GameData.HasSceneInfo(SceneType.eSubCarnival))
						{
							GameObject sceneRoot = Instantiate(carnivalPrefab) as GameObject;
							GameData.CreateSceneInfo(SceneType.eSubCarnival, sceneRoot);
						}
						else
						{
							GameData.GetSceneInfo(SceneType.eSubCarnival).scene.SetActive(true);
						}
						GameData.ShiftSceneProcedure(SceneType.eSubCarnival);
						GameData.isHasInitCarnivalScene = true;

                        // The bound object is destroyed here, while the common gate only hides it.
                        NGUITools.Destroy(this.bindObect);
					}
				}
            }
        }
    }

    public void OnTurnOverSceneGateClick()
    {
        // isInFlipGame blocks a second flip panel from opening while one is active.
        if (!MonsterBase.isAllAttacksDone || !Hero.isActionsAllOk || GameData.isInFlipGame)
        {
            return;
        }

        GameObject dialogPrefab = Resources.Load(GameData.GetPrefabPath("turnover_panel")) as GameObject;
        GameObject dialog = GameObject.Instantiate(dialogPrefab) as GameObject;
        dialog.name = "turn_over_game";
        dialog.transform.parent = BattlePage.battlePage.root.transform;
        dialog.transform.localPosition = Vector3.zero;
        dialog.transform.localScale = new Vector3(1f, 1f, 1f);
        dialog.GetComponent<UIPanel>().depth = BattlePage.GetNewPanelDepth();
        GameData.isInFlipGame = true;

        UISprite sprite = this.gameObject.GetComponent<UISprite>();
        if (sprite != null)
        {
            // The gate's own sprite is greyed once the mini-game is launched.
            sprite.color = Color.gray;
        }
    }
}
