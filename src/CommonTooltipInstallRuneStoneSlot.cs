/*
 * Acts as the target slot for installing a rune stone. Dropping a rune stone button onto it
 * selects that button if it still has stones, and a right click clears the selection.
 */
using UnityEngine;

public class CommonTooltipInstallRuneStoneSlot : BackpackSlot 
{
	public override void OnLeftButtonClick()
	{

	}
	public override void OnRightButtonClick ()
	{
		CommonTooltip.Instance.instalRuneStone.Select = null;
	}
	
	public override BackpackSlot Replace (BackpackSlot item)
	{
		if (item == null) 
		{
			return this;
		}
		
		if (item.GetType() == typeof(CommonTooltipInstallRuneStoneButton)) 
		{
			var commonInstallButton = item as CommonTooltipInstallRuneStoneButton;
			if (commonInstallButton.DisplayRuneNum > 0) 
			{
				CommonTooltip.Instance.instalRuneStone.Select = commonInstallButton;	
			}
			else
			{
				// An empty button plays the error sound instead of becoming selected.
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			}
			return null;
		}
		return null;
	}

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName=null)
    {
    }

}
