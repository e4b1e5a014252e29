// Stand-in for Unity's runtime services (Time, Input, Application, PlayerPrefs, Debug, SceneManager
// and the script attributes), played by the host of Host.cs: simulated time, keys the host presses,
// the language of the current UI culture, prefs kept in a JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape, D, P }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysNow.Contains(key); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, WindowsEditor }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian,
        Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
        SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, where Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // The neutral culture's English name, e.g. uk-UA gives "Ukrainian"; invariant gives Unknown.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.IsNeutralCulture && culture.Parent != culture && culture.Parent != CultureInfo.InvariantCulture) culture = culture.Parent;
                string name = culture.EnglishName.Split(' ', '(')[0];
                return culture.Name.Length > 0 && Enum.TryParse(name, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        public static void Quit() { Host.Quit(); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        internal static void Load(string file)
        {
            path = file;
            values = new Dictionary<string, object>();
            if (!File.Exists(file)) return;
            foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// The context object is ignored and the message goes to standard output like Log, where
        /// Unity logs it as an error tied to that object.
        /// </summary>
        public static void LogError(object message, Object context) { Console.WriteLine(message); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName) { LoadScene(Host.scenes.FindIndex(s => s.name == sceneName)); }
    }
}
