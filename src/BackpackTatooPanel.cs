using UnityEngine;

/// <summary>
/// The tattoo view beside the bag: the god skills the hero has learned, shown by
/// CommonTooltipTatoo with one button each.
/// </summary>
public class BackpackTatooPanel : MonoBehaviour
{
	public static bool isInited;

	public int buttonCount = 6;
	public CommonTooltipTatoo tatoo;

	public void Init()
	{
		if (!isInited || tatoo.buttonList.Length == 0)
		{
			foreach (CommonTooltipTattooButton old in tatoo.buttonList)
			{
				Destroy(old.gameObject);
			}
			tatoo.buttonList = new CommonTooltipTattooButton[buttonCount];
			for (int i = 0; i < buttonCount; i++)
			{
				tatoo.buttonList[i] = BackpackInit.CreateSlot<CommonTooltipTattooButton>(tatoo.transform, "tattoo_" + i);
			}
			isInited = true;
		}
		tatoo.Show();
	}

	public void Close()
	{
		tatoo.UnShow();
	}
}
