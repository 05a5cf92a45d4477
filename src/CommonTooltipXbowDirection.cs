/*
 * Each of the four buttons passes its side to Select, which closes the panel and then sets that
 * direction on xBow.
 */
using UnityEngine;

/// <summary>
/// Asks which way the ballista xBow fires: one button per side.
/// </summary>
public class CommonTooltipXbowDirection : CommonTooltipPanelBase
{
	[System.NonSerialized]
	public BallistaAuxiliary xBow;

	public UIButton topBtn;
	public UIButton bottomBtn;
	public UIButton leftBtn;
	public UIButton rightBtn;

	void Awake()
	{
		EventDelegate.Add(topBtn.onClick, delegate { Select(ToolTipAlignType.eTop); });
		EventDelegate.Add(bottomBtn.onClick, delegate { Select(ToolTipAlignType.eBottom); });
		EventDelegate.Add(leftBtn.onClick, delegate { Select(ToolTipAlignType.eLeft); });
		EventDelegate.Add(rightBtn.onClick, delegate { Select(ToolTipAlignType.eRight); });
	}

	/// <summary>
	/// The panel closes first; with no xBow assigned, the click only closes it.
	/// </summary>
	public void Select(ToolTipAlignType direction)
	{
		UnShow();
		if (xBow != null)
		{
			xBow.SetDirection(direction);
		}
	}
}
