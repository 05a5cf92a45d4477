/*
 * A pause panel that adds nothing to the base queue behavior.
 */
using UnityEngine;

public class CommonTooltipPausePanel : CommonTooltipPanelBase 
{

	protected override void Begin ()
	{
		base.Begin ();

	}
}
