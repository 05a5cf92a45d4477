/// <summary>
/// The last combat and lucky-event lines, for the developer overlay.
/// </summary>
public static class DebugInfo
{
	public static string heroLoseInfo = string.Empty;
	public static string monsterLoseInfo = string.Empty;
	public static string luckyInfo = string.Empty;

	public static void SetLoseInfo(string info, bool isHero = false)
	{
		if (isHero)
		{
			heroLoseInfo = info;
		}
		else
		{
			monsterLoseInfo = info;
		}
	}

	public static void SetLuckyInfo(string info)
	{
		luckyInfo = info;
	}
}
