/*
 * Drives the title screen: Awake clears CommonTooltip, Start plays the main background music and
 * gives the enter button sprites with or without the _e suffix according to GameData.isChinese,
 * and OnEnterClick opens the loading screen for the main scene.
 */
using UnityEngine;

public class GameLogoScene : MonoBehaviour 
{

	public UIButton enterBtn;

	// Use this for initialization.
	private void Awake() 
	{
		CommonTooltip.Instance.ClearAll ();
	}

	public void OnEnterClick() 
	{
		CommonTooltip.Instance.ShowLoading("main", true, true, null);
	}

	private void Start() 
	{
		Singleton2Mono<AudioManager>.GetInstance().PlayMainBg ();

		if(GameData.isChinese) 
		{
			enterBtn.normalSprite = "enter_button";
			enterBtn.hoverSprite = "enter_button_01";
			enterBtn.pressedSprite = "enter_button_01";
			enterBtn.disabledSprite = "enter_button";
		}
		else
		{
			enterBtn.normalSprite = "enter_button_e";
			enterBtn.hoverSprite = "enter_button_e01";
			enterBtn.pressedSprite = "enter_button_e01";
			enterBtn.disabledSprite = "enter_button_e";
		}
	}
}
