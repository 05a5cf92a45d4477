using UnityEngine;

/// <summary>
/// One row widget of the leaderboard panel.
/// </summary>
public class LeaderBoardItem : MonoBehaviour
{
	public UILabel rankingLabel;
	public UILabel heroNameLabel;
	public UILabel floorLabel;
	public UILabel scoreLabel;
}
