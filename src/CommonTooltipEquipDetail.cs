/*
 * Fills the item detail panel from equipAttr, compareAttr and displayPrice, which are read when
 * Begin runs. Begin writes them into the labels, then picks the action buttons from the clicked
 * slot (BackpackSlot.mClickSlot) and the open backpack mode (BackpackInit.Instance.type). Awake
 * gives each CommonTooltipButtons its handler name, and Describe turns one item's stats into text
 * for both the item and the worn one.
 */
using UnityEngine;

/// <summary>
/// An item's detail: name, stats, price, and the buttons that fit where it was clicked (the
/// CommonTooltipButtons handlers act on BackpackSlot.mClickSlot). compareAttr is the worn item of
/// the same slot, shown below for comparison.
/// </summary>
public class CommonTooltipEquipDetail : CommonTooltipPanelBase
{
	[HideInInspector]
	public EquipAttribute equipAttr;
	[HideInInspector]
	public EquipAttribute compareAttr;
	[HideInInspector]
	public int displayPrice;

	public UISprite iconSprite;
	public UILabel nameLabel;
	public UILabel detailLabel;
	public UILabel compareLabel;
	public UILabel priceLabel;

	public CommonTooltipButtons equipBtn;
	public CommonTooltipButtons dropBtn;
	public CommonTooltipButtons throwBtn;
	public CommonTooltipButtons sellBtn;
	public CommonTooltipButtons buyBtn;
	public CommonTooltipButtons furanceBtn;

	void Awake()
	{
		SetMethod(equipBtn, "OnEquipButtonClick");
		SetMethod(dropBtn, "OnDropEquipClick");
		SetMethod(throwBtn, "OnThrowEquipClick");
		SetMethod(sellBtn, "OnSellClick");
		SetMethod(buyBtn, "OnBuyEquipClick");
		SetMethod(furanceBtn, "OnPutintoFuranceClick");
	}

	/// <summary>
	/// A handler name set in the inspector is kept; only an empty one gets the default.
	/// </summary>
	private static void SetMethod(CommonTooltipButtons button, string method)
	{
		if (string.IsNullOrEmpty(button.clickMethodName))
		{
			button.clickMethodName = method;
		}
	}

	/// <summary>
	/// Only nonzero stats get a line, and ATK shows only when max ATK is above zero. An item with
	/// just strength 3 gives "STR +3", and one with no stats gives an empty string; the last
	/// newline is trimmed.
	/// </summary>
	public static string Describe(EquipAttribute attr)
	{
		string text = string.Empty;
		if (attr.GetMaxATK() > 0)
		{
			text += "ATK " + attr.GetMinATK() + "-" + attr.GetMaxATK() + "\n";
		}
		if (attr.strength != 0)
		{
			text += "STR +" + attr.strength + "\n";
		}
		if (attr.dex != 0)
		{
			text += "DEX +" + attr.dex + "\n";
		}
		if (attr.intelligence != 0)
		{
			text += "INT +" + attr.intelligence + "\n";
		}
		if (attr.stamina != 0)
		{
			text += "STA +" + attr.stamina + "\n";
		}
		return text.TrimEnd('\n');
	}

	protected override void Begin()
	{
		iconSprite.spriteName = equipAttr.spriteName;
		nameLabel.text = equipAttr.name;
		detailLabel.text = Describe(equipAttr);
		// The comparison label hides when nothing is worn in that slot.
		compareLabel.gameObject.SetActive(compareAttr != null);
		if (compareAttr != null)
		{
			compareLabel.text = compareAttr.name + "\n" + Describe(compareAttr);
		}
		// The price hides at zero or below, but its text is still written.
		priceLabel.gameObject.SetActive(displayPrice > 0);
		priceLabel.text = displayPrice.ToString();

		BackpackSlot slot = BackpackSlot.mClickSlot;
		// An item slot is the bag; an equip slot is a worn item, for which only drop shows.
		bool inBag = slot is BackpackItemSlot;
		BackpackType type = BackpackInit.Instance.type;
		bool inShop = type == BackpackType.eEquipShop || type == BackpackType.ePropShop;
		dropBtn.gameObject.SetActive(slot is BackpackEquipSlot);
		equipBtn.gameObject.SetActive(inBag && type == BackpackType.eBackpack);
		throwBtn.gameObject.SetActive(inBag);
		sellBtn.gameObject.SetActive(inBag && inShop);
		furanceBtn.gameObject.SetActive(inBag && type == BackpackType.eFurnaceEquip);
		// Buy shows only in the equip shop when the shop's selected entry holds this same
		// equipAttr, so an item opened from elsewhere gets no buy button.
		buyBtn.gameObject.SetActive(type == BackpackType.eEquipShop && BackpackInit.Instance.equipShopPanel.Selected != null && BackpackInit.Instance.equipShopPanel.Selected.attr == equipAttr);
		base.Begin();
	}
}
