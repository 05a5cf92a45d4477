using UnityEngine;

/// <summary>
/// The mouse cursor: setting Type shows that shape's sprite on NGUI's cursor.
/// </summary>
public class CustomCursor : Singleton2Mono<CustomCursor>
{
	public UIAtlas atlas;
	private CustomCursorType mType = CustomCursorType.eNormal;

	public static CustomCursor Instance
	{
		get { return GetInstance(); }
	}

	public CustomCursorType Type
	{
		get { return mType; }
		set
		{
			mType = value;
			// eMagicAttack -> "cursor_magicattack"
			UICursor.Set(atlas, "cursor_" + value.ToString().Substring(1).ToLower());
		}
	}
}
