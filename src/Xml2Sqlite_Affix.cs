/// <summary>
/// Editor tools: the prefix and suffix XML files (Row elements, one child element per column)
/// into the affix tables.
/// </summary>
public class Xml2Sqlite_Affix
{
    public static void PrefixTempleteWork()
    {
        Xml2Sqlite.Rows2Table("EquipPrefixAttribute", "EquipPrefixAttribute");
    }

    public static void SuffixTempleteWork()
    {
        Xml2Sqlite.Rows2Table("EquipSuffixAttribute", "EquipSuffixAttribute");
    }
}
