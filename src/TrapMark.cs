using UnityEngine;
using CommunityExpress;

public class TrapMark : GridBase
{
    public UISprite sprite;

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
        // Right-click shows the trap-mark item's name and details from GameData.propPool.
        PropAttribute prop = GameData.propPool[PropType.eTrapMark];
        CommonTooltip.Instance.ShowBattleItem(true, prop.name, prop.detail, this.sprite.atlas, this.sprite.spriteName, null);
    }
}
