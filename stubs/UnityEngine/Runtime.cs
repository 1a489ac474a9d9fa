// Stands in for Unity's runtime services: time, log, application, saved preferences, JSON and the
// inspector's attributes. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SystemLanguage { English, Portuguese }

    public static class Application
    {
        /// <summary>
        /// Prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => EngineHost.quit = true;

        /// <summary>
        /// Read from the LANG variable here, with a value starting "pt" giving Portuguese and any
        /// other giving English; Unity asks the device.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("pt") ? SystemLanguage.Portuguese : SystemLanguage.English;
    }

    /// <summary>
    /// Kept in the file EngineHost.PlayerPrefsPath, so that values last from one start to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedPath;

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedPath != EngineHost.PlayerPrefsPath)
                {
                    loadedPath = EngineHost.PlayerPrefsPath;
                    values = File.Exists(loadedPath)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(loadedPath))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt writes the file at once, whereas Unity holds changes until Save or
            // quitting.
            File.WriteAllText(loadedPath, JsonSerializer.Serialize(values));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(loadedPath, "{}");
        }
    }

    /// <summary>
    /// Public fields, as Unity's JsonUtility.
    /// </summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written and read too, and private SerializeField fields are not,
        /// unlike Unity's JsonUtility.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
