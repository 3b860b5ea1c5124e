// Stand-in for the Unity engine's runtime services: Time, Input, Screen, Random, Application,
// Debug, PlayerPrefs, SystemInfo and Handheld. Time and input advance only through Player.Frame;
// the screen is 720 x 1280 unless set; PlayerPrefs live in memory and Save writes them to a file
// in the folder that UNITY_PERSISTENT_DATA_PATH names (default ~/.program-player).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float sTimeScale = 1;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get => sTimeScale; set => sTimeScale = Math.Max(0, value); }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * sTimeScale;
            time += deltaTime;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
            smoothDeltaTime = frameCount == 0 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
            frameCount++;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = smoothDeltaTime = realtimeSinceStartup = 0;
            frameCount = 0;
            sTimeScale = 1;
        }
    }

    public enum KeyCode { Space = 32, I = 105, J = 106, K = 107, L = 108, V = 118 }

    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

    /// <summary>
    /// The host or a test sets the pointer and keys before a frame; Down and Up compare the
    /// button with the frame before, and a pressed key reads as down for one frame.
    /// </summary>
    public static class Input
    {
        static readonly bool[] sButtons = new bool[3];
        static readonly bool[] sLastButtons = new bool[3];
        static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>();

        /// <summary>
        /// Settable here so the host or a test can place the pointer; in Unity mousePosition is
        /// read-only and follows the real pointer.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => sButtons[button];
        public static bool GetMouseButtonDown(int button) => sButtons[button] && !sLastButtons[button];
        public static bool GetMouseButtonUp(int button) => !sButtons[button] && sLastButtons[button];
        public static bool GetKeyDown(KeyCode key) => sKeys.Contains(key);

        /// <summary>
        /// SetMouseButton and PressKey are not in Unity's Input: they are how the host or a test
        /// feeds buttons and keys before a frame.
        /// </summary>
        public static void SetMouseButton(int button, bool pressed) => sButtons[button] = pressed;
        public static void PressKey(KeyCode key) => sKeys.Add(key);

        internal static void EndFrame()
        {
            Array.Copy(sButtons, sLastButtons, sButtons.Length);
            sKeys.Clear();
        }

        internal static void Reset()
        {
            Array.Clear(sButtons, 0, sButtons.Length);
            Array.Clear(sLastButtons, 0, sLastButtons.Length);
            sKeys.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;

        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;
        /// <summary>
        /// The refresh rate is fixed at 60 and the size is the one last set, unlike Unity, which
        /// reports the display's own mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };

        /// <summary>
        /// The fullscreen argument is ignored and the size changes at once, unlike Unity, which
        /// applies both and only switches once the current frame has finished.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class Random
    {
        static System.Random sRandom = new System.Random();

        /// <summary>
        /// The seed starts a System.Random, so a given seed gives a different sequence from the one
        /// Unity gives for it.
        /// </summary>
        public static void InitState(int seed) => sRandom = new System.Random(seed);

        /// <summary>Both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (float)sRandom.NextDouble();

        /// <summary>The maximum is excluded; when it is not above the minimum, the minimum comes back.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : sRandom.Next(minInclusive, maxExclusive);
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public enum LogType { Error = 0, Log = 3, Exception = 4 }

    public static class Application
    {
        static readonly List<string> sOpenedURLs = new List<string>();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every Debug line; the host prints them, a test may watch for exceptions.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>The game always builds its Android services, so the player reports Android.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isPlaying { get; internal set; }
        /// <summary>
        /// These are fixed values here, where Unity reads version, identifier and product name from
        /// the player settings.
        /// </summary>
        public static string version => "1.0";
        public static string identifier => "com.renlavo.program";
        public static string productName => "Program";
        public static string unityVersion => "stand-in";
        public static string persistentDataPath => PlayerPrefs.Folder;

        /// <summary>The device language, read from the process's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                // Only Chinese and English are told apart; any other language gives Unknown, where
                // Unity names that language.
                switch (c.TwoLetterISOLanguageName)
                {
                    case "zh":
                        return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK")
                            ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>No browser here: the address is recorded and logged.</summary>
        public static void OpenURL(string url)
        {
            sOpenedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }

        public static IReadOnlyList<string> openedURLs => sOpenedURLs;

        internal static void Log(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static void Reset()
        {
            sOpenedURLs.Clear();
            logMessageReceived = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(Convert.ToString(message), string.Empty, LogType.Log);
        public static void LogError(object message) => Application.Log(Convert.ToString(message), string.Empty, LogType.Error);
        public static void LogException(Exception exception) =>
            Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
    }

    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.json";
        static Dictionary<string, string[]> sValues;

        internal static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".program-player");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Each value is kept with its type: i, f or s.</summary>
        static Dictionary<string, string[]> Values
        {
            get
            {
                if (sValues == null)
                {
                    string file = Path.Combine(Folder, FileName);
                    sValues = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
                        : new Dictionary<string, string[]>();
                }
                return sValues;
            }
        }

        static string Get(string key, string type) =>
            Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;

        static void Set(string key, string type, string value) => Values[key] = new[] { type, value };

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key, "i") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Get(key, "f") is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "s") ?? defaultValue;

        public static void SetInt(string key, int value) => Set(key, "i", value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s", value);

        public static void Save() => File.WriteAllText(Path.Combine(Folder, FileName), JsonSerializer.Serialize(Values));

        /// <summary>A new player reads the file again; unsaved values are lost, as on a restart.</summary>
        internal static void Reset() => sValues = null;
    }

    public enum DeviceType { Handheld = 1 }

    public static class SystemInfo
    {
        /// <summary>Stable for this machine: a digest of its name.</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).Substring(0, 16).ToLowerInvariant();
        public static string deviceModel => "stand-in";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>
        /// Fixed at 0 here, as are processorFrequency and graphicsShaderLevel, where Unity reports
        /// the device's own values.
        /// </summary>
        public static int graphicsMemorySize => 0;
        public static int processorCount => Environment.ProcessorCount;
        public static DeviceType deviceType => DeviceType.Handheld;
        public static string graphicsDeviceName => "none";
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorFrequency => 0;
        public static string graphicsDeviceVendor => "none";
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
        public static int graphicsShaderLevel => 0;
    }

    /// <summary>No device to shake: each vibration is logged.</summary>
    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null = 4 }
}
