// Stand-in for UnityEngine (engine services): Debug, Time, Input, Application, Screen, PlayerPrefs, Resources, SceneManager, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }

    public static class Time
    {
        public static float time { get { return EngineLoop.time; } }
        /// <summary>
        /// deltaTime ignores timeScale here and equals unscaledDeltaTime, whereas Unity multiplies
        /// it by timeScale, so setting timeScale changes nothing in this stub.
        /// </summary>
        public static float deltaTime { get { return EngineLoop.DeltaTime; } }
        public static float unscaledDeltaTime { get { return EngineLoop.DeltaTime; } }
        public static float realtimeSinceStartup { get { return EngineLoop.time; } }
        public static int frameCount { get { return EngineLoop.frame; } }
        static float scale = 1f;
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
        Mouse0, Mouse1
    }

    // State set by the host: keys pressed this frame, the mouse button released while a click is delivered.
    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool[] mouseUp = new bool[3];
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// Because keysDown is cleared at the end of every frame, GetKey is true only in the frame
        /// of the press, unlike Unity, where it stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// This query and the mouse-down, mouse-held, button and axis queries below always give
        /// false or zero, while Unity reports live input.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetButton(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static float GetAxisRaw(string name) { return 0f; }
        public static float GetAxis(string name) { return 0f; }

        internal static void EndFrame() { keysDown.Clear(); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian,
        Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish,
        Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("RSK_USERDATA") ?? "userdata");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string dataPath { get { return Path.GetDirectoryName(Resources.Root); } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Platform and language are fixed values here; Unity reports the actual device and system
        /// language.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static string loadedLevelName { get { return EngineLoop.CurrentScene; } }
        public static void LoadLevel(string name) { EngineLoop.QueueLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineLoop.QueueLoad(name); }
        /// <summary>
        /// Only logs the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); EngineLoop.Quit(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields here; in Unity these are read-only properties with the current
        /// window size.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file;

        static Dictionary<string, object> Values
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (values != null && f == file) return values;
                file = f;
                values = new Dictionary<string, object>();
                if (File.Exists(f))
                    foreach (string line in File.ReadAllLines(f))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Unescape(p[0]), v = Unescape(p[2]);
                        values[key] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each change rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        static T Get<T>(string key, T def)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : def;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(file, sb.ToString());
        }
    }

    public class TextAsset : Object
    {
        byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public byte[] bytes { get { return data; } }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
    }

    public static class Resources
    {
        static Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // Env RSK_RESOURCES, else the Resources folder beside the program.
        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("RSK_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // A file (any extension) as a TextAsset, a manifest prefab, else a blank placeholder of the asked type.
        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            Object o;
            if (cache.TryGetValue(key, out o) && o) return o;
            o = LoadNew(path, type);
            if (o != null) cache[key] = o;
            return o;
        }

        static Object LoadNew(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
                if (Directory.Exists(dir))
                    foreach (string f in Directory.GetFiles(dir, name + ".*"))
                        if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".cs") && !f.EndsWith(".meta"))
                            return new TextAsset(File.ReadAllBytes(f)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            List<Manifest.Entry> entries;
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject g;
                if (Manifest.Prefabs.TryGetValue(path, out entries)) g = Manifest.Build(entries, path)[0];
                else
                {
                    if (!typeof(Component).IsAssignableFrom(type)) Debug.LogWarning("Resources.Load: '" + path + "' is not in the manifest: a blank object.");
                    EngineLoop.building = true;
                    try
                    {
                        g = new GameObject(name);
                        if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) g.AddComponent(type);
                    }
                    finally { EngineLoop.building = false; }
                }
                return typeof(Component).IsAssignableFrom(type) ? (Object)g.GetComponent(type) : g;
            }
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            // Unity returns null for a path with no asset; this stub builds an empty instance of
            // the asked type instead.
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Completes at once without unloading anything, unlike Unity's asynchronous unload.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineLoop.QueueLoad(sceneName); }
    }
}
