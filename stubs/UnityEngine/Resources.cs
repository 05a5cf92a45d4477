// Stands in for the Unity engine: Resources.Load, where missing art is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        // A GameObject asset is a blank placeholder prefab (not in the scene) named after the last part of the
        // path, with the components the host gives it (Engine.PrefabBuilder); a component type gives that
        // component on it; other assets are new instances named after the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object prefab;
            if (!cache.TryGetValue(path, out prefab))
            {
                prefab = Engine.Placeholder(path.Substring(path.LastIndexOf('/') + 1), null);
                cache[path] = prefab;
                if (Engine.PrefabBuilder != null)
                    Engine.PrefabBuilder(path, (GameObject)prefab);
            }
            var go = (GameObject)prefab;
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
                return go;
            if (typeof(Component).IsAssignableFrom(systemTypeInstance))
                return go.GetComponent(systemTypeInstance);
            Object asset;
            string key = systemTypeInstance.FullName + ":" + path;
            if (!cache.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.name = path;
                cache[key] = asset;
            }
            return asset;
        }
    }
}
