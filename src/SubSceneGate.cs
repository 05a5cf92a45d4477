/*
 * The exit door inside a common or arena sub-scene. Update polls every frame until the quest is
 * passed or all arena monsters are dead, then plays the opening animation and unlock sound once. A
 * click before that gives the error sound and a toast. Otherwise the click returns to the main
 * scene, replays the entry gate's animation, resumes the main music, and reshows the workbench.
 */
using UnityEngine;
using CommunityExpress;

public class SubSceneGate : MonoBehaviour
{
    public UISprite sprite;
    public MutiSpriteAnimation spriteAni;

    private bool isOpened = false;

    private void Update()
    {
        if (!isOpened)
        {
            if (GameData.curSceneType == SceneType.eSubCommon && SubScene.IsPassed() || 
                GameData.curSceneType == SceneType.eSubArena && ArenaScene.IsAllMonstersDied())
            {
                // unlocked
                isOpened = true;
                spriteAni.PlayAtSheetIndex(0, false);

                // UNLOCK audio play
                Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();
            }
        }
    }

    private void OnClick()
    {
        OnMainSceneGateClick();
    }

    public void OnMainSceneGateClick()
    {
        // && binds tighter than ||, so only the current scene type's own condition is checked. In
        // any other scene type the exit always goes ahead.
        if (GameData.curSceneType == SceneType.eSubCommon && !SubScene.IsPassed() || 
            GameData.curSceneType == SceneType.eSubArena && !ArenaScene.IsAllMonstersDied())
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_kill_all_monster"),
                3f);
            return;
        }
        
        // The saved main root is switched off before the scene shift and back on after it.
        GameData.preScene.SetActive(false);
        
		GameData.ShiftSceneProcedure(SceneType.eMain);
        GameData.preScene.SetActive(true);

        SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1, false); 
        
        // UNLOCK audio play
        Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();
        Singleton2Mono<AudioManager>.GetInstance().ResumeBGOutSubscene(); 
        
        if (GameData.arWorkbench != null)
        {
            GameData.arWorkbench.SetActive(true);
        }
    }
}
