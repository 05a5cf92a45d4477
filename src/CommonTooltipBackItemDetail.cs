/*
 * Fills the backpack item tooltip from fields set by CommonTooltip.ShowBackpackItemDetail: icon,
 * name and detail, a price row shown only when mHasPrice is set, and a cost whose icon is the
 * magic or soul sprite by mCostMagic.
 */
using UnityEngine;

public class CommonTooltipBackItemDetail : CommonTooltipPanelBase
{
    public UISprite iconSprite;
    public UILabel nameLabel;
    public UILabel detailLabel;

    public UISprite moneySprite;
    public UILabel moneyLabel;

    public UISprite costTypeSprite;
    public UILabel costNumLabe;

    [HideInInspector]
    public UIAtlas mAtlas;

    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public bool mHasPrice;
    [HideInInspector]
    public int mPrice;

    [HideInInspector]
    public bool mCostMagic;
    [HideInInspector]
    public int mCost;

    protected override void Begin()
    {
        // Here base.Begin runs before the widgets are filled, unlike the battle item panel.
        base.Begin();
        iconSprite.atlas = mAtlas;
        iconSprite.spriteName = mIconName;
        nameLabel.text = mName;
        detailLabel.text = mDetail;

        if (mHasPrice)
        {
            moneySprite.gameObject.SetActive(true);
            moneyLabel.gameObject.SetActive(true);
            moneyLabel.text = mPrice.ToString();
        }
        else
        {
            moneySprite.gameObject.SetActive(false);
            moneyLabel.gameObject.SetActive(false);
        }

        if (mCostMagic)
        {
            costTypeSprite.spriteName = "magic_icon_small";
        }
        else
        {
            costTypeSprite.spriteName = "soul_icon_small";
        }
        // The cost number is written whether or not a price is shown.
        costNumLabe.text = mCost.ToString();
    }

    public void OnCloseClick()
    {
        // Closing goes through the hub so the panel is hidden by UnShow; the null and zero
        // arguments are ignored on hide.
        CommonTooltip.Instance.ShowBackpackItemDetail(false, null, null, null, null, false, 0, false, 0);
    }
}
