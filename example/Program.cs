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
    //   placeholder that the engine made for a null field is taken as it is). "name_*3" stands for name_1..name_3, "%20" for a space.
    // - Type: a component of the game or the stand-ins, added unless the object holds one.
    // - field=value: a field or property of the object's components; the value is text, a number, an enum
    //   name, or an object path (its component of the field's type; "." is the object itself), paths
    //   joined by ',' for a list; for a text table, a part of Dialogues.json.
    // - click=path.Method: the object's UIButton calls Method of a component at path (NGUI's onClick);
    //   open=path: the button activates path; off: the object starts inactive.
    // The roots wake (Awake, OnEnable) once the whole scene is built, as in Unity; a root marked off sleeps until switched on.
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
            "MainScene/aboutusPanel off mainScene=MainScene scrollDelay=3 scrollSpeed=0.2",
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
            // The floor under the UI Root, which a sub scene hides while it is played.
            "UI%20Root/DiabloScene DiabloScene normalWallObjs=UI%20Root/DiabloScene/wall*4 dmObj=Dialogue%20Manager",
            // The Dialogue Manager (switched on by DiabloScene) plays the story events through its NGUI panel.
            "Dialogue%20Manager off PixelCrushers.DialogueSystem.DialogueSystemController PixelCrushers.DialogueSystem.NGUI.NGUIDialogueUI EventDispatcher dialogueManager=. portraitName=Dialogue%20Manager/portraitName",
            // The speaker's label translates the name through the speakers' table (ActorNameLocalize shows it as displayName).
            "Dialogue%20Manager/portraitName PixelCrushers.DialogueSystem.UnityGUI.GUILabel ActorNameLocalize localizedText=actors",
            "UI%20Root/battleLayer0", "UI%20Root/battleLayer1", "UI%20Root/battleLayer2", "UI%20Root/battleLayer21 DirectionalSkillLayer",
            "battleLayer4_Camera" } },
        { "map_select", new[] { "MapSelect MapSelect" } },
        { "diablo_tutorial", new[] { "TutorialScene TutorialScene", "TutorialTip TutorialTip",
            "battleLayer0", "battleLayer1", "battleLayer2", "battleLayer21", "battleLayer4_Camera" } },
    };

    // The objects that live across the dungeon's scenes (GameData.persistentRoot): built when a scene
    // below loads without them (at the start of a run, and after Loading.QuitAll/ResetScene destroyed them).
    static readonly string[] persistent = { "persistentRoot", "persistentRoot/hero Hero", "persistentRoot/hero/bagBtn FriendUI",
        "persistentRoot/hero/switchWeaponBtn click=persistentRoot/hero.OnSwitchBtnClick",
        "persistentRoot/propBar/prop1 UISprite PropUI propIndex=0 sprite=.", "persistentRoot/propBar/prop2 UISprite PropUI propIndex=1 sprite=.",
        "persistentRoot/propBar/prop3 UISprite PropUI propIndex=2 sprite=.", "persistentRoot/propBar/prop4 UISprite PropUI propIndex=3 sprite=.",
        "persistentRoot/skillBar/skill1 UISprite SkillUI skillIndex=0 sprite=.", "persistentRoot/skillBar/skill2 UISprite SkillUI skillIndex=1 sprite=.",
        "persistentRoot/skillBar/skill3 UISprite SkillUI skillIndex=2 sprite=.", "persistentRoot/magicBottle MagicBltUI" };
    static readonly string[] runScenes = { "diablo_shop", "diablo_god", "diablo", "diablo_tutorial" };

    // Resources path -> what the prefab asset holds where the code does not ask for it itself.
    static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>
    {
        { "Battle/key", new[] { "Key" } },
        { "Battle/puppet", new[] { "Puppet" } },
        { "Battle/boss", new[] { "SpawnerBossMonster" } },
        { "Animations/Sprite_Sheet/boss_entry", new[] { "BossEntry" } },
        // The tooltips' close buttons.
        { "UI/root_prefab/common_tooltip", new[] { "CommonTooltip",
            "monsterTip/closeBtn/CommonTooltipButtons", "monsterTip/closeBtn/clickMethodName=OnMonsterTipCloseClick",
            // The prop tip: throw the prop, or close.
            "propPanel/confirmBtn/click=propPanel.OnThrowBtnClick",
            "propPanel/closeBtn/CommonTooltipButtons", "propPanel/closeBtn/clickMethodName=OnPropCloseBtnClick",
            // The cursor (the panel that the tooltip switches on): its sprite follows the mouse.
            "cursorPanel/cursor/UICursor", "cursorPanel/cursor/UISprite", "cursorPanel/cursor/spriteName=cursor_normal",
            "battleItem/closeBtn/CommonTooltipButtons", "battleItem/closeBtn/clickMethodName=OnBattleItemCloseClick",
            "skillPanel/forgetBtn/click=skillPanel.OnForgetBtnClick",
            // The tombstone, the ending poem.
            "tombStoneTip/confirmBtn/click=tombStoneTip.OnConfirmClick", "tombStoneTip/cancelBtn/click=tombStoneTip.OnCancelClick",
            "poemPanel/closeBtn/click=poemPanel.OnCloseClick", "backpackItemDetail/closeBtn/click=backpackItemDetail.OnCloseClick",
            // The settings panel's buttons, sliders, check box and list.
            "settingPanel/closeBtn/click=settingPanel.OnCloseBtnClick", "settingPanel/quitBtn/click=settingPanel.OnQuitBtnClick",
            "settingPanel/restartBtn/click=settingPanel.OnRestartBtnClick", "settingPanel/confirmBtn/click=settingPanel.OnConfirmClick",
            "settingPanel/musicVolume/change=settingPanel.OnMusicVolumeChange", "settingPanel/soundVolume/change=settingPanel.OnSoundVolumeChange",
            "settingPanel/fullScreenCheck/change=settingPanel.OnFullScreenSelect", "settingPanel/popList/change=settingPanel.OnPopListSelect" } },
        // The temple's light: two particle systems that the temple tints.
        // The dust of a blocked cell that the crush skill breaks.
        { "Animations/Particle/x_slicy", new[] { "ParticleSystem", "CrushGridFx" } },
        { "Animations/Particle/light_temple_elements", new[] { "glow/ParticleSystem", "sparks/ParticleSystem" } },
        { "UI/root_prefab/auxiliary_life_temple", new[] { "LifeTempleAuxiliary" } },
        { "UI/root_prefab/auxiliary_mana_temple", new[] { "ManaTempleAuxiliary" } },
        { "UI/root_prefab/auxiliary_lucky_temple", new[] { "LuckyTempleAuxiliary" } },
        { "UI/root_prefab/auxiliary_resist_temple", new[] { "ResistTempleAuxiliary" } },
        { "UI/root_prefab/auxiliary_wealth_temple", new[] { "WealthTempleAuxiliary" } },
        { "UI/root_prefab/auxiliary_totem", new[] { "TotemAuxiliary" } },
        { "UI/root_prefab/auxiliary_atkRobot", new[] { "AtkRobot" } },
        { "Battle/auxiliary_test", new[] { "AuxiliaryTest" } },
        { "UI/root_prefab/auxiliary_ballistaAuxiliary", new[] { "BallistaAuxiliary" } },
        { "UI/root_prefab/auxiliary_curseCleaner", new[] { "CurseCleaner" } },
        { "UI/root_prefab/auxiliary_etchCleaner", new[] { "EtchCleaner" } },
        { "UI/root_prefab/auxiliary_tentAuxiliary", new[] { "TentAuxiliary" } },
        { "UI/root_prefab/auxiliary_tombstoneAuxiliary", new[] { "TombstoneAuxiliary",
            "tombSpriteNames=tombstone_1,tombstone_2", "tombSpriteBreakNames=tombstone_1_broken,tombstone_2_broken" } },
        { "UI/root_prefab/auxiliary_lifedo", new[] { "LifeIdolAuxiliary" } },
        { "UI/root_prefab/auxiliary_magicdo", new[] { "MagicIdolAuxiliary" } },
        { "UI/root_prefab/auxiliary_monsterCleaner", new[] { "MonsterCleaner", "dartNum=8" } },
        { "Animations/Sprite_Sheet/spike_trap_ani_1", new[] { "SpikeTrap" } },
        { "Animations/Sprite_Sheet/acid_trap_ani", new[] { "AcidTrap" } },
        { "Animations/Sprite_Sheet/soul_trap_ani", new[] { "SoulTrap" } },
        { "Animations/Sprite_Sheet/venom_trap_ani", new[] { "VenomTrap" } },
        { "UI/root_prefab/bomb", new[] { "BombTrap" } },
        { "Animations/Sprite_Sheet/floor_broken", new[] { "FloorBroken", "type=eChasm" } },
        { "UI/root_prefab/pillars", new[] { "Pillars", "type=eColumn" } },
        // The sub scenes' entries on a floor, their roots (a scene script over its own layers) and their gates back.
        { "Battle/sub_scene", new[] { "SubSceneEntry" } },
        { "Battle/carnival_scene", new[] { "SubSceneEntry", "type=eCarnival" } },
        { "Battle/sub_scene_common", SubSceneRoot("SubScene") },
        { "Battle/arena_scene", SubSceneRoot("ArenaScene") },
        { "UI/root_prefab/carnival_scene", SubSceneRoot("CarnivalScene") },
        { "UI/sub_scene_gate", new[] { "SubSceneGate" } },
        { "UI/arena_scene_gate", new[] { "SubSceneGate" } },
    };

    static string[] SubSceneRoot(string script)
    {
        return new[] { script, "battleLayer0/UIPanel", "battleLayer1/UIPanel", "battleLayer2/UIPanel", "battleLayer21/DirectionalSkillLayer" };
    }

    // A word is a script of the prefab, "field=value" a field of its scripts; "child/Script" and "child/field=value"
    // the same for a child (a path, made where missing); "child/click=path.Method" wires the child's button.
    static void BuildPrefab(string path, GameObject prefab)
    {
        if (!prefabs.TryGetValue(path, out string[] words))
            return;
        foreach (string word in words)
        {
            int eq = word.IndexOf('='), slash = word.LastIndexOf('/', eq > 0 ? eq : word.Length - 1);
            GameObject obj = prefab;
            foreach (string name in word.Substring(0, Math.Max(slash, 0)).Split('/', StringSplitOptions.RemoveEmptyEntries))
                obj = obj.transform.Find(name)?.gameObject ?? Engine.NewChild(obj, name);
            string rest = word.Substring(slash + 1);
            if (rest.StartsWith("click=") || rest.StartsWith("change="))
            {
                // The button (or slider, toggle, list) of a copy calls the method of its own copy: found from it up.
                bool click = rest.StartsWith("click=");
                int depth = Math.Max(slash, 0) == 0 ? 0 : word.Substring(0, slash).Split('/').Length;
                string target = rest.Substring(rest.IndexOf('=') + 1, rest.LastIndexOf('.') - rest.IndexOf('=') - 1), method = rest.Substring(rest.LastIndexOf('.') + 1);
                // The control the placeholder already holds (GetComponent would add a toggle to it).
                List<EventDelegate> list = click ? Button(obj).onClick : obj.GetComponents<UIToggle>().FirstOrDefault()?.onChange
                    ?? obj.GetComponents<UIProgressBar>().FirstOrDefault()?.onChange ?? obj.GetComponent<UIPopupList>().onChange;
                list.Add(new EventDelegate(() =>
                {
                    Transform root = click ? UIButton.current.transform : ((Component)UIToggle.current
                        ?? (Component)UIProgressBar.current ?? UIPopupList.current).transform;
                    for (int i = 0; i < depth; i++)
                        root = root.parent;
                    (target == "." ? root : root.Find(target)).SendMessage(method);
                }));
            }
            else if (eq > 0)
                Set(obj, rest.Substring(0, rest.IndexOf('=')), rest.Substring(rest.IndexOf('=') + 1), null);
            else
                obj.AddComponent(TypeOf(rest));
        }
    }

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
        foreach (GameObject root in roots.Except(off))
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
        string[] names = path.Replace("%20", " ").Split('/');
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
                child = Engine.NewChild(obj, name).transform;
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
        if (type == typeof(PixelCrushers.DialogueSystem.LocalizedTextTable))
            return PixelCrushers.DialogueSystem.LocalizedTextTable.Load(value);
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The active object of that name, or of that path ("friend_2/Checkbox").</summary>
    public static GameObject Find(string name)
    {
        return name.Contains('/') ? GameObject.Find(name) : Engine.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    // What the screen shows: the labels' text, and the objects that take a click as "[name]" (with its
    // parent where the name is not unique), on/off for a check box, and the sprite they show; a slider's
    // value, a list's choice and items; the GUI's labels and [buttons]; the cursor's sprite.
    // GetComponents: GetComponent would add the component to a placeholder.
    static void Look()
    {
        GameObject[] active = Engine.AllObjects.Where(o => o.activeInHierarchy).ToArray();
        foreach (GameObject obj in active)
        {
            string label = obj.GetComponents<UILabel>().FirstOrDefault()?.text ?? obj.GetComponents<PixelCrushers.DialogueSystem.UnityGUI.GUILabel>().FirstOrDefault()?.text;
            UIToggle toggle = obj.GetComponents<UIToggle>().FirstOrDefault();
            UISprite sprite = obj.GetComponents<UISprite>().FirstOrDefault();
            string name = active.Count(o => o.name == obj.name) > 1 && obj.transform.parent != null ? obj.transform.parent.name + "/" + obj.name : obj.name;
            UISlider slider = obj.GetComponents<UISlider>().FirstOrDefault();
            UIPopupList popup = obj.GetComponents<UIPopupList>().FirstOrDefault();
            if (!string.IsNullOrEmpty(label))
                Console.WriteLine(name + ": " + label.Replace("\n", " | "));
            else if (slider != null)
                Console.WriteLine("[" + name + "] " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            else if (popup != null)
                Console.WriteLine("[" + name + "] " + popup.value + " (" + string.Join(", ", popup.items) + ")");
            else if (obj.GetComponents<MonoBehaviour>().Any(Clickable))
                Console.WriteLine("[" + name + "]" + (toggle != null ? (toggle.value ? " on" : " off") : "") + (sprite != null ? " " + sprite.spriteName : ""));
        }
        // The immediate-mode GUI of the last frame (its buttons take a click on their text), and the cursor.
        foreach (string drawn in Engine.GuiDrawn)
            Console.WriteLine(drawn.Replace("\n", " | "));
        if (UICursor.instance != null && UICursor.instance.gameObject.activeInHierarchy)
            Console.WriteLine("cursor: " + UICursor.instance.GetComponentsInChildren<UISprite>().FirstOrDefault()?.spriteName);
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
        Engine.PrefabBuilder = BuildPrefab;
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
                if (obj == null && parts[0] == "click" && Engine.PressGuiButton(arg))
                {
                    // A button of the last OnGUI: it is pressed in the next one.
                    Engine.RunFrame();
                    break;
                }
                if (obj == null)
                {
                    Console.WriteLine("no active object named " + arg);
                    break;
                }
                UICamera.currentTouchID = parts[0] == "rclick" ? -2 : -1;
                Engine.ReleaseKey(parts[0] == "rclick" ? KeyCode.Mouse1 : KeyCode.Mouse0);
                obj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                UICamera.currentTouchID = -1;
                Engine.RunFrame();
                break;
            case "hover":
                GameObject over = Find(arg);
                if (over == null)
                {
                    Console.WriteLine("no active object named " + arg);
                    break;
                }
                over.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
                Engine.RunFrame();
                break;
            case "key":
                // Several keys are pressed together (a chord such as LeftShift F8).
                foreach (string key in arg.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
                }
                Engine.RunFrame();
                break;
            case "set":
                // A slider is dragged to a value from 0 to 1, a list's item is picked.
                string[] setting = arg.Split(' ', 2);
                GameObject control = Find(setting[0]);
                UISlider slider = control?.GetComponents<UISlider>().FirstOrDefault();
                UIPopupList popup = control?.GetComponents<UIPopupList>().FirstOrDefault();
                string pick = setting.Length > 1 ? setting[1].Trim() : "";
                if (slider != null && float.TryParse(pick, NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
                    slider.value = v;
                else if (popup != null && popup.items.Contains(pick))
                    popup.value = pick;
                else
                {
                    Console.WriteLine(popup != null ? "no item " + pick + " in " + setting[0] : "no active slider or list named " + setting[0]);
                    break;
                }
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
                Console.WriteLine("commands: click NAME, rclick NAME, hover NAME, key KEYCODE [KEYCODE ...], set NAME VALUE, frames N, look, quit");
                break;
        }
    }

    // "testing" plays a test build (DevelopmentInfo.buildType): the keys that release builds skip work
    // (G the hero's status and genius, B the bag, T the weapons, 1-3 skills, Q-R props, F-keys).
    public static void Main(string[] args)
    {
        if (BuildTools.Run(args))
        {
            return;
        }
        if (args.Contains("testing"))
        {
            DevelopmentInfo.buildType = BuildType.eTesting;
        }
        Start();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }
}
