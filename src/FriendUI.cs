/*
 * Clicking this object runs the base click handling and then opens the backpack view.
 */
using UnityEngine;

public class FriendUI : ObjectBase {
	protected override void OnClick() {
		base.OnClick();
		BackpackInit.Instance.Show(BackpackType.eBackpack);
	}
}
