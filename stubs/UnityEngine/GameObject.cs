// Stands in for the Unity engine: GameObject holds its components, its Transform and its active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;      // activeSelf
        internal bool live;             // in the scene (gets Awake/Update); false for Resources placeholders
        internal bool placeholder;      // blank placeholder: GetComponent adds what is asked of it
        internal bool keep;             // DontDestroyOnLoad
        internal int depth;             // placeholder nesting made by field wiring
        readonly Transform m_Transform;

        /// <summary>
        /// Any string is accepted, unlike Unity, which throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            m_name = name;
            this.live = live;
            m_Transform = new Transform();
            Attach(m_Transform);
            if (live)
                Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.m_GO = this;
            components.Add(c);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy { get { return self && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (self != value)
                Engine.ChangeActivation(this, () => self = value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            // Only the first type of each RequireComponent is added in this stub, unlike Unity,
            // which also adds the second and third types the attribute names.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && Find(r.m_Type0) == null)
                    AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            // Fills null reference fields with owners or blank placeholders, unlike Unity's
            // AddComponent, which leaves object references null until scripts or a scene set them.
            Engine.Wire(c);
            if (live && activeInHierarchy)
                Engine.Enable(c);
            return c;
        }

        internal Component Find(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    return c;
            return null;
        }

        // A blank placeholder adds a missing component when asked for it; other objects give null.
        internal Component Missing(Type type)
        {
            if (!placeholder || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || type == typeof(Component)
                || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
                return null;
            return AddComponent(type);
        }

        public Component GetComponent(Type type) { return Find(type) ?? Missing(type); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        // A blank placeholder adds the named component too, when a loaded assembly holds that type.
        public Component GetComponent(string type)
        {
            foreach (var c in components)
                if (c.GetType().Name == type && !c.m_Destroyed)
                    return c;
            if (!placeholder)
                return null;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(type);
                if (t != null)
                    return Missing(t);
            }
            return null;
        }

        public T[] GetComponents<T>() { return Collect(typeof(T), false, false).ConvertAll(c => (T)(object)c).ToArray(); }

        public Component GetComponentInChildren(Type type)
        {
            var all = Collect(type, true, false);
            return all.Count > 0 ? all[0] : Missing(type);
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Collect(typeof(T), true, includeInactive).ConvertAll(c => (T)(object)c).ToArray();
        }

        List<Component> Collect(Type type, bool children, bool includeInactive)
        {
            var list = new List<Component>();
            if (children && !includeInactive && !activeInHierarchy)
                return list;
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    list.Add(c);
            if (children)
                foreach (var child in m_Transform.children)
                    list.AddRange(child.gameObject.Collect(type, true, includeInactive));
            return list;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Deliver(new List<GameObject> { this }, methodName, value, options);
        }

        // Calls the method on every MonoBehaviour of the active objects; as Unity, inactive objects get nothing.
        static void Deliver(List<GameObject> targets, string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var go in targets)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour && !c.m_Destroyed && Engine.Send(c, methodName, value))
                        received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // The active scene object of that name, or of that path ("a/b").
        public static GameObject Find(string name)
        {
            string first = name.TrimStart('/'), rest = null;
            int slash = first.IndexOf('/');
            if (slash >= 0)
            {
                rest = first.Substring(slash + 1);
                first = first.Substring(0, slash);
            }
            foreach (var go in Engine.AllObjects)
            {
                if (go.m_name != first || !go.activeInHierarchy || (name.StartsWith("/") && go.m_Transform.m_Parent != null))
                    continue;
                var t = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }
    }
}
