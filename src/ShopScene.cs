/*
 * Drives the shop screen. Three shop lock flags are persisted in PlayerPrefs, and a shop counts as
 * locked until its key holds something other than 1. Clicking a locked shop stores which shop in
 * shopSelectIndex and opens a hint tip with this object as its handler. OnHintButtonClick then
 * charges 50 and unlocks that shop, or shows a not-enough-money toast. Start sets normal mode,
 * tints the shop sprites black for locked and white for unlocked, starts the menu music and resets
 * shared UI.
 */
using UnityEngine;

public class ShopScene : MonoBehaviour
{
	public MainSceneSelectHeroPanel selectHeroPanel;
	public UISprite selectHeroSprite;
	public UISprite equipShopSprite;
	public UISprite propShopSprite;
	public UISprite carryOverShop;
	private int shopSelectIndex;
	
	public bool CarryOverShopLock
	{
		get
		{
			// A missing key reads as 1, so a new install starts with every shop locked.
			if (PlayerPrefs.GetInt("carry_over_shop_lock", 1) == 1)
			{
				return true;
			}
			return false;
		}
		set
		{
			PlayerPrefs.SetInt("carry_over_shop_lock", value == true ? 1 : 0);
		}
	}
	
	public bool EquipShopLock
	{
		get
		{
			if (PlayerPrefs.GetInt("equip_shop_lock", 1) == 1)
			{
				return true;
			}
			return false;
		}
		set
		{
			PlayerPrefs.SetInt("equip_shop_lock", value == true ? 1 : 0);
		}
	}
	
	public bool PropShopLock
	{
		get
		{
			if (PlayerPrefs.GetInt("prop_shop_lock", 1) == 1)
			{
				return true;
			}
			return false;
		}
		set
		{
			PlayerPrefs.SetInt("prop_shop_lock", value == true ? 1 : 0);
		}
	}
	
	private void Start()
	{
		GameData.mode = GameMode.eNormal;
		DataInit();
		UIInit();
	}
	
	private void DataInit()
	{
		// The equip shop is always shown black, whatever EquipShopLock holds.
		equipShopSprite.color = Color.black;
		propShopSprite.color = PropShopLock ? Color.black : Color.white;
		carryOverShop.color = CarryOverShopLock ? Color.black : Color.white;
		
		Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
		Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 1f, 0f, 2f, false);
		Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 0f, 1f, 2f, false);
	}
	
	private void UIInit()
	{
		CommonTooltip.Instance.ClearAll();
		HelpBehavior.InitSideBar();
		BuffManagerBase.GetInstance().Clear();
		BackpackInit.Instance.Reset(false);
		
		SetLevelLabel();
		
		selectHeroPanel.gameObject.SetActive(false);
	}
	
	private void SetLevelLabel()
	{
		BackpackInit.Instance.SetLevel(0);
	}
	

	/// <summary>
	/// Only shows an unavailable toast. No click here sets shopSelectIndex to 1.
	/// </summary>
	public void OnEquipShopClick()
	{
		CommonTooltip.Instance.ShowToast(Localization.Get("gp_unavailable"), 3f);
	}
	
	public void OnPropShopClick()
	{
		if (!PropShopLock)
		{
			BackpackInit.Instance.Show(BackpackType.ePropShop);
		}
		else
		{
			// Index 2 routes the confirm in OnHintButtonClick to the prop shop. The tip's price
			// text uses 50, the same amount that is charged.
			shopSelectIndex = 2;
			CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_prop")), Localization.Get("cm_confirm"), Localization.Get("cm_close"), this);
		}
	}
	
	public void OnCarryOverClick()
	{
		if (!CarryOverShopLock)
		{
			CommonTooltip.Instance.ShowCarryOverPanel (true);
		}
		else
		{
			// Index 0 routes the confirm to the carry-over shop.
			shopSelectIndex = 0;
			CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_carry_over")), Localization.Get("cm_confirm"), Localization.Get("cm_close"), this);
		}
	}
	
	public void OnSelectHero()
	{
		selectHeroPanel.Init();
		selectHeroPanel.gameObject.SetActive(true);
	}
	
	public void OnHintButtonClick(int index)
	{
		// Only index 0 acts, and any other button index does nothing.
		if (index == 0)
		{
			// ChangeProperty reports false when the charge cannot be made, and then nothing is unlocked.
			bool result = Hero.getInstance().ChangeProperty(-50, true);
			if (result)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayUnLockShop();
				if (shopSelectIndex == 0)
				{
					CarryOverShopLock = false;
					carryOverShop.color = Color.white;
				}
				else if (shopSelectIndex == 1)
				{
					EquipShopLock = false;
					equipShopSprite.color = Color.white;
				}
				else if (shopSelectIndex == 2)
				{
					PropShopLock = false;
					propShopSprite.color = Color.white;
				}
			}
			else
			{
				CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
			}
		}
	}
	
	public void OnExitClick()
	{
		CommonTooltip.Instance.ShowLoading("diablo_god", true, true, null);
	}
	
	protected void OnApplicationQuit()
	{
		// Resets the GamePause preference to 0 whenever the application quits from this scene.
		PlayerPrefs.SetInt("GamePause", 0);
	}

}
