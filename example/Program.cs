// The start: plays the engine's part for the game. It loads the scenes (there are no Unity scenes
// here, so each scene is its root script(s) on a new object, with the buttons wired as the scene
// would), runs frames, takes typed input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    // Scene name -> the root scripts of that scene, and the buttons the scene wires:
    // "object name" -> "method of a root script".
    static readonly Dictionary<string, (string[] roots, (string button, string method)[] wiring)> scenes =
        new Dictionary<string, (string[], (string, string)[])>
    {
        { "logo", (new[] { "GameLogoScene" }, new[] { ("enterBtn", "OnEnterClick") }) },
        { "main", (new[] { "MainScene" }, new (string, string)[0]) },
        { "hero_select", (new[] { "MainSceneSelectHeroPanel" }, new (string, string)[0]) },
        { "team_select", (new[] { "TeamSelectScene" }, new (string, string)[0]) },
        { "shop", (new[] { "ShopScene" }, new (string, string)[0]) },
        { "diablo_shop", (new[] { "ShopScene" }, new (string, string)[0]) },
        { "diablo_god", (new[] { "GodSelectScene" }, new (string, string)[0]) },
        { "diablo", (new[] { "DiabloScene" }, new (string, string)[0]) },
        { "map_select", (new[] { "MapSelect" }, new (string, string)[0]) },
        { "diablo_tutorial", (new[] { "TutorialScene" }, new (string, string)[0]) },
    };

    public static void LoadScene(string name)
    {
        Console.WriteLine("scene: " + name);
        if (!scenes.TryGetValue(name, out var scene))
        {
            Console.WriteLine("no such scene: " + name);
            return;
        }
        var roots = new List<MonoBehaviour>();
        foreach (string typeName in scene.roots)
        {
            Type type = Type.GetType(typeName + ", Game");
            if (type == null)
            {
                Console.WriteLine("not in the build yet: " + typeName);
                continue;
            }
            roots.Add((MonoBehaviour)new GameObject(typeName).AddComponent(type));
        }
        foreach (var (button, method) in scene.wiring)
        {
            MonoBehaviour target = roots.FirstOrDefault(r => r.GetType().GetMethod(method) != null);
            GameObject obj = Find(button);
            if (target != null && obj != null)
            {
                UIButton uiButton = obj.GetComponent<UIButton>() ?? obj.AddComponent<UIButton>();
                uiButton.onClick.Add(new EventDelegate(target, method));
            }
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    static void Look()
    {
        foreach (GameObject obj in Engine.AllObjects.Where(o => o.activeInHierarchy))
        {
            UILabel label = obj.GetComponent<UILabel>();
            Console.WriteLine(label != null && !string.IsNullOrEmpty(label.text) ? obj.name + ": " + label.text : obj.name);
        }
    }

    /// <summary>Starts the game at its first scene, the logo screen.</summary>
    public static void Start()
    {
        Engine.SceneLoader = LoadScene;
        LoadScene("logo");
        Engine.RunFrame();
    }

    /// <summary>Carries out one typed command; the start reads them from standard input.</summary>
    public static void Command(string line)
    {
        string[] parts = line.Trim().Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "click":
            case "rclick":
                GameObject obj = Find(arg);
                if (obj == null)
                {
                    Console.WriteLine("no active object named " + arg);
                    break;
                }
                UICamera.currentTouchID = parts[0] == "rclick" ? -2 : -1;
                obj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                UICamera.currentTouchID = -1;
                Engine.RunFrame();
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                Engine.RunFrame();
                break;
            case "frames":
                Engine.RunFrames(int.Parse(arg));
                break;
            case "look":
                Look();
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: click NAME, rclick NAME, key KEYCODE, frames N, look, quit");
                break;
        }
    }

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }
}
