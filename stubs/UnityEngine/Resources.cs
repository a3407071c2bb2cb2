// Stand-in for Unity: Resources. There is no art here: Load gives a blank placeholder prefab.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> Loaded = new Dictionary<string, GameObject>();

        // The prefab is named after the path's last segment and, when a stand-in component type has
        // that name (e.g. "Prefabs/HUD/HUDText"), carries that component.
        public static Object Load(string path)
        {
            GameObject prefab;
            if (!Loaded.TryGetValue(path, out prefab))
            {
                prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                prefab.m_IsAsset = true;
                Type type = typeof(Resources).Assembly.GetType(prefab.name);
                if (type != null && typeof(Component).IsAssignableFrom(type))
                {
                    prefab.AddComponent(type);
                }
                Loaded[path] = prefab;
            }
            return prefab;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Object.Live.FindAll(o => type.IsInstanceOfType(o)).ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.Live.FindAll(o => o is T).ConvertAll(o => (T)o).ToArray();
        }
    }
}
