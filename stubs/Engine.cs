// Stand-in for the host's part of the Unity engine, which Unity does and no script calls: the scene,
// the player loop (Awake, Start, FixedUpdate, Update, Invoke and coroutines), trigger contacts,
// visibility, the low-memory warning, a scene load's serialized fields and clearing the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> pending = new List<Pending>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static double time;

        /// <summary>An Invoke (method) or a coroutine (routine) waiting for its time and a later frame.</summary>
        internal sealed class Pending
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly IEnumerator routine;
            internal double due;
            internal int frame;

            internal Pending(MonoBehaviour owner, string method, IEnumerator routine, float delay)
            {
                this.owner = owner;
                this.method = method;
                this.routine = routine;
                due = time + delay;
                frame = Engine.frame;
            }
        }

        /// <summary>One frame: Start for new scripts, then FixedUpdate, Update, due Invokes and coroutines.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.realtimeSinceStartup += deltaTime;
            time += Time.deltaTime;
            foreach (MonoBehaviour script in Running().Where(s => !s.started && !s.destroyed))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour script in Running())
                    if (script.isActiveAndEnabled && !script.destroyed)
                        Call(script, message);
            foreach (Pending due in pending.Where(p => p.due <= time + 1e-5 && p.frame < frame).OrderBy(p => p.due).ToList())
            {
                if (!pending.Remove(due))
                    continue;
                if (due.routine != null)
                {
                    if (due.owner.gameObject.activeInHierarchy)
                        Resume(due);
                }
                else if (!Call(due.owner, due.method))
                    Debug.Log("Trying to Invoke method: " + due.owner.GetType().Name + "." + due.method + " couldn't be called.");
            }
        }

        /// <summary>Steps frames of the given length (0.02 s by default) until the seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
                Step(deltaTime);
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();

        /// <summary>Sends OnTriggerEnter to each collider's object, naming the other collider, while both colliders are on.</summary>
        public static void TriggerEnter(Collider a, Collider b) => Contact("OnTriggerEnter", a, b);

        public static void TriggerExit(Collider a, Collider b) => Contact("OnTriggerExit", a, b);

        static void Contact(string message, Collider a, Collider b)
        {
            if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return;
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        /// <summary>A camera began to see the object's renderer.</summary>
        public static void BecameVisible(GameObject target) => target.SendMessage("OnBecameVisible");

        public static void LowMemory() => Application.RaiseLowMemory();

        /// <summary>Sets serialized fields, given as name, value pairs, private ones included, as a scene load does before Awake.</summary>
        public static T Set<T>(T component, params object[] fields) where T : Component
        {
            for (int i = 0; i < fields.Length; i += 2)
                Fields(component.GetType()).First(f => f.Name == (string)fields[i]).SetValue(component, fields[i + 1]);
            return component;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, as loading a new scene does.</summary>
        public static void Clear()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList())
                Destroy(o);
        }

        internal static void Destroy(Object target)
        {
            if (target is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList())
                    Destroy(child.gameObject);
                gameObject.transform.parent = null;
                objects.Remove(gameObject);
                foreach (Component component in gameObject.components.ToList())
                    Destroy(component);
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                pending.RemoveAll(p => p.owner == component);
            }
            target.destroyed = true;
        }

        /// <summary>Awake, once, for each script of an active object and of its active children.</summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (Transform child in gameObject.transform.children.ToList())
                Awaken(child.gameObject);
        }

        /// <summary>Runs a coroutine to its next yield and queues it for the time or frame that the yield asks.</summary>
        internal static void Resume(Pending routine)
        {
            if (!routine.routine.MoveNext())
                return;
            WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
            routine.due = time + (wait?.seconds ?? 0);
            routine.frame = frame;
            pending.Add(routine);
        }

        /// <summary>As Unity's serializer does, leaves no UnityEvent or array field of a script null.</summary>
        internal static void FillSerializedFields(Component component)
        {
            foreach (FieldInfo field in Fields(component.GetType()).Where(f => f.GetValue(component) == null))
            {
                if (field.FieldType == typeof(UnityEvent))
                    field.SetValue(component, new UnityEvent());
                else if (field.FieldType.IsArray)
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
        }

        static IEnumerable<FieldInfo> Fields(Type type) =>
            Hierarchy(type).SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));

        static IEnumerable<Type> Hierarchy(Type type)
        {
            for (; type != null; type = type.BaseType)
                yield return type;
        }

        /// <summary>Calls a script's method by name, private ones and those of base classes included, the most derived first.</summary>
        internal static bool Call(MonoBehaviour script, string name, object argument = null)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = Hierarchy(type)
                    .Select(t => t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .FirstOrDefault(m => m != null);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
            return method != null;
        }
    }
}
