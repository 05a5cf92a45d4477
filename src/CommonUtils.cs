using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared helpers: chance rolls, clamps by reference, list checks and version compare.
/// </summary>
public static class CommonUtils
{
	// Battles whose curse event carries the identifying buff, which makes traps harmless.
	public static HashSet<int> identifyBufBattles = new HashSet<int>();

	/// <summary>
	/// True with the given chance: 0 never, 1 always.
	/// </summary>
	public static bool RollChance(float rate)
	{
		return Random.value < rate || rate >= 1f;
	}

	/// <summary>
	/// True for a list that holds something.
	/// </summary>
	public static bool HasAny(ICollection list)
	{
		return list != null && list.Count > 0;
	}

	/// <summary>
	/// Raises val to min.
	/// </summary>
	public static void ClampMin(ref float val, float min)
	{
		if (val < min)
		{
			val = min;
		}
	}

	public static void CheckMinRate(ref float val) { ClampMin(ref val, 0f); }

	public static void ClampMin(ref int val, int min = 0)
	{
		if (val < min)
		{
			val = min;
		}
	}

	/// <summary>
	/// Lowers val to max.
	/// </summary>
	public static void ClampMax(ref float val, float max)
	{
		if (val > max)
		{
			val = max;
		}
	}

	public static void ClampMax(ref int val, int max)
	{
		if (val > max)
		{
			val = max;
		}
	}

	/// <summary>
	/// start inclusive, end exclusive.
	/// </summary>
	public static bool IsInRange(float val, float start, float end)
	{
		return val >= start && val < end;
	}

	/// <summary>
	/// Compares dotted versions part by part ("0.9" &lt; "0.10"): -1, 0 or 1.
	/// </summary>
	public static int VersionCompare(string a, string b)
	{
		string[] pa = a.Split('.');
		string[] pb = b.Split('.');
		for (int i = 0; i < Mathf.Max(pa.Length, pb.Length); i++)
		{
			int x = 0;
			int y = 0;
			if (i < pa.Length)
			{
				int.TryParse(pa[i], out x);
			}
			if (i < pb.Length)
			{
				int.TryParse(pb[i], out y);
			}
			if (x != y)
			{
				return x < y ? -1 : 1;
			}
		}
		return 0;
	}

	public static bool IsIdentifyBufInCurseEvent(int battleId)
	{
		return identifyBufBattles.Contains(battleId);
	}
}
