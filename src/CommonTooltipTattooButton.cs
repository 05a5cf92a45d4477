/*
 * Holds a tattoo button's icon, its highlight sprite and the god buff that CommonTooltipTatoo
 * displays.
 */
using UnityEngine;

public class CommonTooltipTattooButton : MonoBehaviour
{
	public UISprite iconSprite;

	public UISprite selectedSprite;

	GodBuffAttribute mAttr;

	public GodBuffAttribute Attr
	{
		get{return mAttr;}
		set
		{
			mAttr = value;
		}
	}

	void OnClick()
	{
	}
}
