// Stands in for the Unity engine: the host side (not a Unity API) that runs frames, scenes and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one RunFrame advances.</summary>
        public static float frameTime = 1f / 30f;

        /// <summary>Builds a scene: called by Application.LoadLevel/LoadLevelAsync with the scene name.</summary>
        public static Action<string> SceneLoader;

        /// <summary>Gives a Resources placeholder prefab (path, object) the components its asset holds.</summary>
        public static Action<string, GameObject> PrefabBuilder;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");

        static string persistent;

        public static string persistentDataPath
        {
            get
            {
                persistent = persistent ?? Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA") ?? Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            set { persistent = value; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static bool inFrame;

        /// <summary>The live scene objects (Resources placeholders are not among them).</summary>
        public static IEnumerable<GameObject> AllObjects { get { return objects.Where(o => !o.m_Destroyed).ToArray(); } }

        /// <summary>The key is down (GetKeyDown and GetKey) during the next frame only.</summary>
        public static void PressKey(KeyCode key) { Input.pending.Add(key); }

        /// <summary>The button comes up now (Input.GetKeyUp until the next frame): a click's mouse button.</summary>
        public static void ReleaseKey(KeyCode key) { Input.Release(key); }

        /// <summary>What the last frame's OnGUI drew: "[text]" for a button, else a label's text.</summary>
        public static string[] GuiDrawn { get { return GUI.drawn; } }

        /// <summary>Presses the button of that text that the last OnGUI drew: it returns true in the next OnGUI.
        /// False when no such button was drawn.</summary>
        public static bool PressGuiButton(string text)
        {
            if (Array.IndexOf(GUI.drawn, "[" + text + "]") < 0)
                return false;
            GUI.pressed = text;
            return true;
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
                RunFrame();
        }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, OnGUI (what it drew kept), end of frame, deferred Destroy, level load.</summary>
        public static void RunFrame()
        {
            inFrame = true;
            Time.frameCount++;
            Time.time += frameTime * Time.timeScale;
            Input.NextFrame();
            var all = Behaviours();
            foreach (var b in all)
                if (!b.m_Started && Runs(b))
                {
                    b.m_Started = true;
                    Call(b, "Start");
                }
            Each(all, "FixedUpdate");
            Each(all, "Update");
            StepCoroutines(false);
            Each(all, "LateUpdate");
            Each(all, "OnGUI");
            GUI.EndFrame();
            StepCoroutines(true);
            var due = destroys.FindAll(d => d.Value <= Time.time);
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (var d in due)
                DestroyNow(d.Key);
            inFrame = false;
            var pending = loads.ToArray();
            loads.Clear();
            foreach (var l in pending)
                Load(l.Key, l.Value);
            objects.RemoveAll(o => o.m_Destroyed);
        }

        /// <summary>Destroys everything and resets time and input (for tests).</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToArray())
                if (o.transform.m_Parent == null)
                    DestroyNow(o);
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            loads.Clear();
            Resources.cache.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Input.pending.Clear();
            Input.NextFrame();
            Input.NextFrame();
            quitRequested = false;
            GUI.drawing.Clear();
            GUI.drawn = new string[0];
            GUI.pressed = null;
            Application.loadedLevelName = "";
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var o in objects)
                if (!o.m_Destroyed && o.activeInHierarchy)
                    foreach (var c in o.components)
                        if (c is MonoBehaviour)
                            list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Runs(MonoBehaviour b) { return !b.m_Destroyed && b.m_Awoken && b.enabled && b.m_GO.activeInHierarchy; }

        static void Each(List<MonoBehaviour> all, string message)
        {
            foreach (var b in all)
                if (b.m_Started && Runs(b))
                    Call(b, message);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || (c.wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && c.frame == Time.frameCount))
                    continue;
                if (c.owner.m_Destroyed)
                    c.done = true;
                else if (c.Ready)
                    c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static AsyncOperation LoadLevel(string name)
        {
            var op = new AsyncOperation();
            if (inFrame)
                loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            else
                Load(name, op);
            return op;
        }

        // Destroys the old scene (all but DontDestroyOnLoad), then lets the host build the new one.
        static void Load(string name, AsyncOperation op)
        {
            foreach (var o in objects.ToArray())
                if (!o.m_Destroyed && o.transform.m_Parent == null && !o.keep)
                    DestroyNow(o);
            Application.loadedLevelName = name;
            if (SceneLoader != null)
                SceneLoader(name);
            op.isDone = true;
        }

        internal static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var t in go.transform.children)
                Subtree(t.gameObject, list);
        }

        // Runs a change of active state or parent, then wakes, enables or disables what changed.
        internal static void ChangeActivation(GameObject root, Action change)
        {
            var list = new List<GameObject>();
            Subtree(root, list);
            var before = list.ConvertAll(g => g.activeInHierarchy);
            change();
            for (int i = 0; i < list.Count; i++)
            {
                bool now = list[i].activeInHierarchy;
                if (now == before[i] || !list[i].live)
                    continue;
                foreach (var c in list[i].components.ToArray())
                    if (now)
                        Enable(c);
                    else
                        Disable(c);
            }
        }

        internal static void Enable(Component c)
        {
            if (c.m_Destroyed)
                return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                c.Awoken();
                Call(c, "Awake");
            }
            else if (!(c is MonoBehaviour) || !((MonoBehaviour)c).enabled)
                return;
            if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.m_Destroyed)
                Call(c, "OnEnable");
        }

        static void Disable(Component c)
        {
            var b = c as MonoBehaviour;
            if (b == null || !b.m_Awoken)
                return;
            if (b.enabled)
                Call(b, "OnDisable");
            b.StopAllCoroutines();
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            var go = obj as GameObject;
            if (go != null)
            {
                var list = new List<GameObject>();
                Subtree(go, list);
                foreach (var g in list)
                    foreach (var c in g.components.ToArray())
                        Remove(c, g.activeInHierarchy);
                foreach (var g in list)
                    g.m_Destroyed = true;
                if (go.transform.m_Parent != null)
                    go.transform.m_Parent.children.RemoveAll(t => ReferenceEquals(t, go.transform));
            }
            else if (obj is Component && !(obj is Transform))
            {
                var c = (Component)obj;
                Remove(c, c.m_GO.activeInHierarchy);
                c.m_GO.components.RemoveAll(x => ReferenceEquals(x, c));
            }
            else if (!(obj is Component))
                obj.m_Destroyed = true;
        }

        static void Remove(Component c, bool active)
        {
            var b = c as MonoBehaviour;
            if (b != null && b.m_Awoken)
            {
                if (active && b.enabled)
                    Call(b, "OnDisable");
                Call(b, "OnDestroy");
                b.StopAllCoroutines();
            }
            c.m_Destroyed = true;
        }

        /// <summary>Calls a parameterless message method (public or not) if the component's type has one;
        /// an IEnumerator result runs as a coroutine. Exceptions are logged, as Unity does.</summary>
        internal static void Call(Component c, string name)
        {
            var m = Method(c.GetType(), name, false);
            if (m == null || m.GetParameters().Length > 0)
                return;
            var r = Invoke(c, m, null);
            if (r is IEnumerator && c is MonoBehaviour && !c.m_Destroyed)
                ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
        }

        // SendMessage: the method with the argument if it takes one, without if it takes none.
        internal static bool Send(Component c, string name, object value)
        {
            var m = Method(c.GetType(), name, value != null) ?? Method(c.GetType(), name, false);
            if (m == null)
                return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value))
                return false;
            Invoke(c, m, ps.Length == 0 ? null : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null));
            return true;
        }

        internal static object Invoke(Component c, MethodInfo m, object value)
        {
            try
            {
                var ps = m.GetParameters();
                return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // The most derived instance method of that name taking one argument (withArg) or none (else
        // either); null when there is none.
        internal static MethodInfo Method(Type type, string name, bool withArg)
        {
            string key = type.FullName + ":" + name + ":" + withArg;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethod && (withArg ? n == 1 : n <= 1))
                    {
                        found = m;
                        if (n == 0 || withArg)
                            break;
                    }
                }
            return methods[key] = found;
        }

        // The fields Unity serializes: instance fields, public or [SerializeField], not [NonSerialized], below Component.
        static FieldInfo[] Serialized(Type type)
        {
            FieldInfo[] result;
            if (fields.TryGetValue(type, out result))
                return result;
            var list = new List<FieldInfo>();
            for (var t = type; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                        list.Add(f);
            return fields[type] = list.ToArray();
        }

        /// <summary>A new child of parent: a scene object, or inside a Resources prefab a blank placeholder as the prefab is.</summary>
        public static GameObject NewChild(GameObject parent, string name)
        {
            if (!parent.live)
                return Placeholder(name, parent);
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        internal static GameObject Placeholder(string name, GameObject parent)
        {
            var go = new GameObject(name, parent != null && parent.live) { placeholder = true };
            if (parent != null)
            {
                go.depth = parent.depth + 1;
                go.transform.m_Parent = parent.transform;
                parent.transform.children.Add(go.transform);
            }
            return go;
        }

        static bool Wirable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
        }

        /// <summary>As a scene would have wired it: each null serialized field of a GameObject or component type (not [HideInInspector]) gets
        /// the owner above of that type, else a blank placeholder child named after the field (three levels deep at
        /// most); null arrays, lists, strings and [Serializable] classes get empty values, as Unity's serializer gives.</summary>
        internal static void Wire(Component c)
        {
            foreach (var f in Serialized(c.GetType()))
            {
                var ft = f.FieldType;
                if (f.GetValue(c) != null)
                    continue;
                object v = null;
                // A [HideInInspector] reference is set by the scripts at run time: no scene can wire it.
                if (Wirable(ft) && !f.IsDefined(typeof(HideInInspector), false))
                {
                    // A reference back to an owner above (a panel's scene script) is that owner, as in the scene.
                    for (var t = c.m_GO.transform.m_Parent; t != null && v == null && ft != typeof(GameObject) && ft != typeof(Transform); t = t.m_Parent)
                        v = t.gameObject.Find(ft);
                    if (v == null && c.m_GO.depth >= 3)
                        continue;
                    var child = v != null ? null : Placeholder(f.Name, c.m_GO);
                    v = v ?? (ft == typeof(GameObject) ? (object)child : child.GetComponent(ft));
                }
                else if (ft.IsArray)
                    v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) || ft == typeof(string))
                    v = ft == typeof(string) ? "" : Activator.CreateInstance(ft);
                else if (ft.IsClass && !ft.IsAbstract && !ft.IsGenericType && ft.IsDefined(typeof(SerializableAttribute), false)
                    && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    v = Activator.CreateInstance(ft);
                if (v != null)
                    f.SetValue(c, v);
            }
        }

        /// <summary>Instantiate: a live copy of the hierarchy and every component (serialized fields copied, references
        /// into the original hierarchy remapped to the copies); returns the map from originals to copies.</summary>
        internal static Dictionary<Object, Object> Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var root = Copy(original, null, map);
            root.m_name = original.m_name + "(Clone)";
            root.transform.m_LocalPosition = original.transform.position;
            root.transform.m_LocalRotation = original.transform.rotation;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform))
                    foreach (var f in Serialized(pair.Key.GetType()))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            var list = new List<GameObject>();
            Subtree(root, list);
            foreach (var g in list)
                if (g.activeInHierarchy)
                    foreach (var c in g.components.ToArray())
                        Enable(c);
            return map;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.m_name, true) { self = o.self, tag = o.tag, layer = o.layer, placeholder = o.placeholder, depth = o.depth };
            map[o] = g;
            map[o.transform] = g.transform;
            g.transform.m_LocalPosition = o.transform.m_LocalPosition;
            g.transform.m_LocalRotation = o.transform.m_LocalRotation;
            g.transform.m_LocalScale = o.transform.m_LocalScale;
            if (parent != null)
            {
                g.transform.m_Parent = parent;
                parent.children.Add(g.transform);
            }
            foreach (var c in o.components)
                if (!(c is Transform) && !c.m_Destroyed)
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    g.Attach(n);
                    map[c] = n;
                }
            foreach (var t in o.transform.children)
                Copy(t.gameObject, g.transform, map);
            return g;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o;
            if (v is Object && map.TryGetValue((Object)v, out o))
                return o;
            if (v is Array)
            {
                var a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++)
                    a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in (IList)v)
                    l.Add(Remap(e, map));
                return l;
            }
            return v;
        }
    }
}
