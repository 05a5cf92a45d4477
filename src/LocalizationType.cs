/// <summary>
/// The languages whose text the pool holds, the key of GameData.L10nMap.
/// </summary>
public enum LocalizationType
{
	eUnknow,
	eChinese,
	eEnglish
}
