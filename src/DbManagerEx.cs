/// <summary>
/// The game's current database: the one LoadDB opened last, or the live copy PlatformWork.writePath.
/// </summary>
public class DbManagerEx : DbManager
{
    protected static DbManagerEx current;

    public DbManagerEx(string dbPath) : base(dbPath)
    {
    }

    /// <summary>
    /// Closes the current database and makes the one at path current (it opens on first use).
    /// </summary>
    public static void LoadDB(string dbPath)
    {
        if (current != null)
        {
            current.Close();
        }
        current = new DbManagerEx(dbPath);
    }

    public static DbManagerEx GetInstance()
    {
        if (current == null)
        {
            LoadDB(PlatformWork.writePath);
        }
        return current;
    }

    /// <summary>
    /// For the loaders' isClose argument: closes the current database after a read when true.
    /// </summary>
    public static void CloseIf(bool isClose)
    {
        if (isClose && current != null)
        {
            current.Close();
        }
    }
}
