// Stand-in for Unity's runtime services: Time, Input, Screen, Application, Debug, PlayerPrefs,
// Resources, WWW and the yield instructions. The host feeds Input and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; private set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value; } }

        internal static void Reset() { scale = 1f; deltaTime = 0; time = 0; frameCount = 0; }
        internal static void Advance(float realDelta)
        {
            frameCount++;
            deltaTime = realDelta * scale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();

        /// <summary>The host presses a key for the coming frame.</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        /// <summary>The host touches the screen at a point for the coming frame.</summary>
        public static void Tap(Vector2 screenPosition) { touchList.Add(new Touch { position = screenPosition, phase = TouchPhase.Began }); }
        internal static void Clear() { down.Clear(); touchList.Clear(); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        // A touch is also mouse button 0, which counts as a key.
        public static bool anyKeyDown { get { return down.Count > 0 || touchList.Count > 0; } }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, and SetResolution below has an empty body, so it never changes,
        /// while Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public enum SystemLanguage { English, Japanese, Korean }

    public static class Application
    {
        /// <summary>
        /// Unity returns the version and product name from the project's player settings, but here
        /// both are fixed.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static string productName { get { return "Program"; } }
        /// <summary>
        /// This is always true here, unlike Unity, where it is true only inside the editor.
        /// </summary>
        public static bool isEditor { get { return true; } }
        public static int targetFrameRate { get; set; }
        public static string persistentDataPath
        {
            // Unity's Linux path puts the company name between unity3d and the product name, but
            // this path has no company part.
            get { return Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".config", "unity3d", productName); }
        }
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                // Any language other than Korean or Japanese gives English here, since this enum
                // has only three members and Unity's names many more.
                return lang.StartsWith("ko") ? SystemLanguage.Korean : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        /// <summary>
        /// No browser is opened here, unlike in Unity, and the link is only printed.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("url: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }

        // There is no renderer here: the capture is a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Resources.BlankPng);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs"); } }

        // One line a key: type, key and value, tab separated.
        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string value = parts[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                values[parts[1]] = parts[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture)
                    : parts[0] == "float" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(pair =>
                (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + pair.Key + "\t"
                + Convert.ToString(pair.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")));
        }

        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Resources
    {
        internal static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>
        /// Sprites and clips made here hold only a name and no data from the file, unlike Unity,
        /// which loads the asset's content.
        /// </summary>
        static Object Asset(string file)
        {
            if (loaded.TryGetValue(file, out Object asset)) return asset;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png": asset = new Sprite { name = name }; break;
                case ".wav": asset = new AudioClip { name = name }; break;
                case ".prefab": asset = Engine.Prefab(() => new GameObject(name)); break;
                default: return null;
            }
            return loaded[file] = asset;
        }

        public static Object Load(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : Asset(file);
        }
        /// <summary>
        /// When several files share the name, the first one found is taken, and this gives null if
        /// it is not a T, while Unity's typed Load looks for an asset of type T.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        // A folder gives every asset in it, ordered by name as a number where it is one.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir)
                .OrderBy(f => int.TryParse(Path.GetFileNameWithoutExtension(f), out int n) ? n : int.MaxValue)
                .ThenBy(f => f, StringComparer.Ordinal)
                .Select(Asset).OfType<T>().ToArray();
        }
    }

    /// <summary>A real HTTP GET that honours http_proxy, finished before the constructor returns.</summary>
    public class WWW
    {
        public string text { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            HttpClientHandler handler = new HttpClientHandler();
            if (string.IsNullOrEmpty(proxy)) handler.UseProxy = false;
            else handler.Proxy = new WebProxy(proxy);
            using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(3) })
            {
                try
                {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { error = e.InnerException?.Message ?? e.Message; text = ""; }
            }
        }
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
