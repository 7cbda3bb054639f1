// A plain stand-in for the parts of the Unity engine, its UI and its scene manager that the game's
// scripts call; not Unity. It holds one current scene of objects, runs frames (Awake, Start once,
// Update, coroutines) and prints and keeps what a player would see or hear. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own work: the current scene's objects, the frame loop and the kept log.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public Behaviour owner;
            public IEnumerator steps;
            public int frame;
            public float resumeAt;
        }

        public static void Say(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Takes every object out of the scene but those kept across loads.</summary>
        public static void Clear()
        {
            Objects.RemoveAll(o => !o.kept);
            routines.Clear();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            var live = Objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
            foreach (var b in live.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator steps)
                {
                    var routine = new Routine { owner = b, steps = steps };
                    routines.Add(routine);
                    Step(routine);
                }
            }
            foreach (var b in live.Where(b => b.started && b.isActiveAndEnabled))
                Call(b, "Update");
            foreach (var r in routines.ToList())
                if (r.owner.gameObject.activeSelf && r.frame < Time.frameCount && r.resumeAt <= Time.time)
                    Step(r);
            Input.held.Clear();
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = Time.frameCount;
            r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
        }

        internal static object Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null)?.Invoke(c, null);
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>Sees components of active objects only.</summary>
        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        /// <summary>Puts a copy with the original's name and tag into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Copies only the name and tag, with no components, and keeps the name unchanged,
            // unlike Unity, which clones every component and names the copy with "(Clone)" added.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Takes a GameObject out of the scene at once and does nothing for a component, unlike
        /// Unity, which also destroys components and does it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Objects.Remove(obj as GameObject);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        internal bool kept;

        /// <summary>A prefab is made with inScene false: it is no scene object.</summary>
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;

        /// <summary>
        /// Sets the flag alone: no OnEnable or OnDisable runs, and children are not affected
        /// through a parent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Runs the component's Awake at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs even when the object is inactive, unlike Unity, which waits until the
            // object becomes active.
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation { get; set; }
        readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Only adds the child to the parent's list; it is not removed from an earlier parent,
        /// unlike Unity.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Say($"sound {clip.name} {volumeScale}");
    }

    /// <summary>Kept in memory, as on a fresh install: a key never set reads 0.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static int GetInt(string key) => saved.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => saved[key] = value;

        public static void DeleteAll() => saved.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static int frameCount;
        /// <summary>
        /// A fixed sixtieth of a second scaled by timeScale, unlike Unity's measured frame time, so
        /// 60 frames at scale 1 make one second.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Keys held for the next frame only.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Say("url " + url);

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Keeps the requested scene for the host, which loads it if it builds it.</summary>
    public static class SceneManager
    {
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            // Loads nothing and only records the name for the host, unlike Unity, which switches
            // scenes.
            requested = sceneName;
            Engine.Say("scene " + sceneName);
        }

        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}
