// Stands in for the Unity engine: UnityEngine.Object, the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal string m_name = "";
        internal bool m_Destroyed;
        readonly int m_InstanceID = ++nextId;

        public string name
        {
            get { var c = this as Component; return c != null && (object)c.m_GO != null ? c.m_GO.m_name : m_name; }
            set { var c = this as Component; if (c != null && (object)c.m_GO != null) c.m_GO.m_name = value; else m_name = value; }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xn = (object)x == null || x.m_Destroyed, yn = (object)y == null || y.m_Destroyed;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return (o == null || o is Object) && this == (o as Object); }

        public override int GetHashCode() { return m_InstanceID; }

        public static Object Instantiate(Object original)
        {
            var go = original as GameObject;
            var comp = original as Component;
            if (go != null || comp != null)
            {
                var map = Engine.Clone(go ?? comp.gameObject);
                return go != null ? map[go] : map[comp];
            }
            // A null original reaches this line and throws NullReferenceException, where Unity
            // throws an ArgumentException.
            var copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        // Destroyed at the end of the frame (or after t seconds of game time).
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // For an object under a parent, Unity only warns and keeps nothing; this stub marks
            // that object's root to be kept, with everything under it.
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        // Live objects of active GameObjects only, as Unity does.
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in Engine.AllObjects)
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    list.Add(go);
                foreach (var c in go.components)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                        list.Add(c);
            }
            return list.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        }
    }
}
