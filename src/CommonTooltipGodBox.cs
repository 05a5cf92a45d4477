using UnityEngine;

/// <summary>
/// The altar box: a god's sign, what worship gives and its cost. Confirm calls
/// mTarget.OnGodBoxSelect by reflection; cancel only closes.
/// </summary>
public class CommonTooltipGodBox : CommonTooltipPanelBase
{
	[HideInInspector]
	public UIAtlas mAtlas;
	[HideInInspector]
	public string mIconName;
	[HideInInspector]
	public string mDetail;
	[HideInInspector]
	public int costCoin;
	[HideInInspector]
	public Object mTarget;

	public UISprite iconSprite;
	public UILabel detailLabel;
	public UILabel costLabel;
	public UIButton confirmBtn;
	public UIButton cancelBtn;

	void Awake()
	{
		EventDelegate.Add(confirmBtn.onClick, OnConfirmClick);
		EventDelegate.Add(cancelBtn.onClick, UnShow);
	}

	protected override void Begin()
	{
		iconSprite.atlas = mAtlas;
		iconSprite.spriteName = mIconName;
		detailLabel.text = mDetail;
		costLabel.text = costCoin.ToString();
		base.Begin();
	}

	public void OnConfirmClick()
	{
		UnShow();
		if (mTarget != null)
		{
			System.Reflection.MethodInfo m = mTarget.GetType().GetMethod("OnGodBoxSelect");
			if (m != null)
			{
				m.Invoke(mTarget, null);
			}
		}
	}
}
