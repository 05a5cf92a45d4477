using UnityEngine;

/// <summary>
/// Slots a rune stone into a rune temple: the player picks one of the stone buttons (Select), and
/// confirm spends that stone and calls mTarget.OnSelectRuneStone(type, subType) by reflection.
/// </summary>
public class CommonTooltipInstalRuneStone : CommonTooltipPanelBase
{
	[HideInInspector]
	public string mName;
	[HideInInspector]
	public string mDetail;
	[HideInInspector]
	public Object mTarget;

	public UILabel nameLabel;
	public UILabel detailLabel;
	public CommonTooltipInstallRuneStoneSlot slot;
	public CommonTooltipInstallRuneStoneButton[] buttons = new CommonTooltipInstallRuneStoneButton[0];
	public UIButton confirmBtn;
	public UIButton cancelBtn;

	private CommonTooltipInstallRuneStoneButton mSelect;

	/// <summary>
	/// The chosen stone, shown in the slot; null empties the slot.
	/// </summary>
	public CommonTooltipInstallRuneStoneButton Select
	{
		get { return mSelect; }
		set
		{
			mSelect = value;
			slot.icon.gameObject.SetActive(value != null);
			if (value != null)
			{
				slot.icon.spriteName = value.icon.spriteName;
			}
			confirmBtn.isEnabled = value != null;
		}
	}

	void Awake()
	{
		// One button per stone: copper, silver and gold, three kinds each.
		if (buttons.Length == 0)
		{
			buttons = new CommonTooltipInstallRuneStoneButton[9];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = BackpackInit.CreateSlot<CommonTooltipInstallRuneStoneButton>(transform, "rune_stone_" + i);
				buttons[i].type = (SceneStarType)(i / 3 + 1);
				buttons[i].subType = (SceneStarSubType)(i % 3 + 1);
			}
		}
		EventDelegate.Add(confirmBtn.onClick, OnConfirmClick);
		EventDelegate.Add(cancelBtn.onClick, UnShow);
	}

	protected override void Begin()
	{
		// Shown first: the first showing wakes the panel, which makes its buttons.
		base.Begin();
		nameLabel.text = mName;
		detailLabel.text = mDetail;
		foreach (CommonTooltipInstallRuneStoneButton button in buttons)
		{
			button.FitByType();
		}
		Select = null;
	}

	public void OnConfirmClick()
	{
		if (mSelect == null || !RuneStoneManager.UseStarByTypeAndNum(mSelect.type, mSelect.subType, 1))
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			return;
		}
		SceneStarType type = mSelect.type;
		SceneStarSubType subType = mSelect.subType;
		UnShow();
		if (mTarget != null)
		{
			System.Reflection.MethodInfo m = mTarget.GetType().GetMethod("OnSelectRuneStone");
			if (m != null)
			{
				m.Invoke(mTarget, new object[] { type, subType });
			}
		}
	}

	public override void OnBgMaskClick()
	{
	}
}
