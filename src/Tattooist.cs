/*
 * A tile that opens the tattoo backpack on left click only while a god blesses the hero; otherwise
 * it shows a 3-second toast. It sets the shop cursor on hover and ignores right clicks.
 */
using UnityEngine;
using CommunityExpress;

/// <summary>
/// 纹身师
/// </summary>
public class Tattooist : GridBase
{
	public override void OnLeftClick()
    {
        if (GodAttribute.curGod == null)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_no_god_bless_you"), 3f);
            return;
        }

        BackpackInit.Instance.Show(BackpackType.eTatoo);
	}

	public override void OnRightClick()
    {
	}

    protected override void Start()
    {
        base.Start();
        this.UpdateGrids(false, false, false);
    }

    public override void OnCursorOn()
    {
        CustomCursor.Instance.Type = CustomCursorType.eShop;
    }
}
