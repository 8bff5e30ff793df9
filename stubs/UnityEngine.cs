// Stand-in for the Unity engine (UnityEngine): the objects, components and services that the game's
// scripts call, doing their work in memory. Engine.cs steps the frames as the player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>True until the object is destroyed, as Unity's objects test.</summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).keptOnLoad = true;

        /// <summary>The first component of the type on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        /// <summary>Given typeof(RectTransform), the object's transform is a RectTransform, as a UI object's is.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Of the types given, only RectTransform is looked at, and only to choose the
            // transform; Unity's constructor also adds a component of each type, which here are
            // ignored.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Awaken(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Engine.FillSerializedFields(component);
            Engine.Awaken(this);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>This object's components and its active children's, depth first.</summary>
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0] :
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        /// <summary>Calls the method of that name on every script of the object, as Unity sends a message.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method of that name after the time, in scaled seconds.</summary>
        public void Invoke(string methodName, float time) => Engine.pending.Add(new Engine.Pending(this, methodName, null, time));

        public void CancelInvoke(string methodName) => Engine.pending.RemoveAll(p => p.owner == this && p.method == methodName);

        /// <summary>Runs the routine to its first yield now, then on in the frames its yields ask for.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Pending(this, null, routine, 0));
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;

        public Transform parent
        {
            get => parent_;
            set
            {
                parent_?.children.Remove(this);
                parent_ = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>World position; a parent's scale is not applied.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    }

    /// <summary>A UI object's transform; the anchored position is its local X and Y.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    /// <summary>A disabled collider takes no trigger contacts (Engine.TriggerEnter).</summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly Dictionary<string, bool> triggers = new Dictionary<string, bool>();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
        /// <summary>
        /// A trigger stays set here until overwritten, and GetBool reads it back; Unity's Animator
        /// clears a trigger when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => triggers[name] = true;
        public bool GetBool(string name) => triggers.GetValueOrDefault(name);
    }

    public sealed class AudioClip : Object { }

    /// <summary>Keeps each clip it played, in order; a disabled source plays nothing.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (isActiveAndEnabled)
                played.Add(clip);
        }
    }

    public sealed class Texture2D : Object
    {
        public readonly int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>The texture's pixels (blank) as a PNG file's bytes.</summary>
        public byte[] EncodeToPNG()
        {
            using MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(new byte[width * height * 4], width, height, ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        public static string identifier = "com.example.game";
        /// <summary>
        /// A persistentData folder under the system temp path, created when the class is first
        /// used; Unity gives a per-application folder that depends on the platform.
        /// </summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentData")).FullName;
        public static string lastOpenedURL;
        public static event Action lowMemory;

        public static void OpenURL(string url)
        {
            // Only logs the address and keeps it in lastOpenedURL; Unity hands it to the system to
            // open.
            Debug.Log("OpenURL " + url);
            lastOpenedURL = url;
        }

        internal static void RaiseLowMemory() => lowMemory?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>How often unused assets were unloaded.</summary>
        public static int unloadCount;
        /// <summary>
        /// Only counts the call and returns nothing; Unity's version returns an AsyncOperation and
        /// frees assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets() => unloadCount++;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent here never adds it; Unity adds the required
        /// component when a script that asks for it is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
