using UnityEngine;
using CommunityExpress;

public class UnBlockMark : GridBase
{
    public UISprite sprite;

	public override void OnLeftClick()
    {
	}
	
	public override void OnRightClick()
    {
        // Right-click shows the unblock item's name and details from GameData.propPool.
        PropAttribute prop = GameData.propPool[PropType.eUnblock];
	    CommonTooltip.Instance.ShowBattleItem(true, prop.name, prop.detail, this.sprite.atlas, this.sprite.spriteName, null);
	}
}
