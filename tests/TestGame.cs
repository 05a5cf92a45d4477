using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using Xunit.Sdk;

// The game keeps its state in statics, as Unity games do: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, as the start does: a clean engine and an empty data folder of
/// its own (or the given one, for a restart), then the logo scene; commands are the start's typed
/// commands.
/// </summary>
public static class TestGame
{
    // The statics of the game and the stand-ins as a fresh program has them, taken before the first test.
    static List<(FieldInfo field, object value)> initial;

    // Puts every static back as it was at the program's start, as a new process would have it.
    public static void RestoreStatics()
    {
        if (initial == null)
        {
            initial = new List<(FieldInfo, object)>();
            foreach (Type type in typeof(GameData).Assembly.GetTypes().Concat(typeof(UILabel).Assembly.GetTypes()))
            {
                if (type.ContainsGenericParameters || type.IsDefined(typeof(CompilerGeneratedAttribute)))
                    continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral)
                        initial.Add((f, Copy(f.GetValue(null))));
            }
        }
        foreach (var (field, value) in initial)
        {
            if (!field.IsInitOnly)
                field.SetValue(null, Copy(value));
            else if (field.GetValue(null) is Array fixedSize && value is Array elements)
                Array.Copy(elements, fixedSize, elements.Length);
            else if (field.GetValue(null) is IList list && value is IList items)
            {
                list.Clear();
                foreach (object item in items)
                    list.Add(item);
            }
            else if (field.GetValue(null) is IDictionary map && value is IDictionary entries)
            {
                map.Clear();
                foreach (DictionaryEntry entry in entries)
                    map.Add(entry.Key, entry.Value);
            }
        }
    }

    // Collections and the game's own objects are copied one level deep, so what a test changes in them
    // does not reach the next test.
    static object Copy(object value)
    {
        if (value is Array array)
            return array.Clone();
        if (value is ICollection && value.GetType().IsGenericType || value is Hashtable || value is ArrayList)
            return Activator.CreateInstance(value.GetType(), value);
        if (value != null && value.GetType().Assembly == typeof(GameData).Assembly && !(value is UnityEngine.Object) && !(value is Delegate))
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
        return value;
    }

    // Unless firstLaunch, the player has seen the tutorial that the first launch plays.
    public static void Start(string dataFolder = null, bool firstLaunch = false)
    {
        Engine.Reset();
        Engine.persistentDataPath = dataFolder ?? Directory.CreateTempSubdirectory().FullName;
        if (!firstLaunch)
            PlayerPrefs.SetString("tutorial_force_showed", "true");
        // As at a program start, the game looks for its database in this data folder.
        PlatformWork.writePath = Application.persistentDataPath + "/ff";
        PlatformWork.writeTempPath = Application.persistentDataPath + "/ff_temp";
        PlatformWork.isChecked = false;
        DbManagerEx.LoadDB(PlatformWork.writePath);
        // A fresh program has no panel queued (the tooltip's queue is static).
        CommonTooltipPanelBase.list.Clear();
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

/// <summary>
/// Each test of a class so marked begins as a new program would: every static as at the start.
/// </summary>
public class FreshStaticsAttribute : BeforeAfterTestAttribute
{
    public override void Before(MethodInfo methodUnderTest)
    {
        // The last test's objects go first: the engine's own lists are among the statics.
        Engine.Reset();
        TestGame.RestoreStatics();
        // The same throws each run, so that a test passes or fails the same way every time.
        UnityEngine.Random.InitState(1);
    }
}
