/// <summary>
/// Editor tool: the treasure class XML file (Row elements, one child element per column) into
/// the Tc table.
/// </summary>
public class Xml2Sqlite_Tc
{
    public static void TcTempleteWork()
    {
        Xml2Sqlite.Rows2Table("Tc", "Tc");
    }
}
