using UnityEngine;

/// <summary>
/// The simple message box: title, text, and up to two buttons (a button with no text hides). Its
/// buttons call CommonTooltipButtons.OnHintOkClick / OnHintCancelClick, which hand 0 or 1 to
/// target.OnHintButtonClick.
/// </summary>
public class CommonTooltipHint : CommonTooltipPanelBase
{
	[HideInInspector]
	public string mName;
	[HideInInspector]
	public string mDetail;
	[HideInInspector]
	public string mConfirmText;
	[HideInInspector]
	public string mCancelText;
	[HideInInspector]
	public Object target;

	public UILabel nameLabel;
	public UILabel detailLabel;
	public CommonTooltipButtons confirmBtn;
	public CommonTooltipButtons cancelBtn;

	void Awake()
	{
		if (string.IsNullOrEmpty(confirmBtn.clickMethodName))
		{
			confirmBtn.clickMethodName = "OnHintOkClick";
		}
		if (string.IsNullOrEmpty(cancelBtn.clickMethodName))
		{
			cancelBtn.clickMethodName = "OnHintCancelClick";
		}
	}

	protected override void Begin()
	{
		nameLabel.text = mName;
		detailLabel.text = mDetail;
		SetButton(confirmBtn, mConfirmText);
		SetButton(cancelBtn, mCancelText);
		base.Begin();
	}

	private void SetButton(CommonTooltipButtons button, string text)
	{
		button.gameObject.SetActive(!string.IsNullOrEmpty(text));
		button.GetComponent<UILabel>().text = text;
	}

	/// <summary>
	/// Only the buttons close the hint.
	/// </summary>
	public override void OnBgMaskClick()
	{
	}
}
