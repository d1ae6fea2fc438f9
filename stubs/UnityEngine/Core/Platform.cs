// Stand-in for Unity's platform services (Debug, Application, PlayerPrefs, JsonUtility, Resources, Input, Screen,
// script attributes): not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Stand-in only: every message the game logs, for the host and the tests.</summary>
        public static event Action<string, LogType> Logged;

        static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Logged?.Invoke(text, type);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("BOWLING_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "QuavovelBowling");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version = "1.0";
        public static string bundleIdentifier = "com.quavovel.bowling";
        public static int targetFrameRate = -1;
        /// <summary>Stand-in only: set once the game has asked to quit (until the next start, Engine.Reset).</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
            Engine.Send("OnApplicationQuit");
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class PlayerPrefs
    {
        // The saved data: read from the file at the first use, so a program's start has what its last run saved.
        static Dictionary<string, object> saved;
        static Dictionary<string, object> values
        {
            get
            {
                if (saved == null)
                    saved = System.IO.File.Exists(File)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, object>();
                return saved;
            }
        }
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }
        public static void Save() { System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(values)); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && !(v is string) ? Convert.ToInt32(v) : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && !(v is string) ? Convert.ToSingle(v) : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public byte[] bytes { get; internal set; } = new byte[0];
    }

    public static class JsonUtility
    {
        // Unity's rules: public fields and [SerializeField] fields, no properties, no engine object references.
        class UnityFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var fields = new List<MemberInfo>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !typeof(Object).IsAssignableFrom(f.FieldType)));
                return fields.GroupBy(f => f.Name).Select(g => g.Last()).ToList();
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                // Unity writes into nested objects in place, and replaces arrays and lists whole.
                if (typeof(System.Collections.IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string))
                    p.ObjectCreationHandling = ObjectCreationHandling.Replace;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFields(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + "'.");
            return JsonConvert.DeserializeObject(json, type, settings);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        /// <summary>Stand-in only: what a prefab under Resources holds, built in code (the host's table).</summary>
        public static void Register(string path, Func<GameObject> build) { prefabs[path] = build; }
        internal static void Reset() { loaded.Clear(); }

        /// <summary>Where the shipped data files are: the Resources folder beside the game's assembly.</summary>
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, null); }

        // A data file is a TextAsset (.json, .txt, .bytes) or a ScriptableObject (.asset: JSON of its fields, with an
        // optional "$type" naming its class). Art is not here: anything else is a blank placeholder of the asked type.
        public static Object Load(string path, Type type)
        {
            var key = path + "|" + type;
            if (loaded.TryGetValue(key, out var cached) && cached) return cached;
            var dir = Path.GetDirectoryName(Path.Combine(Root, path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            Object asset;
            if (prefabs.TryGetValue(path, out var build) && (type == null || type == typeof(GameObject)))
                asset = Engine.BuildPrefab(build);
            else if (file != null && file.EndsWith(".asset"))
            {
                var json = JObject.Parse(File.ReadAllText(file));
                var typeName = (string)json["$type"];
                json.Remove("$type");
                var soType = type != null && typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject) ? type
                    : FindType(typeName ?? Path.GetFileName(path));
                asset = ScriptableObject.CreateInstance(soType);
                JsonUtility.FromJsonOverwrite(json.ToString(), asset);
            }
            else if (file != null)
                asset = new TextAsset { text = File.ReadAllText(file), bytes = File.ReadAllBytes(file) };
            else if (type != null && typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset))
                return null;
            else
                asset = type == null || type == typeof(GameObject) ? Engine.BuildPrefab(() => new GameObject())
                    : Engine.Placeholder(type, Path.GetFileName(path));
            asset.name = Path.GetFileName(path);
            return loaded[key] = asset;
        }

        static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(ScriptableObject).IsAssignableFrom(t)))
                .FirstOrDefault(t => t != null) ?? throw new TypeLoadException("No ScriptableObject class named " + name);
        }

        public static void UnloadAsset(Object assetToUnload) { }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var found = Engine.Objects(type, true).ToArray();
            var typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Engine.Objects(typeof(T), true).Cast<T>().ToArray(); }
    }

    public enum KeyCode { None = 0, RightArrow = 275, LeftArrow = 276 }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity, rotationRate, userAcceleration;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKey(KeyCode key) { return false; }   // a phone: no keys

        /// <summary>Stand-in only: the host or a test moves the pointer and presses or lifts a button.</summary>
        public static void SetMouse(Vector3 position, int button, bool pressed)
        {
            mousePosition = position;
            if (held[button] != pressed) { if (pressed) down[button] = true; else up[button] = true; }
            held[button] = pressed;
        }
        public static void SetMouse(Vector3 position) { mousePosition = position; }

        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
        }
        internal static void Reset()
        {
            Array.Clear(held, 0, 3);
            EndFrame();
            mousePosition = acceleration = Vector3.zero;
            gyro = new Gyroscope();
        }
    }
}
