/*
 * Tracks a soul gauge whose value, cap and level are static, so every instance of this component
 * shares them. Gains go through IncreaseVal, which adds the magicBase bonus, then IncreaseValEx,
 * which clamps to the cap, may heal the hero, counts statistics and raises the level against the
 * thresholds in lvList. Update mirrors the value into a label and a slider as a fraction of the
 * cap. A click spends the whole gauge through UseBottle, whose tier depends on the value. Most
 * changes to the value end with CheckPropCanUse, so the prop buttons re-check their soul costs.
 */
using UnityEngine;

public class MagicBltUI : ObjectBase
{
	public UILabel mbLable;
	public UISlider mgBar;
	UISprite mgBarSprite;
	
	// 变量值
	public static bool isEnable = true;
	public static bool isRestoreEnable = true;
	
	protected static int magicBase = 0;
	protected static int magicVal = 0;
	protected static int magicLevel = 0;
	protected static int hpBase = 1;
	
	/// <summary>
	/// Tier thresholds: small bottle from 20, large bottle from 40, full bottle from 60; the last
	/// entry is also the default cap.
	/// </summary>
	static int[] lvList = new int[] {20, 40, 60};	
	
	static int maxLv = 60;
	
	// Use this for initialization
	protected override void Start ()
	{
		mgBar.value = 0;
		mgBarSprite = mgBar.foregroundWidget.GetComponent<UISprite>();
		// maxLv is static, so this sets it back to 60 whenever an instance starts, replacing any
		// cap raised earlier by IncMaxLvl.
		maxLv = lvList[lvList.Length-1];
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		// The text is compared first so that the label is only rewritten when the value has
		// changed.
		if (mbLable && mbLable.text != magicVal.ToString())
		{			
			mbLable.text = magicVal.ToString();
		}
		
		if (mgBar != null)
		{
			// Fill fraction of the cap; for example a value of 30 with a cap of 60 gives 0.5.
			mgBar.value = (float)magicVal/maxLv;
		}
	}
	
    protected override void OnClick()
    {
        base.OnClick();

		// When isEnable is false, clicks are ignored and the gauge keeps its value.
		if (isEnable)
		{
        	UseBottle();
		}
    }
	
	public static int MagicVal()
	{
		return magicVal;
	}

	/// <summary>
	/// Raises the cap, then passes the value and the new cap to CommonUtils.ClampMax. A cap of 80 or
	/// more unlocks an achievement.
	/// </summary>
	public static void IncMaxLvl(int val)
	{
		maxLv += val;
		CommonUtils.ClampMax(ref magicVal, maxLv);
		
		if (maxLv >= 80)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH10);
		}
	}
	
	public static void IncHpBase(int val)
	{
		hpBase += val;
	}
	
	public static void IncreaseVal(int val)
	{
		// The flat magicBase bonus is added to every gain; for example a gain of 5 with a base of
		// 2 adds 7.
		val += magicBase;
		IncreaseValEx(val);
	}
	
	public static void IncreaseValEx(int val)
	{
		if (isRestoreEnable)
		{
			// With the soul-restore buff, a gain heals hpBase times the raw gain, but only while
			// the gauge is below its cap, so a full gauge gives no heal.
			if (Hero.getInstance().HasBuffState(ActorBuffState.eRestoreHpBySoul))
	   		{
				if (magicVal < maxLv)
				{
					Hero.getInstance().IncHp(hpBase*val);
				}
			}
			
			magicVal += val;
			
			if (magicVal > maxLv)
			{
				magicVal = maxLv;
			}
			
			// The statistic counts the whole gain, including any part cut off by the cap.
			DataStatistics.data.getSoulPoints += val;
			
			CheckLevel();
		}
		else 
		{
			// While restoring is disabled the gain is dropped, and only a soul effect flies from
			// the gauge position to the monster returned here, if there is one.
			Monster monster = GameData.GetMbRestoreLockHolder(null);
			if (monster)
			{
				SkillFxManager.FlySoulFx(new Vector3(GameMacro.SoulGaugePosX, GameMacro.SoulGaugePosY, 0), monster.transform.localPosition, 0, false);
			}
		}
		
		// 检查道具是否可用使用
		CheckPropCanUse();
	}
	
	public static void IncreaseValToMax()
	{
		// Also goes through the magicBase bonus and the clamp, so the gauge ends exactly at the
		// cap.
		IncreaseVal(maxLv);
	}
		
	public static void DecreaseVal(int val)
	{
		magicVal -= val;
		if (magicVal < 0)
		{
			magicVal = 0;
		}
		
		// 检查道具是否可用使用
		CheckPropCanUse();
		
		// The statistic adds the full requested amount even when the value was clamped at zero.
		DataStatistics.data.soulScores += val;
	}

	public static void ResetMagicVal()
	{
		magicVal = 0;
		
		// 检查道具是否可用使用
		CheckPropCanUse();
	}

	public static void SetMagicBase(int val)
	{
		magicBase = val;
	}
	
	protected static void CheckLevel()
	{	
		// Raises the level by at most one step per call. Level 3 needs the value to reach 60; a
		// raised cap counts a value above 60 too.
		if ((magicVal >= lvList[0] && magicLevel < 1)
		 || (magicVal >= lvList[1] && magicLevel < 2)
		 || (magicVal >= lvList[2] && magicLevel < 3)
		 )
		{
			// Example: a value of 45 at level 0 reaches level 1 on this call and level 2 only on
			// the next call.
			magicLevel++;
		}
	}
	
	public static int GetMbLevel()
	{
		return magicLevel;
	}
	
	public void UseBottle()
	{
		if (Hero.getInstance() == null)
		{
			return;
		}
		
		Hero player = Hero.getInstance();
		if (player == null)
		{
			return;
		}

		// Below 20 a click does nothing. For example, 35 drinks the small bottle (hp 0.15, mp 2)
		// and then heals 35 - 20 = 15 more.
		if (magicVal >= lvList[0])
		{
			DataStatistics.data.soulBottleUseCounts++;
			
			// 小型                                                 大型 
		
			if (magicVal < lvList[1])
			{
			    player.DrinkMagicBottle(GetHp(0.15f), GetMp(2));
				player.IncHp(magicVal - lvList[0]);
				
				
				Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle1();
			}
			else if (magicVal >= lvList[1] && magicVal < lvList[2])
			{
			    player.DrinkMagicBottle(GetHp(0.5f), GetMp(4));
				player.IncHp(magicVal - lvList[1]);
				
				Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle2();
			}
			else if (magicVal >= lvList[2])
			{
			    // The top tier has no leftover heal, so any value above 60 reached through a
			    // raised cap gives no extra heal.
			    player.DrinkMagicBottle(GetHp(1f), GetMp(6));
				
				Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle3();
			}

			// The value and the level are reset only after a bottle was drunk.
			magicVal = 0;
			magicLevel = 0;
			
			// 检查道具是否可用使用
			CheckPropCanUse();
		}
	}
	
	protected float GetHp(float baseHp)
	{
		if (MbBaseIncAffix.isEnable)
		{
			// The affix cuts the bottle's hp fraction to three quarters; for example 0.5 becomes
			// 0.375.
			baseHp *= 0.75f;
		}
				
		return baseHp;
	}
	
	protected int GetMp(int baseMp)
	{
		if (MbBaseIncAffix.isEnable)
		{
			// Rounded down after scaling; for example 6 becomes 4 (4.5) and 2 becomes 1.
			baseMp = Mathf.FloorToInt(baseMp*0.75f);
		}
				
		return baseMp;
	}

    void OnTooltip(bool show)
    {
		if (show)
		{
            // NGUI calls OnTooltip with true on hover and false when the hover ends, which clears
            // the tooltip panels.
            CommonTooltip.Instance.ShowMagicBottle();
		}
		else
		{
			CommonTooltip.Instance.ClearPanelBases();
		}
    }

	/// <summary>
	/// 检查道具是否能够使用
	/// </summary>
	static void CheckPropCanUse()
	{
		for (int i = 0; i < PropUIManager.mPropsBtn.Count; i++)
		{
			GameObject obj = PropUIManager.mPropsBtn[i];
			// Null entries are skipped; every other entry is expected to carry a PropUI component.
			if (obj != null)
			{
				PropUI o = obj.GetComponent<PropUI>();
				
				o.CheckSoulEnough();
				
			}	
		}
	}
}
