/*
 * Door tile for the tutorial: a left click, accepted only once hero actions and monster attacks
 * are done, spends one key to unlock it with animation, light and sound, and any later click
 * advances the tutorial step.
 */
using UnityEngine;

public class TutorialPortal : GridBase
{
	public UISpriteAnimation normalDoorAni;

	public GameObject lockdoorLight;

	public bool isLocked = true;

	protected override void Start()
	{
		UpdateGrids(false, false, false);
	}

	public override void OnLeftClick()
	{
		if (Hero.isActionsAllOk && MonsterBase.isAllAttacksDone)
		{
			if (!isLocked)
			{
				// Only reached after an earlier click unlocked the door, so unlocking and
				// advancing take two clicks.
				TutorialTip.GetInstance().TutorialStepIndex++;
				return;
			}
			if (GameData.keyCount <= 0)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
				CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3f);
				return;
			}
			// GameData.keyCount holds the keys; the check above keeps this from going negative.
			GameData.keyCount--;
			normalDoorAni.enabled = true;
			lockdoorLight.SetActive(true);
			Singleton2Mono<AudioManager>.GetInstance().PlayUnlockDungeonDoor();
			isLocked = false;
		}
	}

	public override void OnRightClick()
	{
	}
}
