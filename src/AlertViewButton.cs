using UnityEngine;

/// <summary>
/// A button of an alert view: a click closes the view it sits in, then tells target
/// OnAlertViewBtnClick(this), whose index says which button it was.
/// </summary>
public class AlertViewButton : MonoBehaviour
{
	public int index;
	[System.NonSerialized]
	public GameObject target;

	void OnClick()
	{
		CommonTooltipPanelBase view = NGUITools.FindInParents<CommonTooltipPanelBase>(gameObject);
		if (view != null)
		{
			view.UnShow();
		}
		if (target != null)
		{
			target.SendMessage("OnAlertViewBtnClick", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
