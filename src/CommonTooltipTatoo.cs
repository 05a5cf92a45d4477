/*
 * Lists the hero's learned god skills as tattoo buttons and shows the selected one's name and
 * detail. RefreshView shows one button per learned skill and hides the rest, or hides all of them
 * when there is no current god. It then clears the selection. Begin runs it before the panel
 * activates.
 */
using UnityEngine;

public class CommonTooltipTatoo : CommonTooltipPanelBase
{
	public CommonTooltipTattooButton[] buttonList;

	public UILabel nameLabel;
	public UILabel detailLabel;

	private CommonTooltipTattooButton mSelectButton;

	/// <summary>
	/// Setting Select hides the previous highlight and shows the new one. Null clears the name and
	/// shows a cannot-use hint, unless a current god has an unlock level of 2 or more.
	/// </summary>
	public CommonTooltipTattooButton Select
	{
		get{return mSelectButton;}
		set
		{
			if (mSelectButton != null)
			{
				mSelectButton.selectedSprite.gameObject.SetActive(false);
			}
			mSelectButton = value;

			if (value != null)
			{
				value.selectedSprite.gameObject.SetActive(true);
				// The Chinese branch shows name and detail, the other branch nameEn and detailEn.
				if (GameData.isChinese)
				{
					nameLabel.text = value.Attr.name;
					detailLabel.text = value.Attr.detail;
				}
				else
				{
					nameLabel.text = value.Attr.nameEn;
					detailLabel.text = value.Attr.detailEn;
				}
			}
			else
			{
				nameLabel.text = string.Empty;
                if (GodAttribute.curGod != null && GodAttribute.curGod.GetUnLockLevel() >= 2)
                {
                    detailLabel.text = string.Empty;
                }
                else
                {
				    detailLabel.text = Localization.Get("at_can_not_use_tattoo");
                }
			}
		}
	}

	public void RefreshView()
	{
		GodAttribute curGod = GodAttribute.curGod;

		for (int i = 0; i < buttonList.Length; i++)
		{
			if (curGod == null)
            {
                buttonList[i].gameObject.SetActive(false);
			}
			else if (i < Hero.getInstance().godLearnedSkillList.Count)
			{
				buttonList[i].gameObject.SetActive(true);
				buttonList[i].iconSprite.spriteName = Hero.getInstance().godLearnedSkillList[i].godBuff.iconName;
				buttonList[i].Attr = Hero.getInstance().godLearnedSkillList[i].godBuff;
			}
			else
			{
				buttonList[i].gameObject.SetActive(false);
			}
		}
		Select = null;
	}

	protected override void Begin ()
	{
		RefreshView();
		base.Begin ();
	}
}
