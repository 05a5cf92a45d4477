/*
 * Fills the battle item tooltip with a name, a detail, up to two icons and a new marker, all set
 * beforehand by CommonTooltip.ShowBattleItem.
 */
using UnityEngine;

public class CommonTooltipBattleItem : CommonTooltipPanelBase
{
    //道具属性
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public bool mIsNew;

    [HideInInspector]
    public string mFirstSpriteName;
    [HideInInspector]
    public UIAtlas mFirstAtlas;

    [HideInInspector]
    public string mSecondSpriteName;
    [HideInInspector]
    public UIAtlas mSecondAtlas;

    [HideInInspector]
    public string mDetail;

    public UILabel nameLabel;
    public GameObject isNewObj;
    //icon
    public UISprite iconFirstSprite;
    public UISprite iconSecondSprite;

    public UILabel detailLabel;

    protected override void Begin()
    {
        nameLabel.text = mName;
        detailLabel.text = mDetail;
        // An icon shows only with both an atlas and a non-empty sprite name, otherwise its object
        // is hidden; MakePixelPerfect sizes a shown icon to its sprite.
        if (mFirstAtlas!=null && !string.IsNullOrEmpty(mFirstSpriteName))
        {
            iconFirstSprite.gameObject.SetActive(true);
            iconFirstSprite.atlas = mFirstAtlas;
            iconFirstSprite.spriteName = mFirstSpriteName;
            iconFirstSprite.MakePixelPerfect();
        }
        else
        {
            iconFirstSprite.gameObject.SetActive(false);
        }

        if (mSecondAtlas!=null && !string.IsNullOrEmpty(mSecondSpriteName))
        {
            iconSecondSprite.gameObject.SetActive(true);
            iconSecondSprite.atlas = mSecondAtlas;
            iconSecondSprite.spriteName = mSecondSpriteName;
            iconSecondSprite.MakePixelPerfect();
        }
        else
        {
            iconSecondSprite.gameObject.SetActive(false);
        }

        isNewObj.SetActive(mIsNew);

        // base.Begin runs after the widgets are filled here, the reverse of the backpack detail
        // panel.
        base.Begin();
    }


    /// <summary>
    /// Overridden empty, so a black mask click forwarded to this panel does nothing; it is closed
    /// through OnBattleItemCloseClick instead.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}
