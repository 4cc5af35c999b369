// Stand-in for the Unity engine: host services (Time, Debug, Application, PlayerPrefs, Screen, SystemInfo, Input, RemoteSettings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            // Real time here is the sum of the unscaled dt the host passes, not a clock, unlike
            // Unity, which reads the actual time since startup.
            realtimeSinceStartup += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message, "", LogType.Log);
        public static void LogFormat(string format, params object[] args) => Write(string.Format(CultureInfo.InvariantCulture, format, args), "", LogType.Log);
        public static void LogError(object message) => Write(message, "", LogType.Error);
        public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);

        static void Write(object message, string stackTrace, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(text);
            Application.RaiseLog(text, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>Set by the host; English unless it says otherwise.</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Set by the host; the program's folder unless it says otherwise. Resources are read from dataPath/Resources.</summary>
        public static string dataPath { get; set; } = DefaultDataPath;

        static string DefaultDataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

        /// <summary>
        /// OpenURL and Quit only log here, while Unity opens the address in the system browser and
        /// quits the player.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("* Application.OpenURL: " + url);

        public static void Quit() => Debug.Log("* Application.Quit");

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static void Reset()
        {
            systemLanguage = SystemLanguage.English;
            dataPath = DefaultDataPath;
        }
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) => values.ContainsKey(key);

        internal static void Reset() { values.Clear(); }
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        public static float dpi { get; set; } = 160;

        internal static void Reset()
        {
            width = 1024;
            height = 768;
            dpi = 160;
        }
    }

    /// <summary>This machine, where .NET tells; else "none" or 0.</summary>
    public static class SystemInfo
    {
        public static string deviceModel => "none";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string graphicsDeviceName => "none";
        public static int maxTextureSize => 0;
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int supportedRenderTargetCount => 0;
        public static bool graphicsMultiThreaded => false;
        public static int graphicsShaderLevel => 0;
        public static int graphicsMemorySize => 0;
        /// <summary>
        /// Taken from the memory the .NET garbage collector may use, which can be less than the
        /// machine's RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class Input
    {
        // key -> the frame (Time.frameCount) during which it reads as down
        static readonly Dictionary<KeyCode, int> pressed = new Dictionary<KeyCode, int>();

        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetKeyDown(KeyCode key) => pressed.TryGetValue(key, out int frame) && frame == Time.frameCount;

        /// <summary>The host presses a key: it reads as down during the next frame only.</summary>
        public static void PressKey(KeyCode key) { pressed[key] = Time.frameCount + 1; }

        internal static void EndFrame()
        {
            foreach (KeyCode key in new List<KeyCode>(pressed.Keys))
                if (pressed[key] <= Time.frameCount) pressed.Remove(key);
        }

        internal static void Reset()
        {
            pressed.Clear();
            multiTouchEnabled = true;
        }
    }

    /// <summary>Stand-in for the remote-settings server: the host sets values and raises Updated.</summary>
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();

        public static event UpdatedEventHandler Updated;

        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) { values[key] = value; }
        /// <summary>
        /// Raises Updated at once with the values the host set, whereas Unity's ForceUpdate asks
        /// the server and raises Updated when the answer arrives.
        /// </summary>
        public static void ForceUpdate() => Updated?.Invoke();

        internal static void Reset()
        {
            values.Clear();
            Updated = null;
        }
    }
}
