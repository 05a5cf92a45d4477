// Stands in for NGUI (the NGUI interface library): NGUITools' helpers and RealTime.
using UnityEngine;

public static class NGUITools
{
	// A destroyed GameObject leaves its parent at once, so it no longer counts as a child this frame.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	// Fits the box collider to the widget's rectangle.
	public static void UpdateWidgetCollider(BoxCollider box, UIWidget w, bool considerInactive)
	{
		if (box == null || w == null) return;
		Vector2 po = w.pivotOffset;
		box.center = new Vector3((0.5f - po.x) * w.width, (0.5f - po.y) * w.height, 0f);
		box.size = new Vector3(w.width, w.height, 0f);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			// GetComponents: it finds and never adds (GetComponent adds to a placeholder).
			T[] comps = t.GetComponents<T>();
			if (comps.Length > 0) return comps[0];
		}
		return null;
	}
}

/// <summary>
/// Time that runs whatever Time.timeScale is.
/// </summary>
public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
