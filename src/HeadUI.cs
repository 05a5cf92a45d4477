/// <summary>
/// The hotkeys of the hero's head bar: B opens or closes the bag, G the hero's status with the
/// genius points, T switches the weapon set.
/// </summary>
public static class HeadUI
{
	public static void BagHotKey(bool forceClose)
	{
		if (BackpackInit.Instance.isOpen || forceClose)
		{
			BackpackInit.Instance.Close(true);
		}
		else
		{
			BackpackInit.Instance.Show(BackpackType.eBackpack);
		}
	}

	public static void GenniusHotKey(bool forceClose)
	{
		CommonTooltip tooltip = CommonTooltip.Instance;
		bool isOpen = CommonTooltipPanelBase.currentPanel == tooltip.heroStatusPanel;
		tooltip.ShowHeroStatus(!isOpen && !forceClose);
	}

	public static void SwitchHotKey()
	{
		Hero.getInstance().OnSwitchBtnClick();
	}
}
