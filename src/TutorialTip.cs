using UnityEngine;

/// <summary>
/// The tutorial's instruction line. Each step done raises TutorialStepIndex, which shows the
/// text of the next step ("tutorial_step_N").
/// </summary>
public class TutorialTip : Singleton2Mono<TutorialTip>
{
	public UILabel tipLabel;
	private int mStepIndex;

	public int TutorialStepIndex
	{
		get { return mStepIndex; }
		set
		{
			mStepIndex = value;
			tipLabel.text = Localization.Get("tutorial_step_" + value);
		}
	}

	void Start()
	{
		TutorialStepIndex = 0;
	}
}
