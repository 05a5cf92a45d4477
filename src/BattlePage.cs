using UnityEngine;

/// <summary>
/// The battle screen's root for panels opened over the board (e.g. the flip game); each new panel
/// takes a depth above all panels under root.
/// </summary>
public class BattlePage : MonoBehaviour
{
	private static BattlePage mInstance;

	public GameObject root;

	public static BattlePage battlePage
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<BattlePage>();
				if (mInstance == null)
				{
					mInstance = new GameObject("battle_page").AddComponent<BattlePage>();
				}
			}
			return mInstance;
		}
	}

	public static int GetNewPanelDepth()
	{
		int depth = 0;
		foreach (UIPanel panel in battlePage.root.GetComponentsInChildren<UIPanel>(true))
		{
			depth = Mathf.Max(depth, panel.depth);
		}
		return depth + 1;
	}
}
