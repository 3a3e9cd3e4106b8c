// Stand-in for Unity's Resources: text tables from Resources/**/*.xml, prefabs from text files
// Resources/**/*.prefab (a line a child: "path: Component Component ..."; an empty path is the root).
// Sprites have no art here: a blank placeholder file (name.png) loads as a Sprite; a name with none loads null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>The Resources folder; by default the one beside the binaries.</summary>
        public static string root = Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            var file = Path.Combine(root, path);
            // Asking for a component type finds no prefab here and gives null, while Unity returns
            // that component from the prefab's root object.
            if ((type == typeof(GameObject) || type == typeof(Object)) && File.Exists(file + ".prefab")) return LoadPrefab(path, file + ".prefab");
            if (type == typeof(Sprite) && File.Exists(file + ".png")) return new Sprite { name = Path.GetFileName(path) };
            if (type == typeof(TextAsset) || type == typeof(Object))
                foreach (var ext in new[] { ".xml", ".txt", ".json", ".bytes" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) };
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(root, path);
            // A path naming a single file rather than a folder gives an empty array here, whereas
            // Unity returns that one asset.
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Path.Combine(path, Path.GetFileNameWithoutExtension(f)))
                .Distinct().Select(p => Load(p, typeof(T)) as T).Where(o => o != null).ToArray();
        }

        static GameObject LoadPrefab(string path, string file)
        {
            if (prefabs.TryGetValue(path, out var cached)) return cached;
            var go = new GameObject(Path.GetFileName(path), true);
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                var childPath = colon < 0 ? "" : line.Substring(0, colon).Trim();
                var target = go.transform;
                if (childPath.Length > 0)
                    foreach (var part in childPath.Split('/'))
                    {
                        var next = target.Find(part);
                        if (next == null)
                        {
                            next = new GameObject(part, true).transform;
                            next.SetParent(target, false);
                        }
                        target = next;
                    }
                foreach (var typeName in line.Substring(colon + 1).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (typeName == "inactive") { target.gameObject.SetActive(false); continue; }
                    var type = FindType(typeName) ?? throw new InvalidOperationException("Unknown component " + typeName + " in " + file);
                    target.gameObject.AddComponent(type);
                }
            }
            return prefabs[path] = go;
        }

        internal static Type FindType(string name)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? a.GetType("UnityEngine.UI." + name);
                if (t != null) return t;
            }
            return null;
        }

    }
}
