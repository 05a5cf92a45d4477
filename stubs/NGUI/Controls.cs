// Stands in for NGUI (the NGUI interface library): buttons, toggles, bars, lists, layout, cursor and event callbacks.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A callback NGUI runs on an event: a delegate, or a method of a behaviour named as a scene names it.
/// </summary>
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;
	public bool oneShot;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute()
	{
		if (mCallback != null)
		{
			mCallback();
		}
		else if (mTarget != null)
		{
			mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(mTarget, null);
		}
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate del in list)
		{
			if (del.mCallback == callback) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
}

/// <summary>
/// A button: OnClick (sent by NGUI to the clicked object) runs onClick unless disabled; its state
/// shows the normal, hover, pressed or disabled sprite on the object's UISprite.
/// </summary>
public class UIButton : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	[SerializeField] string mNormalSprite;
	State mState = State.Normal;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	public bool isEnabled
	{
		get { return enabled && mState != State.Disabled; }
		set { if (isEnabled != value) SetState(value ? State.Normal : State.Disabled); }
	}

	public void SetState(State s)
	{
		mState = s;
		SetSprite(s == State.Hover ? hoverSprite : s == State.Pressed ? pressedSprite : s == State.Disabled ? disabledSprite : mNormalSprite);
	}

	void SetSprite(string sp)
	{
		UISprite sprite = GetComponent<UISprite>();
		if (!string.IsNullOrEmpty(sp) && sprite != null) sprite.spriteName = sp;
	}

	protected virtual void OnHover(bool isOver)
	{
		if (isEnabled) SetState(isOver ? State.Hover : State.Normal);
	}

	protected virtual void OnClick()
	{
		if (!isEnabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

/// <summary>
/// A check box. Switching one of a group on switches the others of that group off.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;
	public int group;
	public bool optionCanBeNone;
	public UIWidget activeSprite;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsActive;

	public bool value { get { return mIsActive; } set { SetValue(value, true); } }

	// Sets the state; notify false leaves onChange uncalled.
	public void SetValue(bool state, bool notify)
	{
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle t in list.ToArray())
			{
				if (t != this && t.group == group) t.SetValue(false, notify);
			}
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		if (notify)
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	protected virtual void OnEnable()
	{
		list.Add(this);
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
	}

	protected virtual void OnClick()
	{
		if (enabled && (group == 0 || optionCanBeNone || !mIsActive)) value = !mIsActive;
	}
}

/// <summary>
/// A bar holding a value from 0 to 1; a sprite foreground fills that much of itself.
/// </summary>
public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			ForceUpdate();
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public void ForceUpdate()
	{
		UISprite sprite = foregroundWidget != null ? foregroundWidget.GetComponent<UISprite>() : null;
		if (sprite != null) sprite.fillAmount = mValue;
	}
}

public class UISlider : UIProgressBar
{
}

/// <summary>
/// A drop-down list of strings; value is the chosen one.
/// </summary>
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

/// <summary>
/// A scrolled area; its scroll bars hold where it is scrolled to.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	// Back to the start: both bars at 0.
	public void ResetPosition()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = 0f;
		if (verticalScrollBar != null) verticalScrollBar.value = 0f;
	}
}

/// <summary>
/// Lays its active children out in rows of `columns` (0: one row), each column as wide and each
/// row as tall as the largest widget in it, going down (or up) from its origin.
/// </summary>
public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;

	public void Reposition()
	{
		List<Transform> kids = new List<Transform>();
		foreach (Transform t in transform)
		{
			if (!hideInactive || t.gameObject.activeSelf) kids.Add(t);
		}
		int cols = columns > 0 ? columns : Mathf.Max(1, kids.Count);
		int rows = (kids.Count + cols - 1) / cols;
		float[] xs = new float[cols + 1];
		float[] ys = new float[rows + 1];
		for (int i = 0; i < kids.Count; i++)
		{
			foreach (UIWidget w in kids[i].GetComponentsInChildren<UIWidget>())
			{
				xs[i % cols + 1] = Mathf.Max(xs[i % cols + 1], w.width + padding.x * 2f);
				ys[i / cols + 1] = Mathf.Max(ys[i / cols + 1], w.height + padding.y * 2f);
			}
		}
		for (int c = 1; c <= cols; c++) xs[c] += xs[c - 1];
		for (int r = 1; r <= rows; r++) ys[r] += ys[r - 1];
		float sign = direction == Direction.Down ? -1f : 1f;
		for (int i = 0; i < kids.Count; i++)
		{
			Vector3 pos = kids[i].localPosition;
			kids[i].localPosition = new Vector3(xs[i % cols] + padding.x, sign * (ys[i / cols] + padding.y), pos.z);
		}
	}
}

/// <summary>
/// Lays its active children out cell by cell: maxPerLine along a row (or column), then the next.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (hideInactive && !t.gameObject.activeSelf) continue;
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int b = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * a, -cellHeight * b, z) : new Vector3(cellWidth * b, -cellHeight * a, z);
			i++;
		}
	}
}

/// <summary>
/// NGUI's event source: the object under the mouse, and which button touches (-1 left, -2 right, -3 middle).
/// </summary>
public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
	public static int currentTouchID = -1;
}

/// <summary>
/// The sprite that follows the mouse; Set swaps it, Clear puts the first one back.
/// </summary>
public class UICursor : MonoBehaviour
{
	public static UICursor instance;
	UISprite mSprite;
	UIAtlas mAtlas;
	string mSpriteName;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		mSprite = GetComponentInChildren<UISprite>();
		if (mSprite != null)
		{
			mAtlas = mSprite.atlas;
			mSpriteName = mSprite.spriteName;
		}
	}

	public static void Set(UIAtlas atlas, string sprite)
	{
		if (instance != null && instance.mSprite != null)
		{
			instance.mSprite.atlas = atlas;
			instance.mSprite.spriteName = sprite;
			instance.mSprite.MakePixelPerfect();
		}
	}

	public static void Clear()
	{
		if (instance != null) Set(instance.mAtlas, instance.mSpriteName);
	}
}
