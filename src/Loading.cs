/*
 * Moves between scenes: OnClick and the Goto methods open the loading screen for a named scene and
 * pass on an optional callback that runs before the change. QuitAll tears down the run's global
 * state at once, while ResetScene puts a similar teardown inside the shop transition's callback
 * and then recomputes the hero's equipment bonuses.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public GameObject monsterPrefab;
	public GameObject monsterPrefab80;
	public GameObject monsterPrefab120;

	private void OnClick() 
	{
		CommonTooltip.Instance.ShowLoading ("map_select", true, true, null);
	}

	public static void QuitAll()
	{
		var go = GameObject.Find("Dialogue Manager");
		if(go != null)
		{
			GameObject.Destroy(go);
		}
		
		if(GameData.curSceneType != SceneType.eTutorial)
		{
			PlayerPrefs.SetInt ("GamePause", 0);
		}

		GameData.ResetGameData ();
		SkillUI.Uninit ();
		PropUI.Uninit ();
		PassiveSkillUI.Uninit ();
		BuffManagerBase.GetInstance ().Clear ();
		BloodItem.Reset();
		Hero.DestroyHero ();
		GameObject.Destroy (GameData.persistentRoot);
		
		GameData.isSceneReset = true;
		GameData.isNeedReload = true;
	}

	//主场景.
	public static void GotoMainScene(OnChangeSceneBefore before = null)
	{
		CommonTooltip.Instance.ShowLoading ("main", true, true, before);
	}

	//商店场景.
	public static void GotoShopScene(OnChangeSceneBefore before = null)
	{
		CommonTooltip.Instance.ShowLoading("diablo_shop", true, true, before);
	}
	
	public static void ResetScene(OnChangeSceneBefore before = null)
	{
		// Read before the transition starts; the delegate keeps this reference instead of calling
		// Hero.getInstance again after before() has run.
		Hero hero = Hero.getInstance();
		GotoShopScene(delegate() {
			if(before != null)
			{
				before();
			}

			GameData.ResetGameData ();
			SkillUI.Uninit ();
			PropUI.Uninit ();
			PassiveSkillUI.Uninit ();
			BuffManagerBase.GetInstance ().Clear ();
			GameData.CleanBuffers ();
			GameObject.Destroy (GameData.persistentRoot);

			GameData.isSceneReset = true;
			GameData.isNeedReload = true;
			
			// The hero of the call (QuitAll in before may have let it go) has its attributes
			// recomputed after the level data is cleared.
			hero.RefreshEquipBonus(true, true, true);
		});
	}
}
