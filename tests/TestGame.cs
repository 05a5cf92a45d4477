using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity games do: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, as the start does: a clean engine and an empty data folder of
/// its own, then the logo scene; commands are the start's typed commands.
/// </summary>
public static class TestGame
{
    public static void Start()
    {
        Engine.Reset();
        Engine.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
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
