/// <summary>
/// Who a build is for; DevelopmentInfo.buildType picks it, and release builds drop the watermark
/// and the developer keys.
/// </summary>
public enum BuildType
{
	eRelease,
	eTesting,
	ePlayer,
	eIndiecade,
	eIGF,
	eSonkwo,
	eGameConnection
}
