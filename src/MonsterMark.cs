/// <summary>
/// A marker that ignores left clicks and on right click shows the monster-mark prop's name and
/// detail from GameData.propPool.
/// </summary>
public class MonsterMark : GridBase
{
	public override void OnLeftClick()
	{
	}

	public override void OnRightClick()
	{
		PropAttribute propAttribute = GameData.propPool[PropType.eMonsterMark];
		CommonTooltip.Instance.ShowBattleItem(true, propAttribute.name, propAttribute.detail, sprite.atlas, sprite.spriteName, null, null, false);
	}

	public UISprite sprite;
}
