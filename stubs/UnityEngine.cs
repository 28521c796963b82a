// A stand-in for the Unity engine, not the engine: only the members that src/ and example/ call,
// named as Unity names them, doing in plain C# what the scripts rely on (objects, components,
// frames, scene loads, resources, and audio printed as lines). Host is what only the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>
        /// A non-GameObject argument throws InvalidCastException in this stub, unlike Unity, which
        /// also destroys components and assets.
        /// </summary>
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and then keeps its
        /// whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).sceneIndex = -1;
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new();
        internal int sceneIndex = Host.loading;
        bool active = true;
        public string tag;
        public Transform transform { get; }
        public Scene scene => new Scene { buildIndex = sceneIndex };
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// The new component's Awake waits for the host's next Wake in this stub, unlike Unity,
        /// which calls it inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponent<T>() where T : class => GetComponents<T>().FirstOrDefault();
        public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        // The object itself first, then its descendants depth-first.
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class =>
            Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

        IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        /// <summary>
        /// Only an exact name matches in this stub, unlike Unity, which also takes a path with '/'.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        internal void Remove()
        {
            destroyed = true;
            Host.objects.Remove(this);
            foreach (var child in transform.children) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Direct children only, active or not.
        public Transform Find(string n) => children.Find(c => c.name == n);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Camera : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    // There is no sound device: what would be heard is printed, one line each.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Say("plays", clip);
        }

        public void Stop()
        {
            isPlaying = false;
            Say("stops", clip);
        }

        public void PlayOneShot(AudioClip clip) => Say("plays once", clip);

        static void Say(string what, AudioClip clip) =>
            Console.WriteLine($"audio {what} {clip.name}" + (AudioListener.volume == 0 ? " (muted)" : ""));
    }

    public static class Resources
    {
        // A sprite is found when the host ships an art file of that name in Resources/.
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
    }

    public static class Application
    {
        public static void Quit()
        {
            // Here the call prints a line and ends the host's loop; Unity prints nothing and
            // ignores the call in the Editor.
            Console.WriteLine("Application.Quit");
            Host.running = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// What only the host needs: the build settings' scenes, the start, clicks and frames.
    /// </summary>
    public static class Host
    {
        public static (string name, Action build)[] scenes;
        public static readonly List<GameObject> objects = new();
        public static bool running;
        internal static readonly List<GameObject> doomed = new();
        internal static int loading;
        internal static string pending;

        public static void Start(string scene)
        {
            objects.Clear();
            doomed.Clear();
            AudioListener.volume = 1;
            running = true;
            pending = scene;
            EndFrame();
        }

        // The click selects first; the Button's listeners run only if it can be pressed.
        public static void Click(GameObject target)
        {
            EventSystem.current.SetSelectedGameObject(target);
            var button = target.GetComponent<Button>();
            if (button && button.enabled && button.interactable && target.activeInHierarchy) button.onClick.Invoke();
        }

        public static void Frame()
        {
            Wake();
            foreach (var b in Behaviours()) if (b.started && b.enabled) Call(b, "Update");
            EndFrame();
        }

        // Scene loads and Destroy take effect at the end of the frame.
        static void EndFrame()
        {
            if (pending != null)
            {
                foreach (var g in objects.FindAll(g => g.sceneIndex != -1)) g.Remove();
                EventSystem.current.SetSelectedGameObject(null);
                loading = Array.FindIndex(scenes, s => s.name == pending);
                pending = null;
                scenes[loading].build();
                Wake();
            }
            doomed.ForEach(g => g.Remove());
            doomed.Clear();
        }

        static void Wake()
        {
            foreach (var b in Behaviours()) if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in Behaviours()) if (b.enabled && !b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        // Each object's activity is read when its turn comes, as an earlier script may change it.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>());

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
