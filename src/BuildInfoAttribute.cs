/// <summary>
/// The version and time of the last build (one row, id 1).
/// </summary>
public class BuildInfoAttribute : DbObjectBase<BuildInfoAttribute>
{
    public int id = 1;
    public string buildVer;
    public string buildTime;
    public long buildTimeSec;

    public void UpdateBuildInfo()
    {
        Replace(this, "id", "buildVer", "buildTime", "buildTimeSec");
    }
}
