// Stand-in for the Unity engine (UnityEngine): Time, Debug, PlayerPrefs (kept in memory), Resources,
// Handheld, AndroidJavaObject (no Android runtime: it records its calls) and SceneManager (no scene
// files: a load only changes the active build index).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Resources
    {
        /// <summary>Every object of that type, inactive ones too.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type) =>
            Host.objects.SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();

        /// <summary>No assets are loaded here, so there is nothing to free: it logs one line.</summary>
        public static void UnloadUnusedAssets() => Debug.Log("Resources.UnloadUnusedAssets()");
    }

    public static class Handheld
    {
        /// <summary>A device: it logs one line.</summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate()");
    }

    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string method, object[] args)>();

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int activeIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        public static void LoadScene(int sceneBuildIndex) => activeIndex = sceneBuildIndex;
    }
}
