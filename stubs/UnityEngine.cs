// Stand-in for the Unity engine: only the members that the game's scripts and the console host use.
// Objects, tags, components, messages, the life cycle (Awake, Start, Update), delayed Destroy, scene
// loading and PlayerPrefs do their work for real; rendering, physics and sound are not simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 forward = new Vector3(0, 0, 1);
        public static readonly Vector3 left = new Vector3(-1, 0, 0);

        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 to = target - current;
            float distance = (float)Math.Sqrt(to.x * to.x + to.y * to.y + to.z * to.z);
            return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
        }

        public override string ToString () => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public class Object
    {
        public string name;
        internal bool destroyed;
        static readonly List<(Object obj, float time)> pending = new List<(Object, float)>();

        public static implicit operator bool (Object o) => o != null && !o.destroyed;

        /// <summary>Builds a fresh copy of a view that Resources.Load returned.</summary>
        public static Object Instantiate (Object original)
        {
            GameObject clone = ((Prefab)original).build();
            clone.name += "(Clone)";
            return clone;
        }

        /// <summary>Copies a blank placeholder: its name, tag and the given place.</summary>
        public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// In Unity an undelayed Destroy takes effect at the end of the frame and also removes
        /// components; here it removes a GameObject and its children at once and ignores anything
        /// else.
        /// </summary>
        public static void Destroy (Object obj, float t = 0)
        {
            if (t > 0)
                pending.Add((obj, Time.time + t));
            else if (obj is GameObject go)
                Remove(go);
        }

        static void Remove (GameObject go)
        {
            go.destroyed = true;
            GameObject.all.Remove(go);
            while (go.transform.childCount > 0)
                Remove(go.transform.GetChild(0).gameObject);
            go.transform.parent = null;
        }

        internal static void DestroyDue ()
        {
            foreach (var due in pending.Where(p => p.time <= Time.time).ToList())
            {
                pending.Remove(due);
                Destroy(due.obj);
            }
        }

        /// <summary>
        /// Unity also accepts a component here and keeps its object; this stub casts to GameObject
        /// and throws for anything else.
        /// </summary>
        public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;
    }

    class Prefab : Object
    {
        internal Func<GameObject> build;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        /// <summary>
        /// Unity throws when a tag not defined in the project is assigned; this stub takes any
        /// string.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject (string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive (bool value) => active = value;

        /// <summary>
        /// Unity defers Awake until an inactive object becomes active; this stub calls it at once.
        /// </summary>
        public T AddComponent<T> () where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T> ()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>Calls the method of that name, public or private, on each component.</summary>
        public void SendMessage (string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToList())
                received |= component.Call(methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find (string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T> () => gameObject.GetComponent<T>();

        internal bool Call (string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            // Setting parent in Unity keeps the world position; this stub keeps localPosition, so
            // the world position moves.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild (int index) => children[index];

        public Vector3 position
        {
            // Unlike Unity, rotation and scale are ignored here and in Translate and
            // InverseTransformPoint.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 InverseTransformPoint (Vector3 point) => point - position;
        public void Translate (Vector3 translation) => localPosition = localPosition + translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Camera : Behaviour { }
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Resources
    {
        public static Object Load (string path) => Prefabs.views.TryGetValue(path, out Func<GameObject> build) ? new Prefab { build = build } : null;
        public static void UnloadUnusedAssets () { }
    }

    /// <summary>
    /// The engine's side that the host drives: the scenes it can load and the frames it plays.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static List<GameObject> Roots () => GameObject.all.Where(g => g.transform.parent == null).ToList();

        public static void ReleaseKey (KeyCode key) => Input.released.Add(key);

        /// <summary>
        /// Plays one frame of that many seconds: Start for the components that have not started,
        /// then Update, then the delayed Destroys that are due. Tells whether anything started.
        /// </summary>
        public static bool Frame (float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            bool started = false;
            Each(b => { if (!b.started) { b.started = started = true; b.Call("Start"); } });
            Each(b => { if (b.started) b.Call("Update"); });
            Object.DestroyDue();
            Input.released.Clear();
            return started;
        }

        static void Each (Action<MonoBehaviour> play)
        {
            foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (b.enabled && b.gameObject && b.gameObject.activeInHierarchy)
                    play(b);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static event Action quitting;

        public static void OpenURL (string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit () => quitting?.Invoke();
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp (KeyCode key) => released.Contains(key);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Debug
    {
        public static void Log (object message) => Console.WriteLine(message);
        public static void LogError (object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Kept in a file in the working folder, so progress stays between runs.</summary>
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt (string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static string GetString (string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt (string key, int value) => SetString(key, value.ToString());

        public static void SetString (string key, string value)
        {
            // Unity writes PlayerPrefs to disk at quit or on Save; this stub rewrites the file on
            // each set.
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll ()
        {
            Prefs.Clear();
            Save();
        }

        static void Save () => File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Removes every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene (int sceneBuildIndex)
        {
            // Unity finishes LoadScene in the next frame; this stub destroys and builds during the
            // call.
            foreach (GameObject root in Engine.Roots().Where(g => !g.kept))
                Object.Destroy(root);
            Engine.scenes[sceneBuildIndex]();
        }
    }
}
