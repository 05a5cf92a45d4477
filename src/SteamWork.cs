using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The platform service: achievements, stats, leaderboards and score upload. Leaderboard replies
/// come back through requestEnd.
/// </summary>
public class SteamWork : Singleton2Mono<SteamWork>
{
	public delegate void RequestEnd(LeaderboardType type, List<LeaderboardInfo> list, LeaderboardInfo my);

	public static event RequestEnd requestEnd;

	private CommunityExpress.CommunityExpress service
	{
		get
		{
			CommunityExpress.CommunityExpress ce = CommunityExpress.CommunityExpress.Instance;
			if (!ce.IsInitialized)
			{
				ce.Initialize();
			}
			return ce;
		}
	}

	void Awake()
	{
		SetIntance(this);
		DontDestroyOnLoad(gameObject);
	}

	public void UnlockAchievement(AchType type)
	{
		string name = type.ToString().Substring(1);
		if (service.UserAchievements.UnlockAchievement(name))
		{
			Debug.Log("Achievement unlocked => " + name);
		}
	}

	public void ResetAllStats()
	{
		service.UserStats.ResetAllStats(true);
	}

	/// <summary>
	/// Uploads a score with the floor reached and the hero as its details; the board keeps each
	/// user's best.
	/// </summary>
	public void UploadScores(string boardName, int score, int level, HeroType hero)
	{
		service.Leaderboards.FindOrCreateLeaderboard(boardName).UploadLeaderboardScore(score, new int[] { level, (int)hero });
	}

	/// <summary>
	/// Reads the first count rows of the board and the player's own row, then fires requestEnd.
	/// </summary>
	public void GetLeaderboardData(string boardName, LeaderboardType type, int count)
	{
		CommunityExpress.Leaderboard board = service.Leaderboards.FindOrCreateLeaderboard(boardName);
		CommunityExpress.LeaderboardScope scope = type == LeaderboardType.eGlobal ? CommunityExpress.LeaderboardScope.Global : CommunityExpress.LeaderboardScope.Friends;
		List<LeaderboardInfo> list = new List<LeaderboardInfo>();
		foreach (CommunityExpress.LeaderboardEntry entry in board.RequestLeaderboardEntries(scope, 1, count))
		{
			list.Add(ToInfo(entry));
		}
		CommunityExpress.LeaderboardEntry own = board.GetOwnEntry();
		if (requestEnd != null)
		{
			requestEnd(type, list, own != null ? ToInfo(own) : null);
		}
	}

	private static LeaderboardInfo ToInfo(CommunityExpress.LeaderboardEntry entry)
	{
		LeaderboardInfo info = new LeaderboardInfo();
		info.nickName = entry.UserName;
		info.rankIndex = entry.GlobalRank;
		info.scores = entry.Score;
		info.reachedLevel = entry.ScoreDetails.Length > 0 ? entry.ScoreDetails[0] : 0;
		return info;
	}
}
