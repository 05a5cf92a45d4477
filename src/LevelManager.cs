using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class LevelManager 
{
	#region UP Hero Attr
	public const int UpAttrPoint = 1;

	public static bool PreCheckUpLevel() 
	{
		if (Hero.getInstance()) 
		{	
			Hero hero = Hero.getInstance();
			if (hero) 
			{
				// In normal mode the hero stops at level 12; other modes have no cap here.
				if (GameData.mode == GameMode.eNormal && hero.level >= 12) 
				{
					return false;
				}

				///////////////////////////////////////////////////////
				int expTotal = hero.exp;
				int levelRes = HeroDatabase.CalcHeroLevelByExp(expTotal);
				///////////////////////////////////////////////////////
				if (levelRes > hero.level) {
					// Several levels can be gained at once, and points are given for the whole gap
					// in one call.
					int levelsGained = levelRes - hero.level;
					hero.level = levelRes;
					MainPreUpLevel (hero, levelsGained);
					Singleton2Mono<AudioManager>.GetInstance ().PlayLvlUP ();
					SkillUI.RefreshSkills();
					SkillFxManager.ShowLevelUpFx();
					//////////////////////////////////////////////////////
					hero.StartCoroutine (FxCoroutine());
					// The bonus comes for each level gained, and an achievement for each of 10 and 12
					// reached, also in a jump past it (9 straight to 11).
					DataStatistics.data.extraBonus += 200 * levelsGained;
					if(levelRes >= 10 && levelRes - levelsGained < 10)
					{
						Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH1);
					}
					if(levelRes >= 12 && levelRes - levelsGained < 12)
					{
						Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH4);
					}
					return true;
				}
			}
		}
		return false;
	}

	private static IEnumerator FxCoroutine()
	{		
		yield return new WaitForSeconds(1.5f);
		CommonTooltip.Instance.ShowPointModify(true);
	}

	protected static void MainPreUpLevel(Hero hero, int point) 
	{
		if (hero) 
		{
			// With UpAttrPoint = 1, a jump of 3 levels gives 3 attribute points, 3 genius points
			// and 3 times the hp growth.
			hero.attrPoints += point * UpAttrPoint;

			hero.geniusPoints += point;
			hero.baseAttr.hp += point * hero.GetStamina2Hp (); //IMPORTANT!!!!!!
			hero.RefreshEquipBonus(true, false, false);
		}
	}

	#endregion

	#region Level scene
	private static LevelManager instance;

	//战场回合数UI
	public BattleNum battleNum = new BattleNum();

	public static LevelManager GetInstance()
	{
		if (instance == null)
		{
			instance = new LevelManager();
		}
		return instance;
	}

	/// <summary>
	/// Forgets the floor's layout (monsters, masks, free and opened cells), so the next load builds it anew.
	/// </summary>
	public void InitLevelScene()
	{
		GameData.CleanBuffers();
		GameData.maskGridList.Clear();
		GameData.usableGridList.Clear();
		GameData.openedGridList.Clear();
	}

	/// <summary>
	/// The boss stops watching the hero: its stop position and the boss-floor flag are cleared.
	/// </summary>
	public void CallBossAttentionOver()
	{
		GameData.bossPosition = null;
		GameData.isBossFloor = false;
	}

	public void ShowRandomAffixSkill()
	{
		SkillUI.RefreshSkills();
	}

	/// <summary>
	/// The rounds fought on the current floor, counted for the hero it was started with.
	/// </summary>
	public class BattleNum
	{
		public Hero owner;
		public int rounds;

		public void Init(Hero hero)
		{
			owner = hero;
			rounds = 0;
		}
	}
	#endregion
}
