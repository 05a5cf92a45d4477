/*
 * Keeps a static queue of tooltip panels so that one shows at a time. Show appends a panel and
 * starts it only if the queue was empty. UnShow on the front panel ends it and begins the next
 * one; on a waiting panel it just drops it. By default, Escape and mask clicks close the panel
 * through UnShow.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipPanelBase : MonoBehaviour
{
	public static List<CommonTooltipPanelBase> list = new List<CommonTooltipPanelBase>();
		
	public static CommonTooltipPanelBase currentPanel = null;

	public void Show()
	{
		list.Add(this);

		if (list.Count == 1)
		{
			currentPanel = this;
			Begin();
		}
	}

	protected virtual void Begin()
	{
		CommonTooltip.Instance.ShowMask(true);
		gameObject.SetActive(true);
	}

	protected virtual void End()
	{
		gameObject.SetActive(false);
		CommonTooltip.Instance.ShowMask(false);
	}

	public void UnShow()
	{
		if (list.IndexOf(this) == 0)
		{
			list.Remove(this);
			End();
			if (list.Count > 0)
			{
				currentPanel = list[0];
				list[0].Begin();
			}

			else
			{
				currentPanel = null;
			}
		}
		else
		{
			list.Remove(this);
		}
		
	}
	
	public virtual void OnBgMaskClick()
	{
		UnShow();				
	}

	public static void Clear()
	{
		CommonTooltip.Instance.ClearPanelBases();
		list.Clear();
	}

	protected virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnEscapeClick();
		}
	}

	protected virtual void OnEscapeClick()
	{
		UnShow();
	}
}
