public class Hint : GridBase
{
	protected override void Start()
	{
		base.Start();
		UpdateGrids(false, false, false);
	}

	public override void OnLeftClick()
	{
		// The hint is shown and marked shown, so it is taken only once; then the pickup hides
		// itself and its cell goes back to GameData.usableGridList.
		CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), GameData.hintAttr.detail, Localization.Get("cm_confirm"), null, this);
		GameData.hintAttr.UpdateShowState(true);
		gameObject.SetActive(false);
		GameData.usableGridList.Add(MatrixPos);
		AudioManager.GetInstance().PlayGetHintSound(0.2f);
	}

	public override void OnRightClick()
	{
	}
}
