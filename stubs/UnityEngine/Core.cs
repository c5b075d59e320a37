// Stand-in for Unity (UnityEngine): Time, Debug, Application, Screen, Input, PlayerPrefs, Resources,
// LayerMask and SceneManager — the plain work done for real, the device and store left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Print(message == null ? "Null" : message.ToString()); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Log("Warning: " + message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Log("Error: " + message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40 }

    public enum KeyCode
    {
        None = 0, Escape = 27, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        F1 = 282, F2, F3, F4, F5, F6, F7
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // As on a phone: the machine's UI language, Chinese where it is zh, else English.
        public static SystemLanguage systemLanguage { get; internal set; } =
            System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;

        /// <summary>
        /// Only prints the address; Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.Print("OpenURL " + url); }

        public static void Quit()
        {
            // Only raises EngineHost.Quit and prints; frames keep running until the host stops,
            // whereas Unity closes the player.
            EngineHost.Quit = true;
            EngineHost.Print("Application.Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 unless the host calls SetScreenSize; Unity reports the device's
        /// real size.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public struct LayerMask
    {
        static readonly List<string> s_Names = new List<string> { "Default" };

        /// <summary>Each name gets one index for good.</summary>
        public static int NameToLayer(string layerName)
        {
            // An unknown name is added and given the next index, the first new one getting 1;
            // Unity returns -1 for a layer that is not defined.
            if (!s_Names.Contains(layerName)) s_Names.Add(layerName);
            return s_Names.IndexOf(layerName);
        }
    }

    /// <summary>Kept in one file whose path the host sets (EngineHost.PlayerPrefsPath); in memory when none is set.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store = new Store();

        internal static void Load(string path)
        {
            s_Store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        static void Save()
        {
            // The whole store is written to the file on every set or DeleteAll; Unity keeps
            // changes in memory until PlayerPrefs.Save or quit.
            if (EngineHost.PlayerPrefsPath != null) File.WriteAllText(EngineHost.PlayerPrefsPath, JsonSerializer.Serialize(s_Store));
        }

        public static int GetInt(string key, int defaultValue = 0) { return s_Store.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return s_Store.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { s_Store.Ints[key] = value; Save(); }
        public static void SetString(string key, string value) { s_Store.Strings[key] = value; Save(); }
        public static void DeleteAll() { s_Store = new Store(); Save(); }
    }

    /// <summary>Load(name) makes the asset from Resources/&lt;name&gt;.json beside the game's assembly, as Unity's serializer fills it.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                T asset = (T)Read(doc.RootElement, typeof(T));
                asset.name = path;
                return asset;
            }
        }

        static object Read(JsonElement e, Type type)
        {
            if (type == typeof(GameObject)) return EngineHost.GetPrefab(e.GetString());
            if (typeof(Object).IsAssignableFrom(type) && e.ValueKind == JsonValueKind.String)
            {
                Object placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = e.GetString();
                return placeholder;
            }
            if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt32());
            if (type.IsPrimitive || type == typeof(string)) return e.Deserialize(type);
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray()) array.SetValue(Read(item, type.GetElementType()), i++);
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item, type.GetGenericArguments()[0]));
                return list;
            }
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (e.TryGetProperty(f.Name, out JsonElement value)) f.SetValue(obj, Read(value, f.FieldType));
            }
            return obj;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the scene's objects with those of the host's builder for that name, at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { EngineHost.s_PendingScene = sceneName; }
    }
}
