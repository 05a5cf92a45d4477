using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rewards for clearing a dungeon, one line each. Confirm gives them to the hero: health,
/// mana, coins or rune stones (a refreshed shop has already been restocked).
/// </summary>
public class CommonTooltipDungeonReward : CommonTooltipPanelBase
{
	[HideInInspector]
	public List<BonusAttribute> attributes;

	public UILabel rewardLabel;
	public UIButton confirmBtn;

	void Awake()
	{
		EventDelegate.Add(confirmBtn.onClick, OnConfirmClick);
	}

	protected override void Begin()
	{
		string text = string.Empty;
		foreach (BonusAttribute attr in attributes)
		{
			string key = "cm_bonus_" + attr.type.ToString().Substring(1).ToLower();
			text += Localization.Get(key) + (attr.val > 0 ? " +" + attr.val : string.Empty) + "\n";
		}
		rewardLabel.text = text.TrimEnd('\n');
		base.Begin();
	}

	public void OnConfirmClick()
	{
		Hero hero = Hero.getInstance();
		foreach (BonusAttribute attr in attributes)
		{
			switch (attr.type)
			{
				case BonusType.eHp:
					hero.IncHp(attr.val);
					break;
				case BonusType.eMp:
					hero.IncreaseMP(attr.val);
					break;
				case BonusType.eCoin:
					hero.ChangeProperty(attr.val, true);
					break;
				case BonusType.eRuneStone:
					RuneStoneManager.RandomGotStar(attr.val);
					break;
			}
		}
		attributes.Clear();
		UnShow();
	}

	public override void OnBgMaskClick()
	{
	}
}
