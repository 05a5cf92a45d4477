/*
 * A tombstone that on left click reads the HeroGift XML from PlayerPrefs, converts it to
 * HeroGiftInfo, and shows its hp, mp and two equipment entries in a tooltip. Right click shows a
 * fixed description.
 */
using UnityEngine;
using CommunityExpress;

public class TombStone : GridBase
{
    public UISprite sprite;

    public override void OnLeftClick()
    {
        // A missing key yields an empty string, so the click does nothing. It also does nothing if
        // conversion returns null.
        string xmlContent = PlayerPrefs.GetString("HeroGift");
        if (string.IsNullOrEmpty(xmlContent))
        {
            return;
        }

        HeroGiftInfo info = XmlWork.Convert2Obj<HeroGiftInfo>(xmlContent);
        if (info == null)
        {
            return;
        }

        CommonTooltip.Instance.ShowTombStoneTip(true, info.hp, info.mp, info.equip1, info.equip2, this.gameObject);
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_tomb_stone"), Localization.Get("bt_tomb_stone_detail"), this.sprite.atlas, this.sprite.spriteName, null);
    }

    protected override void Start()
    {
        base.Start();
        this.UpdateGrids(false, false, false);
    }
}
