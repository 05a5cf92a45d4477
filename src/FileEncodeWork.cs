/*
 * Recursively finds every .cs file under Assets/Scripts and rewrites each one whose first three
 * bytes are not the UTF-8 byte order mark. Each such file is saved as UTF-8 with that mark.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class FileEncodeWork
{
    public FileEncodeWork()
    {
    }

    public static void DoWork()
    {
        string directoryPath = UnityEngine.Application.dataPath + "/Scripts";

        DirectoryInfo directory = new DirectoryInfo(directoryPath);
        List<string> filsPath = GetFiles(directory, "*.cs");

        for (int i = 0; i < filsPath.Count; i++)
        {
            if (!CheckFileEncodeIsUtf8WithBom(filsPath[i]))
            {
                ChangeFileEncodeToUtf8WithBom(filsPath[i]);
            }
        }
    }

    public static List<string> GetFiles(DirectoryInfo directory, string pattern)
    {
        List<string> filesPaths = new List<string>();
        GetFiles(directory, pattern, filesPaths);

        return filesPaths;
    }

    /// <summary>
    /// Goes depth-first, adding a folder's files before its subfolders. Nothing is added when the
    /// directory does not exist or the pattern is blank.
    /// </summary>
    protected static void GetFiles(DirectoryInfo directory, string pattern, List<string> resultList)
    {
        if (directory.Exists && pattern.Trim() != string.Empty)
        {
            FileInfo[] files = directory.GetFiles(pattern);
            foreach (FileInfo info in files)
            {
                resultList.Add(info.FullName);
            }
            DirectoryInfo[] dirInfos = directory.GetDirectories();
            foreach (DirectoryInfo childDir in dirInfos)
            {
                GetFiles(childDir, pattern, resultList);
            }
        }
    }

    /// <summary>
    /// Reads the first three raw bytes from the underlying stream. A file shorter than three bytes
    /// leaves zeros in the buffer and so counts as lacking the mark.
    /// </summary>
    public static bool CheckFileEncodeIsUtf8WithBom(string path)
    {
        StreamReader reader = new StreamReader(path);
        byte[] head = new byte[3];
        reader.BaseStream.Read(head, 0, head.Length);
        reader.Close();

        if (head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
        {
            return true;
        }
        Debug.Log(path + "'s encode is not utf8-bom");
        return false;
    }

    public static void ChangeFileEncodeToUtf8WithBom(string path)
    {
        // Honors any byte order mark found. Without one, the text is decoded as UTF-8.
        StreamReader reader = new StreamReader(path, true);
        string content = reader.ReadToEnd();
        reader.Close();

        // Passing true makes the writer emit the EF BB BF preamble at the start of the file.
        UTF8Encoding utf8Encoding = new UTF8Encoding(true);
        // append is false, so the file is overwritten rather than extended.
        StreamWriter writer = new StreamWriter(path, false, utf8Encoding);
        writer.Write(content);
        writer.Close();
        Debug.Log("ChangeFileEncodeToUtf8WithBom complete => " + path);
    }
}
