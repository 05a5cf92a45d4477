/*
 * Button handlers for an item view popup; closing it destroys the whole root object that the
 * button belongs to.
 */
using UnityEngine;

public class BackpackItemViewButtons : CommonClickButton
{
	public BackpackItemViewInit itemView;

	public void OnCloseButtonClick()
	{
		CloseItemView();
	}

	public void OnSellButtonClick()
	{
	}

	public void OnDropButtonClick()
	{
	}

	public void OnWearButtonClick()
	{
	}

	private void CloseItemView()
	{
		NGUITools.Destroy(transform.root.gameObject);
	}

	public void OnAddToFurnaceButtonClick()
	{
	}
}
