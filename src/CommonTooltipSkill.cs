/*
 * Shows a skill's icon, name, description and new marker, filled from fields set before Show. In
 * the tutorial, or when the current level opens no skills, only the tutorial close button appears;
 * otherwise the close and forget buttons appear. Forget resets the skill slot at mSlotIndex and
 * closes.
 */
using UnityEngine;

public class CommonTooltipSkill : CommonTooltipPanelBase
{
	[HideInInspector]
	public string mSkillName;
	[HideInInspector]
	public string mDetail;
	[HideInInspector]
	public string mIconName;
	[HideInInspector]
	public bool mIsNew;
	[HideInInspector]
	public int mSlotIndex;

	public UISprite skillSprite;
	public UILabel skillNameLabel;
	public UILabel skillDetailLabel;
	public GameObject isNewObj;
	public UIButton closeBtnInTutorial;
	public UIButton closeBtn;
	public UIButton forgetBtn;

    /// <summary>
    /// In the tutorial, End advances the tutorial step once when this is set, then clears it.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;
	
	protected override void Begin ()
	{
		if (GameData.curSceneType == SceneType.eTutorial || GameData.GetCurrenLevelOpenSkillNum() < 1)
		{
			closeBtnInTutorial.gameObject.SetActive(true);
			closeBtn.gameObject.SetActive(false);
			forgetBtn.gameObject.SetActive(false);
		}
		else
		{
			closeBtnInTutorial.gameObject.SetActive(false);
			closeBtn.gameObject.SetActive(true);
			forgetBtn.gameObject.SetActive(true);
		}

		skillNameLabel.text = mSkillName;
		skillDetailLabel.text = mDetail;
		skillSprite.spriteName = mIconName;
		isNewObj.SetActive(mIsNew);
		// base.Begin runs last so the panel activates with its content already filled.
		base.Begin ();
	}

    protected override void End()
    {
        base.End();
        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }
	
	public void OnCloseBtnClick()
	{
		UnShow();
	}
	
	public void OnForgetBtnClick()
	{
		SkillUI.ResetSlot(mSlotIndex);
		UnShow();
	}

}
