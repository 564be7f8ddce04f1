// Stand-in for the Unity engine (UnityEngine): Time, Debug, PlayerPrefs (kept between runs in the plain
// text file PlayerPrefs.txt beside the running program, one key=value a line), Resources,
// Handheld, AndroidJavaObject (no Android runtime: it records its calls) and SceneManager (no scene
// files: a load sets the active build index, has the host build that scene's objects and wakes them).
using System;
using System.Collections.Generic;
using System.IO;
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
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        /// <summary>Read from the file at first use; a missing file is an empty save.</summary>
        static readonly Dictionary<string, int> ints = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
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

        public static void LoadScene(int sceneBuildIndex)
        {
            activeIndex = sceneBuildIndex;
            Host.BuildScene?.Invoke(sceneBuildIndex);
            Host.WakeAll();
        }
    }
}
