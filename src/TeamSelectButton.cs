using UnityEngine;

/// <summary>
/// A friend's check box on the team screen: checking it puts userId into a free team slot of
/// selectedFriendsId (-1 is free), unchecking takes it out; TeamSelectScene keeps the result.
/// </summary>
public class TeamSelectButton : MonoBehaviour
{
	public static int[] selectedFriendsId = new int[2] { -1, -1 };

	public int userId;

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		EventDelegate.Add(toggle.onChange, delegate { OnToggle(toggle); });
	}

	private void OnToggle(UIToggle toggle)
	{
		int index = System.Array.IndexOf(selectedFriendsId, userId);
		if (toggle.value && index < 0)
		{
			int free = System.Array.IndexOf(selectedFriendsId, -1);
			if (free < 0)
			{
				toggle.value = false;
				return;
			}
			selectedFriendsId[free] = userId;
		}
		else if (!toggle.value && index >= 0)
		{
			selectedFriendsId[index] = -1;
		}
		TeamSelectScene.selectedFriendsId = new int[2] { selectedFriendsId[0], selectedFriendsId[1] };
	}
}
