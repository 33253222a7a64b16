// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, time, device state, settings and logs.
// Device state (screen, network, platform, language) is settable by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Player.Invoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Player.CancelInvoke(this, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Player.StopCoroutine(routine);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// Unlike Unity, whose Screen.width and height are read-only and report the real display,
        /// these are settable by a host and start at 1280 by 720.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { Android, IPhonePlayer }
    public enum SystemLanguage { English, Turkish }
    public enum iPhoneGeneration { Unknown }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; }
        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static readonly List<string> openedURLs = new List<string>();

        static Application()
        {
            Reset();
        }

        internal static void Reset()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            platform = RuntimePlatform.Android;
            systemLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English;
            openedURLs.Clear();
        }

        public static void OpenURL(string url)
        {
            // Unlike Unity, which hands the address to the system to open, this opens nothing: it
            // only logs the address and appends it to openedURLs, where a host can read it.
            Debug.Log("OpenURL " + url);
            openedURLs.Add(url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Settings kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// The project ships no art or sound: every load gives a blank one-second clip named after
    /// the path, and nothing is freed.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return new AudioClip(path, 1f);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
