/*
 * Types localized poem lines into labels one character at a time, then scrolls the view to the
 * end. Begin clears the labels, loads each line, resets the counters and starts TypeWords. Closing
 * shows the game-over panel and hides the poem.
 */
using UnityEngine;
using System.Collections;

public class CommonTooltipPoem : CommonTooltipPanelBase 
{
	public UIScrollView scroll;
	public float scrollSpeed = 0.05f;
	public UILabel[] labels;
	public float preDelay = 2f;
	public float wordTypeSpeed = 0.15f;
	public float afterDelay = 2f;

	string[] mStartWords;
	int[] mWordsIndex;
	float mTypeWordsTempTime = 0;
	float mTotalTime = 0f;

	int mLabelIndex = 0;


	protected override void Begin ()
	{
		base.Begin ();
		scroll.verticalScrollBar.value = 0;
		mTotalTime = 0;
		mTypeWordsTempTime = 0;
		mLabelIndex = 0;
		
		mStartWords = new string[labels.Length];
		mWordsIndex = new int[labels.Length];

		for (int i = 0;i < labels.Length; i++)
		{
			labels[i].text = string.Empty;
			// The keys are numbered from one, so label 0 reads cm_poem_detail_1.
			mStartWords[i] = Localization.Get("cm_poem_detail_" + (i + 1));
			mWordsIndex[i] = 0;
		}

		StartCoroutine(TypeWords());
	}

	IEnumerator TypeWords()
	{
		yield return new WaitForSeconds(preDelay);
		while (mLabelIndex < labels.Length)
		{
			mTypeWordsTempTime += Time.deltaTime;
			// One character is revealed every wordTypeSpeed seconds. At 0.15, a ten-character line
			// takes about 1.5 seconds.
			if (mTypeWordsTempTime >= wordTypeSpeed)
			{
				mTypeWordsTempTime = 0;
				mWordsIndex[mLabelIndex]++;
				mWordsIndex[mLabelIndex] = Mathf.Clamp(mWordsIndex[mLabelIndex],0,mStartWords[mLabelIndex].Length);
				labels[mLabelIndex].text = mStartWords[mLabelIndex].Substring(0,mWordsIndex[mLabelIndex]);

				// Once a label is complete the next one starts. An empty line finishes on its
				// first tick.
				if (mWordsIndex[mLabelIndex] >= mStartWords[mLabelIndex].Length)
				{
					mLabelIndex ++;
				}
			}
			yield return 0;
		}
		yield return new WaitForSeconds(afterDelay);


		while (scroll.verticalScrollBar.value < 1)
		{
			scroll.verticalScrollBar.value += scrollSpeed * Time.deltaTime;
			yield return 0;
		}
	}

	public void OnCloseClick()
	{
		CommonTooltip.Instance.ShowGameOver(true, true);
		CommonTooltip.Instance.ShowPoem(false);
	}

	public override void OnBgMaskClick ()
	{
		
	}
}
