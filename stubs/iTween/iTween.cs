// Stands in for iTween (the iTween tweening library): MoveTo and RotateBy with their Hash arguments.
using System.Collections;
using UnityEngine;

/// <summary>
/// One tween on a GameObject: moves it to "position" or through the "path" points in order, or
/// turns it by "x"/"y"/"z" turns, over "time" seconds after "delay"; then it removes itself, or
/// starts again for LoopType.loop (back and forth for pingPong). Keys are not case-sensitive.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	Vector3[] mPath;
	Vector3 mFrom;
	Vector3 mBy;
	bool mLocal;
	bool mReverse;
	float mTime;
	float mDelay;
	float mRun;
	EaseType mEase = EaseType.easeOutExpo;
	LoopType mLoop = LoopType.none;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable a;
		iTween tw = Launch(target, args, out a);
		Vector3 start = tw.mLocal ? target.transform.localPosition : target.transform.position;
		if (a.Contains("path"))
		{
			// With "movetopath" (the default) the path starts from where the object is.
			Vector3[] path = (Vector3[])a["path"];
			int first = !a.Contains("movetopath") || (bool)a["movetopath"] ? 1 : 0;
			tw.mPath = new Vector3[path.Length + first];
			tw.mPath[0] = start;
			path.CopyTo(tw.mPath, first);
		}
		else
		{
			tw.mPath = new Vector3[] { start, (Vector3)a["position"] };
		}
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Hashtable a;
		iTween tw = Launch(target, args, out a);
		Vector3 turns = a.Contains("amount") ? (Vector3)a["amount"] : new Vector3(Num(a, "x", 0f), Num(a, "y", 0f), Num(a, "z", 0f));
		tw.mBy = turns * 360f;
		tw.mFrom = target.transform.localEulerAngles;
	}

	// Adds the tween to the target and reads the common keys; a holds the keys in lower case.
	static iTween Launch(GameObject target, Hashtable args, out Hashtable a)
	{
		a = new Hashtable();
		foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLower()] = e.Value;
		iTween tw = target.AddComponent<iTween>();
		tw.mTime = Num(a, "time", 1f);
		tw.mDelay = Num(a, "delay", 0f);
		tw.mLocal = a.Contains("islocal") && (bool)a["islocal"];
		if (a.Contains("easetype")) tw.mEase = (EaseType)a["easetype"];
		if (a.Contains("looptype")) tw.mLoop = (LoopType)a["looptype"];
		return tw;
	}

	static float Num(Hashtable a, string key, float def)
	{
		return a.Contains(key) ? System.Convert.ToSingle(a[key]) : def;
	}

	void Update()
	{
		if (mDelay > 0f)
		{
			mDelay -= Time.deltaTime;
			return;
		}
		mRun += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mRun / mTime) : 1f;
		Apply(Ease(mReverse ? 1f - t : t));
		if (t < 1f) return;
		if (mLoop == LoopType.none)
		{
			Destroy(this);
			return;
		}
		mRun = 0f;
		if (mLoop == LoopType.pingPong) mReverse = !mReverse;
	}

	float Ease(float t)
	{
		switch (mEase)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			default: return t;
		}
	}

	// Puts the object at fraction t of the move (through the path's points in order) or of the turn.
	void Apply(float t)
	{
		if (mPath == null)
		{
			transform.localEulerAngles = mFrom + mBy * t;
			return;
		}
		int n = mPath.Length - 1;
		Vector3 p = mPath[0];
		if (n > 0)
		{
			int i = Mathf.Min((int)(t * n), n - 1);
			p = Vector3.Lerp(mPath[i], mPath[i + 1], t * n - i);
		}
		if (mLocal) transform.localPosition = p;
		else transform.position = p;
	}
}
