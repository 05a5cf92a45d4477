/// <summary>
/// A key pickup: left click plays the key effect and hides it, and in downthrow mode or a
/// disappearing special scene also removes its cell from the disappeared list; right click shows
/// the key tooltip.
/// </summary>
public class Key : GridBase
{
	public static string GetKeyObjName(int row, int col)
	{
		return "key_" + row + col;
	}

	public override void OnLeftClick()
	{
		SkillFxManager.CreateKeyFx(base.transform.localPosition, 1);
		gameObject.SetActive(false);
		if (GameData.mode == GameMode.eDownthrow || (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing))
		{
			DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
		}
	}

	public override void OnRightClick()
	{
		CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_key"), Localization.Get("bt_key_detail"), sprite.atlas, sprite.spriteName, null, null, false);
	}

	public UISprite sprite;
}
