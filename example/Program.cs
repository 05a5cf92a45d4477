// The start: plays the engine's part for the game. It loads the scenes (there are no Unity scenes
// here, so each scene is built from the table below, as the Unity scene holds it), runs frames,
// takes typed input and prints what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    // Scene name -> the scene's objects, one a line: "path Type... field=value... click=path.Method open=path off"
    // - path: object names from a root down ("MainScene/mainPanel/heroBtn"); a missing object is made (a
    //   placeholder that the engine made for a null field is taken as it is). "name_*3" stands for name_1..name_3.
    // - Type: a component of the game or the stand-ins, added unless the object holds one.
    // - field=value: a field or property of the object's components; the value is text, a number, an enum
    //   name, or an object path (its component of the field's type; "." is the object itself), paths
    //   joined by ',' for a list.
    // - click=path.Method: the object's UIButton calls Method of a component at path (NGUI's onClick);
    //   open=path: the button activates path; off: the object starts inactive.
    // The roots wake (Awake, OnEnable) once the whole scene is built, as in Unity.
    static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]>
    {
        { "logo", new[] {
            "GameLogoScene GameLogoScene",
            "GameLogoScene/enterBtn click=GameLogoScene.OnEnterClick" } },
        { "main", new[] {
            "MainScene MainScene",
            "MainScene/mainPanel/heroBtn MainViewButton clickMethodName=OnSwitchHeroClick mainScene=MainScene",
            "MainScene/mainPanel/teamBtn MainViewButton clickMethodName=OnFriendClick mainScene=MainScene",
            "MainScene/mainPanel/shopBtn MainViewButton clickMethodName=OnShopButtonClick mainScene=MainScene",
            "MainScene/mainPanel/feedbackBtn MainViewButton clickMethodName=OnFeedbackButtonClick mainScene=MainScene",
            "MainScene/mainPanel/mapBtn Loading",
            "MainScene/mainPanel/prepareBtn open=MainScene/preparePanel",
            "MainScene/mainPanel/leaderboardBtn click=MainScene.DismissAllPanel click=MainScene/leaderBoardPanel.Show",
            "MainScene/mainPanel/creditsBtn click=MainScene.DismissAllPanel open=MainScene/aboutusPanel click=MainScene/aboutusPanel.StartScroll",
            "MainScene/leaderBoardPanel off mainScene=MainScene modeSprites=MainScene/leaderBoardPanel/mode*2 boardItems=MainScene/leaderBoardPanel/row*5",
            "MainScene/leaderBoardPanel/globalBtn click=MainScene/leaderBoardPanel.OnGlobalBtnClick",
            "MainScene/leaderBoardPanel/friendBtn click=MainScene/leaderBoardPanel.OnFriendBtnClick",
            "MainScene/leaderBoardPanel/modeLeftBtn click=MainScene/leaderBoardPanel.OnModeLeftBtnClick",
            "MainScene/leaderBoardPanel/modeRightBtn click=MainScene/leaderBoardPanel.OnModeRightBtnClick",
            "MainScene/leaderBoardPanel/backBtn click=MainScene/leaderBoardPanel.OnBackBtnClick",
            "MainScene/aboutusPanel off mainScene=MainScene scrollSpeed=0.2",
            "MainScene/aboutusPanel/backBtn click=MainScene/aboutusPanel.OnBackBtnClick",
            "MainScene/preparePanel MainScenePreparePanel off",
            "MainScene/preparePanel/backBtn click=MainScene/preparePanel.OnBackBtnClick",
            "MainScene/preparePanel/propPanel MainScenePropPanel mainScene=MainScene selectPropList=MainScene/preparePanel/propPanel/slot*3",
            "MainScene/preparePanel/propPanel/slot*3 MainScenePropSelectButton type=MainScenePropSelected propPanel=MainScene/preparePanel/propPanel propSprite=.",
            "MainScene/preparePanel/propPanel/propBase MainScenePropSelectButton type=MainScenePropForSale propPanel=MainScene/preparePanel/propPanel propSprite=.",
            "MainScene/preparePanel/propPanel/slot*3/selectedSpite UILabel text=selected off",
            "MainScene/preparePanel/propPanel/propBase/selectedSpite UILabel text=selected off",
            "MainScene/preparePanel/propPanel/propBase/lockSprite UILabel text=locked",
            "MainScene/preparePanel/propPanel/switchButton click=MainScene/preparePanel/propPanel.OnSwitchClick" } },
        { "hero_select", HeroPanel("HeroSelect").Append(
            "HeroSelect/heroesBtn click=HeroSelect/selectHeroPanel.Init open=HeroSelect/selectHeroPanel").ToArray() },
        { "team_select", new[] {
            "TeamSelectScene TeamSelectScene",
            "TeamSelectScene/team_*2 UISprite",
            "TeamSelectScene/friend_*5/friends_head UISprite spriteName=friend_head",
            "TeamSelectScene/friend_1/Checkbox UIToggle TeamSelectButton userId=1",
            "TeamSelectScene/friend_2/Checkbox UIToggle TeamSelectButton userId=2",
            "TeamSelectScene/friend_3/Checkbox UIToggle TeamSelectButton userId=3",
            "TeamSelectScene/friend_4/Checkbox UIToggle TeamSelectButton userId=4",
            "TeamSelectScene/friend_5/Checkbox UIToggle TeamSelectButton userId=5" } },
        { "shop", new string[0] },
        { "diablo_shop", new[] {
            "ShopScene ShopScene",
            "ShopScene/selectHeroSprite click=ShopScene.OnSelectHero",
            "ShopScene/equipShopSprite click=ShopScene.OnEquipShopClick",
            "ShopScene/propShopSprite click=ShopScene.OnPropShopClick",
            "ShopScene/carryOverShop click=ShopScene.OnCarryOverClick",
            "ShopScene/exitBtn click=ShopScene.OnExitClick" }.Concat(HeroPanel("ShopScene")).ToArray() },
        { "diablo_god", new[] {
            "GodSelectScene GodSelectScene godItem=GodSelectScene/god*9",
            "GodSelectScene/god*9 GodSelectItem sprite=.",
            "GodSelectScene/god1 type=eGodOfRock click=GodSelectScene.OnRockGodClick",
            "GodSelectScene/god2 type=eGodOfContract click=GodSelectScene.OnContractGodClick",
            "GodSelectScene/god3 type=eGodOfRevenge click=GodSelectScene.OnRevengeGodClick",
            "GodSelectScene/god4 type=eGodOfMagic click=GodSelectScene.OnMagicGodClick",
            "GodSelectScene/god5 type=eGodOfGoblin click=GodSelectScene.OnGoblinGodClick",
            "GodSelectScene/god6 type=eGodOfCure click=GodSelectScene.OnCureGodClick",
            "GodSelectScene/god7 type=eGodOfCombat click=GodSelectScene.OnCombatGodClick",
            "GodSelectScene/god8 type=eGodOfDesolation click=GodSelectScene.OnDesolationGodClick",
            "GodSelectScene/god9 type=eGodOfEvil click=GodSelectScene.OnEvilGodClick",
            "GodSelectScene/endlessSprite click=GodSelectScene.OnEndlessClick",
            "GodSelectScene/disappearSprite click=GodSelectScene.OnDisappearClick",
            "GodSelectScene/exitBtn click=GodSelectScene.OnExitClick" } },
        { "diablo", new[] {
            "DiabloScene DiabloScene normalWallObjs=DiabloScene/wall*4",
            "battleLayer0", "battleLayer1", "battleLayer2", "battleLayer21", "battleLayer4_Camera" } },
        { "map_select", new[] { "MapSelect MapSelect" } },
        { "diablo_tutorial", new[] { "TutorialScene TutorialScene" } },
    };

    // The objects that live across the dungeon's scenes (GameData.persistentRoot): built when a scene
    // below loads without them (at the start of a run, and after Loading.QuitAll/ResetScene destroyed them).
    static readonly string[] persistent = { "persistentRoot", "persistentRoot/hero Hero", "persistentRoot/hero/bagBtn FriendUI",
        "persistentRoot/hero/switchWeaponBtn click=persistentRoot/hero.OnSwitchBtnClick",
        "persistentRoot/propBar/prop1 PropUI propIndex=0", "persistentRoot/propBar/prop2 PropUI propIndex=1",
        "persistentRoot/propBar/prop3 PropUI propIndex=2", "persistentRoot/propBar/prop4 PropUI propIndex=3" };
    static readonly string[] runScenes = { "diablo_shop", "diablo_god", "diablo", "diablo_tutorial" };

    // The hero panel (MainSceneSelectHeroPanel) under root, as the town and the hero screen hold it.
    static string[] HeroPanel(string root)
    {
        return new[] {
            root + "/selectHeroPanel MainSceneSelectHeroPanel off heroBase=" + root + "/selectHeroPanel/hero*3",
            root + "/selectHeroPanel/hero*3 MainSceneHeroButton heroPanel=" + root + "/selectHeroPanel",
            root + "/selectHeroPanel/startButton click=" + root + "/selectHeroPanel.OnSelectClick",
            root + "/selectHeroPanel/closeBtn click=" + root + "/selectHeroPanel.OnCloseBtnClick" };
    }

    public static void LoadScene(string name)
    {
        Console.WriteLine("scene: " + name);
        if (!scenes.TryGetValue(name, out string[] lines))
        {
            Console.WriteLine("no such scene: " + name);
            return;
        }
        if (runScenes.Contains(name) && GameData.persistentRoot == null)
        {
            GameData.persistentRoot = Build(persistent)[0];
            UnityEngine.Object.DontDestroyOnLoad(GameData.persistentRoot);
        }
        Build(lines);
    }

    static List<GameObject> Build(string[] lines)
    {
        var roots = new List<GameObject>();
        var off = new List<GameObject>();
        foreach (string line in lines)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            foreach (GameObject obj in Paths(words[0]).Select(p => Make(p, roots)))
            {
                foreach (string word in words.Skip(1))
                {
                    int eq = word.IndexOf('=');
                    string key = eq < 0 ? word : word.Substring(0, eq), value = word.Substring(eq + 1);
                    if (word == "off")
                        off.Add(obj);
                    else if (key == "click")
                    {
                        int dot = value.LastIndexOf('.');
                        string method = value.Substring(dot + 1);
                        Component target = Make(value.Substring(0, dot), roots).GetComponents<MonoBehaviour>()
                            .FirstOrDefault(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
                        Button(obj).onClick.Add(new EventDelegate((MonoBehaviour)target ?? throw new Exception("no " + value + " in the scene"), method));
                    }
                    else if (key == "open")
                    {
                        GameObject target = Make(value, roots);
                        Button(obj).onClick.Add(new EventDelegate(() => target.SetActive(true)));
                    }
                    else if (eq > 0)
                        Set(obj, key, value, roots);
                    else if (obj.GetComponent(TypeOf(word)) == null)
                        obj.AddComponent(TypeOf(word));
                }
            }
        }
        foreach (GameObject obj in off)
            obj.SetActive(false);
        foreach (GameObject root in roots)
            root.SetActive(true);
        return roots;
    }

    static UIButton Button(GameObject obj)
    {
        return obj.GetComponent<UIButton>() ?? obj.AddComponent<UIButton>();
    }

    static Type TypeOf(string name)
    {
        return Type.GetType(name + ", Game") ?? typeof(UIButton).Assembly.GetType(name)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? throw new Exception("no type " + name);
    }

    // "a/b_*3/c" -> "a/b_1/c", "a/b_2/c", "a/b_3/c"
    static IEnumerable<string> Paths(string path)
    {
        Match m = Regex.Match(path, @"^(.*?)\*(\d+)(.*)$");
        if (!m.Success)
            return new[] { path };
        return Enumerable.Range(1, int.Parse(m.Groups[2].Value)).Select(i => m.Groups[1].Value + i + m.Groups[3].Value);
    }

    // The object at path, made (inactive at the root until the scene is built) where missing.
    static GameObject Make(string path, List<GameObject> roots)
    {
        string[] names = path.Split('/');
        GameObject obj = roots.FirstOrDefault(r => r.name == names[0]);
        if (obj == null)
        {
            obj = new GameObject(names[0]);
            obj.SetActive(false);
            roots.Add(obj);
        }
        foreach (string name in names.Skip(1))
        {
            Transform child = obj.transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.parent = obj.transform;
            }
            obj = child.gameObject;
        }
        return obj;
    }

    // Sets a field or property of the object's components as the scene holds it; a placeholder child
    // that the engine made for the field gives way.
    static void Set(GameObject obj, string name, string value, List<GameObject> roots)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (Component c in obj.GetComponents<Component>().Reverse())
        {
            FieldInfo f = c.GetType().GetField(name, flags);
            PropertyInfo p = f == null ? c.GetType().GetProperty(name, flags) : null;
            if (f == null && p?.SetMethod == null)
                continue;
            Type type = f?.FieldType ?? p.PropertyType;
            object old = f != null ? f.GetValue(c) : null;
            object v = Value(type, value, roots, obj);
            if (f != null)
                f.SetValue(c, v);
            else
                p.SetValue(c, v);
            GameObject placeholder = (old as GameObject) ?? (old as Component)?.gameObject;
            if (placeholder != null && placeholder.name == name && placeholder.transform.parent == obj.transform
                && placeholder != ((v as GameObject) ?? (v as Component)?.gameObject))
                UnityEngine.Object.DestroyImmediate(placeholder);
            return;
        }
        throw new Exception("no field " + name + " on " + obj.name);
    }

    static object Value(Type type, string value, List<GameObject> roots, GameObject self)
    {
        Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
        if (element != null && typeof(IList).IsAssignableFrom(type))
        {
            object[] items = value.Split(',').SelectMany(Paths).Select(v => Value(element, v, roots, self)).ToArray();
            IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < items.Length; i++)
            {
                if (type.IsArray)
                    list[i] = items[i];
                else
                    list.Add(items[i]);
            }
            return list;
        }
        if (type == typeof(GameObject))
            return value == "." ? self : Make(value, roots);
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject obj = value == "." ? self : Make(value, roots);
            return obj.GetComponent(type) ?? obj.AddComponent(type);
        }
        if (type.IsEnum)
            return Enum.Parse(type, value);
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The active object of that name, or of that path ("friend_2/Checkbox").</summary>
    public static GameObject Find(string name)
    {
        return name.Contains('/') ? GameObject.Find(name) : Engine.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    // What the screen shows: the labels' text, and the objects that take a click as "[name]" (with its
    // parent where the name is not unique), on/off for a check box, and the sprite they show.
    // GetComponents: GetComponent would add the component to a placeholder.
    static void Look()
    {
        GameObject[] active = Engine.AllObjects.Where(o => o.activeInHierarchy).ToArray();
        foreach (GameObject obj in active)
        {
            UILabel label = obj.GetComponents<UILabel>().FirstOrDefault();
            UIToggle toggle = obj.GetComponents<UIToggle>().FirstOrDefault();
            UISprite sprite = obj.GetComponents<UISprite>().FirstOrDefault();
            string name = active.Count(o => o.name == obj.name) > 1 && obj.transform.parent != null ? obj.transform.parent.name + "/" + obj.name : obj.name;
            if (label != null && !string.IsNullOrEmpty(label.text))
                Console.WriteLine(name + ": " + label.text.Replace("\n", " | "));
            else if (obj.GetComponents<MonoBehaviour>().Any(Clickable))
                Console.WriteLine("[" + name + "]" + (toggle != null ? (toggle.value ? " on" : " off") : "") + (sprite != null ? " " + sprite.spriteName : ""));
        }
    }

    static bool Clickable(MonoBehaviour c)
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            if (t != typeof(ObjectBase) && t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
                return true;
        }
        return false;
    }

    /// <summary>Starts the game at its first scene, the logo screen.</summary>
    public static void Start()
    {
        Engine.SceneLoader = LoadScene;
        LoadScene("logo");
        Engine.RunFrame();
    }

    /// <summary>Carries out one typed command (what follows a '#' is a comment); the start reads them
    /// from standard input.</summary>
    public static void Command(string line)
    {
        string[] parts = line.Split('#')[0].Trim().Split(' ', 2);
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
