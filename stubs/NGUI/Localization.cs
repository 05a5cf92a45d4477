// Stands in for NGUI (the NGUI interface library): its Localization, read from Localization.txt.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// NGUI's text lookup. Localization.txt in Application.dataPath is a CSV table: a header line
/// `KEY,English,Chinese`, then a key a line. Get gives the text in the current language (the first
/// language where that is empty), or the key itself when the key is missing.
/// </summary>
public static class Localization
{
	static Dictionary<string, string[]> mDictionary;
	static string[] mLanguages;
	static string mLanguage;
	static int mLanguageIndex = -1;

	public static string language
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage)) mLanguage = PlayerPrefs.GetString("Language", "English");
			return mLanguage;
		}
		set
		{
			if (mLanguage == value) return;
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			mDictionary = null;
		}
	}

	public static string Get(string key)
	{
		Load();
		string[] vals;
		if (mLanguageIndex >= 0 && mDictionary.TryGetValue(key, out vals))
		{
			string s = mLanguageIndex < vals.Length ? vals[mLanguageIndex] : null;
			return string.IsNullOrEmpty(s) ? vals[0] : s;
		}
		return key;
	}

	// Reads the file on first use, and again after the language changes.
	static void Load()
	{
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		string path = Path.Combine(Application.dataPath, "Localization.txt");
		if (File.Exists(path))
		{
			List<string[]> rows = ReadCSV(File.ReadAllText(path));
			for (int i = 0; i < rows.Count; i++)
			{
				string[] row = rows[i];
				if (row.Length < 2) continue;
				string[] vals = new string[row.Length - 1];
				System.Array.Copy(row, 1, vals, 0, vals.Length);
				if (mLanguages.Length == 0) mLanguages = vals;
				else mDictionary[row[0]] = vals;
			}
		}
		mLanguageIndex = System.Array.IndexOf(mLanguages, language);
	}

	// Fields are comma-separated; "double quotes" hold commas, line breaks and doubled quotes; a
	// written \n reads as a line break.
	static List<string[]> ReadCSV(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i <= text.Length; i++)
		{
			char c = i < text.Length ? text[i] : '\n';
			if (quoted)
			{
				if (c != '"') sb.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') sb.Append(text[++i]);
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',' || c == '\n')
			{
				fields.Add(sb.ToString().Replace("\\n", "\n"));
				sb.Length = 0;
				if (c == '\n')
				{
					rows.Add(fields.ToArray());
					fields.Clear();
				}
			}
			else if (c != '\r') sb.Append(c);
		}
		return rows;
	}
}
