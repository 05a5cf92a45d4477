// Stands in for NGUI (the NGUI interface library): its tweens and UIPlayTween.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tween: while enabled, each frame moves its factor by Time.deltaTime / duration (after delay)
/// and applies it; played once, it then calls onFinished and disables itself. Backwards it runs 1 to 0.
/// </summary>
public class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	// This game's own switch: false makes Play jump straight to the end.
	public bool actPlayTween = true;

	bool mStarted;
	float mStartTime;
	float mFactor;
	float mDir = 1f;

	protected virtual void Update()
	{
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = Time.time + delay;
		}
		if (Time.time < mStartTime) return;
		mFactor += mDir * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Loop && mFactor > 1f)
		{
			mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mDir = -mDir;
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f)) Finish();
		else Sample(mFactor, false);
	}

	void Finish()
	{
		mFactor = Mathf.Clamp01(mFactor);
		Sample(mFactor, true);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void Play()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		mDir = forward ? 1f : -1f;
		if (actPlayTween)
		{
			enabled = true;
		}
		else
		{
			mFactor = forward ? 1f : 0f;
			Finish();
		}
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	// Back to the start of the current direction, waiting for delay again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDir < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		OnUpdate(val, isFinished);
	}

	// What the factor moves; TweenScale and TweenPosition move the transform, a plain tweener nothing.
	protected virtual void OnUpdate(float factor, bool isFinished)
	{
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	bool mFirstReset;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
	}

	// The first call only: moves from and to along with the object to where it stands now, so the
	// tween plays around its current place.
	public void OnFirstReset()
	{
		if (mFirstReset) return;
		mFirstReset = true;
		Vector3 offset = value - from;
		from += offset;
		to += offset;
	}
}

/// <summary>
/// Plays the tweens of one group on its target (its own object unless set), with the children's
/// if includeChildren, forward or back.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public int tweenGroup;
	public bool includeChildren;
	public bool resetOnPlay;
	GameObject mTarget;

	public GameObject tweenTarget { get { return mTarget != null ? mTarget : gameObject; } set { mTarget = value; } }

	public void Play(bool forward)
	{
		GameObject go = tweenTarget;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			if (resetOnPlay) tw.ResetToBeginning();
			tw.Play(forward);
		}
	}
}
