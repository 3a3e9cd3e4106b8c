// Stand-in for Unity's PlayerPrefs: a key store kept in a JSON file, written by Save. The file's
// path is a setting (GAME_PREFS), by default playerprefs.json in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.GetFullPath("playerprefs.json");
        static Dictionary<string, JsonElement> store;
        internal static string folder => Path.GetDirectoryName(Path.GetFullPath(path));

        /// <summary>Points the store at another file and reads it.</summary>
        public static string FilePath { get => path; set { path = value; store = null; } }

        static Dictionary<string, JsonElement> Store => store ??= File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();

        static void Set(string key, object value) => Store[key] = JsonSerializer.SerializeToElement(value);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0)
            => Store.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f)
            => Store.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "")
            => Store.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void DeleteAll() => Store.Clear();
        /// <summary>
        /// Only this call writes the file; Unity also writes PlayerPrefs to disk on quit.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, JsonSerializer.Serialize(Store, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
