// The editor's build steps (BuildWork, FileEncodeWork), which the game's editor script ran and the first
// commit does not hold: the start runs one, named by its first argument, on the Unity project folder
// given after it, as the editor does: the folder is the working directory, its Assets folder is
// Application.dataPath, and the database is the bundled one there (Assets/ff, PlatformWork's read path).
using System;
using System.IO;
using UnityEngine;

public static class BuildTools
{
    // The first three write the database.
    static readonly string[] tools = { "VersiontWork", "RestDatabase", "EncryptDatabase", "StartPublish", "FileEncodeWork" };

    // Runs the tool that args name and gives true; gives false when they name none (the game starts).
    public static bool Run(string[] args)
    {
        if (args.Length == 0 || Array.IndexOf(tools, args[0]) < 0)
        {
            return false;
        }
        string project = args.Length > 1 ? Path.GetFullPath(args[1]) : "";
        string db = Path.Combine(project, "Assets", "ff");
        if (!Directory.Exists(project) || args[0] == "StartPublish" && args.Length < 3
            || Array.IndexOf(tools, args[0]) < 3 && !File.Exists(db))
        {
            Console.WriteLine("build tools: VersiontWork|RestDatabase|EncryptDatabase|FileEncodeWork DIR, StartPublish DIR FILE [VERSION];"
                + " DIR is a Unity project (the database is DIR/Assets/ff)");
            return true;
        }
        Engine.dataPath = Path.Combine(project, "Assets");
        Directory.SetCurrentDirectory(project);
        DbManagerEx.LoadDB(db);
        switch (args[0])
        {
            case "VersiontWork":
                BuildWork.VersiontWork();
                DbManagerEx.GetInstance().Close();
                Console.WriteLine("VersiontWork: build " + BuildWork.buildVer + " written into BuildInfoAttribute of " + db);
                break;
            case "RestDatabase":
                BuildWork.RestDatabase();
                Console.WriteLine("RestDatabase: the progress tables of " + db + " are reset");
                break;
            case "EncryptDatabase":
                BuildWork.EncryptDatabase(db);
                Console.WriteLine("EncryptDatabase: the key is set on " + db + " (plain SQLite takes none and no key ships: the file stays unencrypted)");
                break;
            case "StartPublish":
                BuildWork.StartPublish(project, args[2], args.Length > 3 ? args[3] : null);
                Console.WriteLine("StartPublish: ran " + args[2] + " in " + project);
                break;
            case "FileEncodeWork":
                FileEncodeWork.DoWork();
                Console.WriteLine("FileEncodeWork: the .cs files under " + Engine.dataPath + "/Scripts have a UTF-8 BOM");
                break;
        }
        return true;
    }
}
