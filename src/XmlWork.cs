using System.IO;
using System.Xml.Serialization;

/// <summary>
/// XML through System.Xml.Serialization: files (paths under the program's data folders, as the
/// callers build them) and strings (the PlayerPrefs stashes).
/// </summary>
public class XmlWork
{
    public static bool CheckExist(string path)
    {
        return File.Exists(path);
    }

    public static void CreateFile(string path)
    {
        string dir = Path.GetDirectoryName(path);
        if (dir.Length > 0)
        {
            Directory.CreateDirectory(dir);
        }
        File.Create(path).Close();
    }

    public static void Save<T>(string path, T obj)
    {
        // Straight to the file, so the declaration names the encoding written (UTF-8).
        using (FileStream stream = File.Create(path))
        {
            new XmlSerializer(typeof(T)).Serialize(stream, obj);
        }
    }

    /// <summary>
    /// Null when the file is missing or holds no valid T.
    /// </summary>
    public static T Load<T>(string path) where T : class
    {
        return CheckExist(path) ? Convert2Obj<T>(File.ReadAllText(path)) : null;
    }

    public static string Convert2String<T>(T obj)
    {
        using (StringWriter writer = new StringWriter())
        {
            new XmlSerializer(typeof(T)).Serialize(writer, obj);
            return writer.ToString();
        }
    }

    /// <summary>
    /// Null on empty or invalid text, so an unset PlayerPrefs key gives no object.
    /// </summary>
    public static T Convert2Obj<T>(string text) where T : class
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        try
        {
            using (StringReader reader = new StringReader(text))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
        catch (System.InvalidOperationException)
        {
            return null;
        }
    }
}
