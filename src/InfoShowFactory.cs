/*
 * Each Show makes one label from the prefab under the battle layer, tweens it 60 units up over one
 * second and destroys it after that second. The items list keeps the live labels so that Clean can
 * destroy any still showing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floating damage and heal numbers: each shown text rises over the board for a second and goes.
/// </summary>
public static class InfoShowFactory
{
	private static GameObject prefab;
	private static List<GameObject> items = new List<GameObject>();

	public static void LoadResource()
	{
		prefab = Resources.Load("Prefabs/Battle/info_item", typeof(GameObject)) as GameObject;
	}

	public static void Show(InfoShowObject info)
	{
		// The prefab is loaded on first use when LoadResource has not run yet.
		if (prefab == null)
		{
			LoadResource();
		}
		GameObject item = Object.Instantiate(prefab) as GameObject;
		item.name = "info_" + info.text;
		GameObject layer = GameData.GetCurrentTarget("battleLayer2");
		if (layer != null)
		{
			item.transform.parent = layer.transform;
		}
		item.transform.localPosition = info.position;
		item.transform.localScale = Vector3.one;
		UILabel label = item.GetComponent<UILabel>();
		label.text = info.isHeal ? "+" + info.text : info.text;
		label.color = info.color;
		if (info.isCritical)
		{
			label.fontSize *= 2;
		}
		TweenPosition tween = item.GetComponent<TweenPosition>();
		tween.from = info.position;
		tween.to = info.position + new Vector3(0f, 60f, 0f);
		tween.duration = 1f;
		tween.ResetToBeginning();
		tween.PlayForward();
		// Unity objects that were destroyed compare equal to null, so this drops the timed-out
		// labels and keeps the list from growing.
		items.RemoveAll(i => i == null);
		items.Add(item);
		Object.Destroy(item, 1f);
	}

	public static void Clean()
	{
		foreach (GameObject item in items)
		{
			if (item != null)
			{
				Object.Destroy(item);
			}
		}
		items.Clear();
	}
}
