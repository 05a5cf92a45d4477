/*
 * Shows a headstone cell with one of six random sprites, chosen at start, and ignores clicks.
 */
using UnityEngine;

public class HeadStone : GridBase
{
	private void Start()
	{
		sprite.spriteName = "headstone_0" + UnityEngine.Random.Range(1, 7);
	}

	public override void OnLeftClick()
	{
	}

	public override void OnRightClick()
	{
	}

	public UISprite sprite;
}
