// Stands in for NGUI (the NGUI interface library): the widgets that show sprites and text, the panel and the atlas.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A rectangle NGUI draws: colour, depth, size and pivot. It keeps its state so it can be read back.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	UIPanel mPanel;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

	// Where the pivot lies in the rectangle: (0,0) bottom left, (1,1) top right.
	public Vector2 pivotOffset
	{
		get { int p = (int)mPivot; return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f); }
	}

	// The panel that draws the widget: the nearest one above it, else one made on the root, as NGUI does.
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
				if (mPanel == null) mPanel = transform.root.gameObject.AddComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	// Snaps the widget to whole pixels at unit scale.
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
		Vector3 ls = transform.localScale;
		transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}

	public void UpdateAnchors()
	{
		// Anchors come from a scene; without one no widget is anchored, so there is nothing to follow.
	}
}

/// <summary>
/// A widget showing one sprite of an atlas by name.
/// </summary>
public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas { get; set; }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	public UISpriteData GetAtlasSprite()
	{
		return atlas != null ? atlas.GetSprite(spriteName) : null;
	}

	// Takes the size of the sprite in the atlas.
	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp != null)
		{
			width = sp.width;
			height = sp.height;
		}
		base.MakePixelPerfect();
	}
}

/// <summary>
/// A widget showing text. With ResizeFreely it takes the size of its text, with ResizeHeight it
/// wraps at its width; a glyph counts half the font size wide, a CJK glyph the full size.
/// </summary>
public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	public int fontSize = 16;

	public string text { get { return mText; } set { mText = value ?? ""; ProcessText(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; ProcessText(); } }

	public void Update()
	{
		ProcessText();
	}

	public override void MakePixelPerfect()
	{
		ProcessText();
		base.MakePixelPerfect();
	}

	void ProcessText()
	{
		string[] lines = mText.Split('\n');
		if (mOverflow == Overflow.ResizeFreely)
		{
			int w = 0;
			foreach (string line in lines) w = Mathf.Max(w, LineWidth(line));
			width = w;
			height = lines.Length * fontSize;
		}
		else if (mOverflow == Overflow.ResizeHeight)
		{
			int rows = 0;
			foreach (string line in lines) rows += Mathf.Max(1, Mathf.CeilToInt((float)LineWidth(line) / mWidth));
			height = rows * fontSize;
		}
	}

	int LineWidth(string line)
	{
		int w = 0;
		foreach (char c in line) w += c >= 0x2E80 ? fontSize : fontSize / 2;
		return w;
	}
}

/// <summary>
/// Draws the widgets below it; depth orders panels.
/// </summary>
public class UIPanel : MonoBehaviour
{
	public int depth;

	// Rebuilds what the panel draws: its labels measure their text again.
	public void RebuildAllDrawCalls()
	{
		foreach (UILabel label in GetComponentsInChildren<UILabel>()) label.Update();
	}
}

/// <summary>
/// A sprite sheet: the named sprites with their sizes.
/// </summary>
public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList { get; set; } = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData sd in spriteList)
		{
			if (sd.name == name) return sd;
		}
		return null;
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width;
	public int height;
}

/// <summary>
/// Plays the atlas sprites whose names start with namePrefix, in name order, on the UISprite of
/// its object at framesPerSecond, once or looping.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] int mFPS = 30;
	[SerializeField] string mPrefix = "";
	[SerializeField] bool mLoop = true;
	UISprite mSprite;
	float mDelta;
	int mIndex;
	bool mActive = true;
	List<string> mSpriteNames = new List<string>();

	public bool loop { get { return mLoop; } set { mLoop = value; } }
	public bool isPlaying { get { return mActive; } }

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	protected virtual void Start()
	{
		RebuildSpriteList();
	}

	protected virtual void Update()
	{
		if (mActive && mSpriteNames.Count > 1 && mFPS > 0)
		{
			mDelta += RealTime.deltaTime;
			float rate = 1f / mFPS;
			if (rate < mDelta)
			{
				mDelta -= rate;
				if (++mIndex >= mSpriteNames.Count)
				{
					mIndex = 0;
					mActive = mLoop;
				}
				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					mSprite.MakePixelPerfect();
				}
			}
		}
	}

	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			foreach (UISpriteData sd in mSprite.atlas.spriteList)
			{
				if (string.IsNullOrEmpty(mPrefix) || sd.name.StartsWith(mPrefix)) mSpriteNames.Add(sd.name);
			}
			mSpriteNames.Sort();
		}
	}

	public void Play()
	{
		mActive = true;
	}
}
