/*
 * Shows the coins, tokens and item names from mTreasureBoxScript.attr when Begin runs. Awake fills
 * in the default button handler names unless the inspector set them. A background click does
 * nothing, so only the buttons close the box.
 */
using UnityEngine;

/// <summary>
/// What a treasure box holds: coins, tokens and items. Its buttons call
/// CommonTooltipButtons.OnTreasureBoxTakeAllClick / OnTreasureBoxCloseClick, which tell
/// mTreasureBoxScript.onTreasureBoxBtnClick.
/// </summary>
public class CommonTooltipTreasureBox : CommonTooltipPanelBase
{
	[System.NonSerialized]
	public TreasureBoxMainGame mTreasureBoxScript;

	public UILabel coinLabel;
	public UILabel tokenLabel;
	public UILabel equipLabel;
	public CommonTooltipButtons takeAllBtn;
	public CommonTooltipButtons closeBtn;

	void Awake()
	{
		if (string.IsNullOrEmpty(takeAllBtn.clickMethodName))
		{
			takeAllBtn.clickMethodName = "OnTreasureBoxTakeAllClick";
		}
		if (string.IsNullOrEmpty(closeBtn.clickMethodName))
		{
			closeBtn.clickMethodName = "OnTreasureBoxCloseClick";
		}
	}

	protected override void Begin()
	{
		TreasureBoxAttr attr = mTreasureBoxScript.attr;
		coinLabel.text = attr.coinNum.ToString();
		tokenLabel.text = attr.tokenCoins.ToString();
		string names = string.Empty;
		foreach (EquipAttribute equip in attr.equipList)
		{
			// Names are joined by newlines with none in front; an empty list leaves the label
			// blank.
			names += (names.Length > 0 ? "\n" : string.Empty) + equip.name;
		}
		equipLabel.text = names;
		base.Begin();
	}

	public override void OnBgMaskClick()
	{
	}
}
