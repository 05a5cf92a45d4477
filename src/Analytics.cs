using UnityEngine;

/// <summary>
/// Play counting: Init starts a session, Play counts a run begun on the first floor.
/// </summary>
public static class Analytics
{
	public static int sessionPlays;

	public static void Init()
	{
		sessionPlays = 0;
		Debug.Log("Analytics init, total plays => " + PlayerPrefs.GetInt("AnalyticsPlays", 0));
	}

	public static void Play()
	{
		sessionPlays++;
		PlayerPrefs.SetInt("AnalyticsPlays", PlayerPrefs.GetInt("AnalyticsPlays", 0) + 1);
	}
}
