// Stand-in for the Unity engine (UnityEngine): the animator, renderers, camera, sky and audio, with only
// the members the game's scripts call. Nothing is drawn or played aloud.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps its parameters; it plays no animation (the game's walking is root motion, so objects
    /// move only when the host moves them).
    /// </summary>
    public class Animator : Behaviour
    {
        static readonly List<string> names = new List<string>();
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly HashSet<int> triggers = new HashSet<int>();
        public float speed = 1;

        public static int StringToHash(string name)
        {
            if (!names.Contains(name))
                names.Add(name);
            return names.IndexOf(name) + 1;
        }

        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public void SetFloat(int id, float value) => floats[id] = value;
        public float GetFloat(string name) => floats.TryGetValue(StringToHash(name), out float value) ? value : 0;
        public void SetTrigger(string name) => triggers.Add(StringToHash(name));

        /// <summary>True once a trigger of that name has been set.</summary>
        public bool GetBool(string name) => triggers.Contains(StringToHash(name));

        public override string ToString() =>
            string.Join(" ", floats.Select(f => names[f.Key - 1] + "=" + f.Value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture))
                .Concat(triggers.Select(t => names[t - 1])));
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        public void SetFloat(string name, float value) => floats[name] = value;

        public override string ToString() =>
            string.Join(" ", floats.Select(f => f.Key + "=" + f.Value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)));
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Host.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Skybox : Behaviour
    {
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}
