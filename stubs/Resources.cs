// Stand-in for the engine's Resources: the host's prefabs, the game's Resources files, else blank art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (EngineHost.s_Prefabs.TryGetValue(path, out var prefab))
            {
                if (type.IsInstanceOfType(prefab)) return prefab;
                if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in new[] { ".xml", ".txt", ".json", ".bytes" })
                {
                    var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            // Where nothing matches, a new GameObject, component or blank asset is made and cached
            // per type and path, unlike Unity's Load, which returns null for a missing resource.
            var key = type.FullName + ":" + path;
            if (s_Cache.TryGetValue(key, out var o)) return o;
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                var h = EngineHost.Prefab(() => type == typeof(GameObject) || type == typeof(Object) ? new GameObject(path) : new GameObject(path, type));
                o = type.IsInstanceOfType(h) ? h : h.GetComponent(type);
            }
            else o = EngineHost.Blank(type, Path.GetFileName(path));
            return s_Cache[key] = o;
        }
    }

    // Stand-in for the engine's TextAsset: a text file of Resources.
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() { return text; }
    }
}
