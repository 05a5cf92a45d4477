using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The carry-over shop of the town: each kind (hp, mp, coin) is bought a level at a time for
/// gold, and its level is kept for the next runs.
/// </summary>
public class CommonTooltipCarrayOverPanel : CommonTooltipPanelBase
{
	public int price = 50;
	public UIButton closeBtn;
	public List<UIButton> buyButtons = new List<UIButton>();

	void Awake()
	{
		EventDelegate.Add(closeBtn.onClick, UnShow);
		for (int i = buyButtons.Count; i < (int)CarryOverType.eCoin; i++)
		{
			CarryOverType type = (CarryOverType)(i + 1);
			buyButtons.Add(BackpackInit.CreateButton(transform, "carry_over_" + type.ToString().Substring(1).ToLower(), delegate { Buy(type); }));
		}
	}

	protected override void Begin()
	{
		CarryOverFactory.InitCarryOver();
		Refresh();
		base.Begin();
	}

	private void Refresh()
	{
		for (int i = 0; i < buyButtons.Count; i++)
		{
			CarryOverType type = (CarryOverType)(i + 1);
			buyButtons[i].GetComponent<UILabel>().text = Localization.Get("cm_carry_over_" + type.ToString().Substring(1).ToLower())
				+ " " + GameData.userCarryOverMap[type].value + " (" + price + ")";
		}
	}

	public void Buy(CarryOverType type)
	{
		if (GameData.userProperty.goldCoins < price)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"));
			return;
		}
		GameData.userProperty.goldCoins -= price;
		GameData.userProperty.UpdateSelf();
		UserCarryOverAttribute attr = GameData.userCarryOverMap[type];
		attr.value++;
		attr.UpdateData();
		Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
		Refresh();
	}
}
