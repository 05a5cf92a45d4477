/*
 * Restores the team selection when the scene starts. It starts the background music and copies the
 * two remembered friend ids to TeamSelectButton. For each of the five friend checkboxes whose
 * button userId matches a selected id, it ticks the checkbox and shows that friend's head sprite
 * on the matching team card.
 */
using UnityEngine;

public class TeamSelectScene : ObjectBase
{
    /// <summary>
    /// -1 marks an empty slot. Being static, the ids survive scene reloads.
    /// </summary>
    public static int[] selectedFriendsId = new int[2] { -1, -1 };

	// Use this for initialization
	void Start () {
        AudioManager.GetInstance().PlayMainBg();

        GameObject[] selectedFriendsContainer = new GameObject[2]
        {
            GameObject.Find("team_1"),
            GameObject.Find("team_2"),
        };

        // Hands over a new array, so changes made through TeamSelectButton do not write into this
        // one.
        TeamSelectButton.selectedFriendsId = new int[2] { selectedFriendsId[0], selectedFriendsId[1] };

        for (int i = 0; i < 5; i++)
        {
            // Expects scene objects named friend_1 to friend_5, each with a Checkbox child.
            GameObject checkBox = GameObject.Find("friend_" + (i + 1)).transform.Find("Checkbox").gameObject;
            UIToggle uiToggle = checkBox.GetComponent<UIToggle>();
            TeamSelectButton teamSelectButton = checkBox.GetComponent<TeamSelectButton>();

            for (int j = 0; j < selectedFriendsId.Length; j++)
            {
                // The -1 test keeps an empty slot from matching. The break lets a friend fill at
                // most one card.
                if (selectedFriendsId[j] != -1 && teamSelectButton.userId == selectedFriendsId[j])
                {
                    uiToggle.value = true;

                    GameObject teamCard = selectedFriendsContainer[j];
                    UISprite teamCardSprite = teamCard.GetComponent<UISprite>();

                    UISprite friendsHeadSprite = uiToggle.transform.parent.Find("friends_head").gameObject.GetComponent<UISprite>();

                    // The card shows the same atlas sprite as the friend's head, chosen by copying
                    // its name.
                    teamCardSprite.spriteName = friendsHeadSprite.spriteName;

                    break;
                }
            }
        }
	}
	
    // Update is called once per frame
    void Update()
    {
    }

}
