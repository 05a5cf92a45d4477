/*
 * Runs a scene change behind closing and opening wall animations. Show turns on the background,
 * stores the animate flags, caches the wall tweeners and starts DelayMethod. DelayMethod closes
 * the walls, waits a second, calls the before callback and loads the level asynchronously. It then
 * reopens the walls and hides the background a second later. Clear restores the idle state with
 * the background hidden.
 */
using UnityEngine;
using System.Collections;

public class CommonTooltipLoading : MonoBehaviour 
{
	public UIWidget widget;
	public UISprite bgSprite;
	public UIPlayTween openTween;
	public UIPlayTween closeTween;
	public GameObject leftWallTweenObj;
	public GameObject rightWallTweenObj;

	private UITweener[] leftWallTweenners;
	private UITweener[] rightWallTweenners;

	private bool mCloseWallAnimate = true;
	private bool mOpenWallAnimate = true;

	public void Clear()
	{
		gameObject.SetActive(true);
		bgSprite.gameObject.SetActive(false);
	}

	
	public void Show(string levelName, bool closeWallAnimate, bool openWallAnimate, OnChangeSceneBefore before)
	{
		bgSprite.gameObject.SetActive(true);
		mCloseWallAnimate = closeWallAnimate;
		mOpenWallAnimate = openWallAnimate;

		// The tweener arrays are fetched on the first Show and reused afterwards.
		if (leftWallTweenners == null)
		{
			leftWallTweenners = leftWallTweenObj.GetComponents<UITweener>();
		}

		if (rightWallTweenners == null)
		{
			rightWallTweenners = rightWallTweenObj.GetComponents<UITweener>();
		}

		StartCoroutine(DelayMethod(levelName,before));
	}

	IEnumerator DelayMethod(string levelName, OnChangeSceneBefore before)
	{
		for (int i = 0; i < leftWallTweenners.Length; i++)
		{
			leftWallTweenners[i].actPlayTween = mCloseWallAnimate;
		}

		for (int i = 0; i < rightWallTweenners.Length; i++)
		{
			rightWallTweenners[i].actPlayTween = mCloseWallAnimate;
		}

		Singleton2Mono<AudioManager>.GetInstance().PlayDoorClose();
		closeTween.Play(true);

		yield return new WaitForSeconds(1.0f);
		
		// The callback runs after the one-second close wait and before the new level starts
		// loading.
		if (before != null)
		{
			before();
		}

		yield return Application.LoadLevelAsync(levelName);
		
		for (int i = 0; i < leftWallTweenners.Length; i++)
		{
			leftWallTweenners[i].actPlayTween = mOpenWallAnimate;
		}
		
		for (int i = 0; i < rightWallTweenners.Length; i++)
		{
			rightWallTweenners[i].actPlayTween = mOpenWallAnimate;
		}

		Singleton2Mono<AudioManager>.GetInstance().PlayDoorOpen();
		openTween.Play(true);

		yield return new WaitForSeconds(1.0f);
		bgSprite.gameObject.SetActive(false);
	}

}
