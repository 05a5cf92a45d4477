public class Hint : GridBase
{
	protected override void Start()
	{
		base.Start();
		UpdateGrids(false, false, false);
	}

	public override void OnLeftClick()
	{
		// The hint is shown, then the pickup hides itself and records its cell in GameData.rj, so
		// it is taken only once.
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
