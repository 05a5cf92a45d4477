using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity games do: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, as the start does: a clean engine and an empty data folder of
/// its own (or the given one, for a restart), then the logo scene; commands are the start's typed
/// commands.
/// </summary>
public static class TestGame
{
    public static void Start(string dataFolder = null)
    {
        Engine.Reset();
        Engine.persistentDataPath = dataFolder ?? Directory.CreateTempSubdirectory().FullName;
        // As at a program start, the game looks for its database in this data folder.
        PlatformWork.writePath = Application.persistentDataPath + "/ff";
        PlatformWork.writeTempPath = Application.persistentDataPath + "/ff_temp";
        PlatformWork.isChecked = false;
        DbManagerEx.LoadDB(PlatformWork.writePath);
        Program.Start();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }
}
