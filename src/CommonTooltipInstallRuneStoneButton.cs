/*
 * Backs a rune stone button in the install tooltip. FitByType looks up the user's star attribute
 * for its type and subtype, then sets the matching icon and count. A right click, or dropping it
 * onto another slot, changes the shared Select of CommonTooltip.Instance.instalRuneStone.
 */
using UnityEngine;

public class CommonTooltipInstallRuneStoneButton : BackpackSlot
{
	public SceneStarType type;
	public SceneStarSubType subType;
	public UILabel numberLabel;

	[HideInInspector]
	public UserStarsAttribute runeAttr;

	private int mRuneNum;

	/// <summary>
	/// Each assignment rewrites numberLabel, so setting DisplayRuneNum is what keeps the label in
	/// sync.
	/// </summary>
	public int DisplayRuneNum
	{
		get { return mRuneNum; }
		set 
		{
			mRuneNum = value;
			RefreshDisplayRuneNum();
		}
	}

	public void FitByType()
	{
		runeAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarList, type, subType);
		icon.spriteName = RuneStoneMono.GetRuneStoneSpriteName(type,subType);
		DisplayRuneNum = runeAttr.starNums;

		RefreshDisplayNumByAttr();
	}

	public void RefreshDisplayNumByAttr()
	{
		if (runeAttr != null) 
		{
			DisplayRuneNum = runeAttr.starNums;
		}
	}

	public void RefreshDisplayRuneNum()
	{
		numberLabel.text = DisplayRuneNum.ToString();
	}

	public override BackpackSlot Replace (BackpackSlot item)
	{
		// A null item returns this slot unchanged. Any other item clears the selection and returns
		// null.
		if (item == null) 
		{
			return this;
		}

		CommonTooltip.Instance.instalRuneStone.Select = null;

		return null;
	}

	public override void OnRightButtonClick ()
	{
		// A button with zero stones, or one that is already selected, leaves the selection as it
		// is.
		if (CommonTooltip.Instance.instalRuneStone.Select != this && DisplayRuneNum > 0) 
		{
			CommonTooltip.Instance.instalRuneStone.Select = this;
		}
	}

	public override void OnLeftButtonClick ()
	{

	}

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
    }



}
