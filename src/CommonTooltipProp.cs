/*
 * Shows a prop's name, its description with the cost, and its icon. Outside the tutorial, when
 * needDrop is set, Begin shows the confirm and close buttons; otherwise it shows only the tutorial
 * button. OnThrowBtnClick hides the prop object at mIndex before closing.
 */
using UnityEngine;

public class CommonTooltipProp : CommonTooltipPanelBase
{
	[HideInInspector]
	public PropAttribute attr;
	[HideInInspector]
	public int mIndex;

	//当前属性道具栏的数量
	[HideInInspector]
	public int propUseCount;

    //当前属性道具栏是否可以删除
    [HideInInspector]
    public bool needDrop;
	public UILabel nameLabel;
	public UILabel detailLabel;
	public UISprite iconSprite;
	public UIButton confirmBtn;
	public UIButton closeBtn;
	public UIButton tutorialBtn;

    public static bool addTutorialIndexWhenClose = false;
	
	protected override void Begin ()
	{
		nameLabel.text = attr.name;
		// The [ffb30e]...[-] markup colors the cost line in the NGUI label.
		detailLabel.text = attr.detail + "\n[ffb30e]" + attr.GetCost() + "[-]";
		iconSprite.spriteName = attr.spriteName;
		
		if (GameData.curSceneType == SceneType.eTutorial || !needDrop)
		{
			tutorialBtn.gameObject.SetActive(true);
			confirmBtn.gameObject.SetActive(false);
			closeBtn.gameObject.SetActive(false);
		}
		else
		{
			tutorialBtn.gameObject.SetActive(false);
			confirmBtn.gameObject.SetActive(true);
			closeBtn.gameObject.SetActive(true);
		}
		// The fields are filled before base.Begin activates the panel.
		base.Begin ();
	}
	
	public void OnThrowBtnClick()
	{
		GameObject go = PropUIManager.GetPropObj(mIndex);

		if (go != null)
		{
			go.SetActive(false);
		}

		UnShow();
	}

    protected override void End()
    {
        base.End();
        // The flag advances the tutorial step once, then is cleared.
        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }

}
