// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only the members the game's scripts call. Host.cs does the player loop's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive => true;

        /// <summary>False for null and for destroyed objects, as in Unity.</summary>
        public static implicit operator bool(Object obj) => obj != null && obj.alive;

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Host.destroying.Add(obj);

        /// <summary>The object goes at once.</summary>
        public static void DestroyImmediate(GameObject obj) => Host.Remove(obj);

        /// <summary>Copies the object tree, names the copy like Unity, makes it active and wakes it.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.eulerAngles = Vector3.zero;
            copy.SetActive(true);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (Component component in original.components.Skip(1))
                copy.Attach(component.Clone());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Host.objects.Add(this);
        }

        internal override bool alive => !destroyed;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Becoming active wakes the behaviours under it that have not woken yet.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
                Host.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        internal T Attach<T>(T component) where T : Component
        {
            // Like Unity's serializer: public lists and arrays start empty, never null.
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) != null)
                    continue;
                if (type.IsArray)
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(component, Activator.CreateInstance(type));
            }
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the method, public or private, on every behaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(behaviour, methodName, value);
        }

        /// <summary>The first active object with that name, or that "A/B" path of names.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject candidate in Host.objects.Where(o => o.activeInHierarchy))
            {
                Transform t = candidate.transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.name == path[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0)
                    return candidate;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool alive => gameObject != null && !gameObject.destroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>The first on this object or on an active object below it.</summary>
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield at once; Host.Frame resumes it on later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        /// <summary>Calls the method by name after that many seconds of frame time.</summary>
        public void Invoke(string methodName, float time)
        {
            double due = Host.time + time;
            Host.jobs.Add(() =>
            {
                if (Host.time < due - Host.Epsilon)
                    return false;
                if (this)
                    Host.Send(this, methodName, null);
                return true;
            });
        }
    }

    public class YieldInstruction
    {
        internal float seconds;
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time) => seconds = time;
    }
}
