// Stand-in for the game engine's player loop and services (UnityEngine): the scene's objects,
// frames, Invoke timers, coroutines, Time, Debug, Random, PlayerPrefs and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: what the engine does on its own, driven by the start and the tests.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<GameObject> Destroyed = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour owner, string method)> Timers = new List<(float, MonoBehaviour, string)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> Coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>
        /// A prefab: an object outside the scene that Instantiate copies into it.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>
        /// One frame of that many seconds: Start where due, Update on every enabled behaviour of
        /// every active object, due Invokes, one step of each coroutine, then destruction.
        /// </summary>
        public static void Frame(float seconds)
        {
            Flush();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Behaviour> live = Scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
            foreach (Behaviour b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Behaviour b in live)
                if (b && b.enabled && b.gameObject.activeSelf)
                    Call(b, "Update");
            foreach (var timer in Timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                Timers.Remove(timer);
                if (timer.owner)
                    Call(timer.owner, timer.method);
            }
            foreach (var c in Coroutines.ToList())
                if (!c.owner || !c.owner.gameObject.activeSelf || !c.routine.MoveNext())
                    Coroutines.Remove(c);
            Flush();
        }

        /// <summary>
        /// A trigger contact: each object gets OnTriggerEnter, then OnTriggerStay, with the other's
        /// collider.
        /// </summary>
        public static void Contact(GameObject one, GameObject other)
        {
            foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay" })
            {
                one.SendMessage(message, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                other.SendMessage(message, one.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Empties the scene, kept objects too, and the timers, as at a new start of the engine.
        /// </summary>
        public static void Reset()
        {
            Scene.ToList().ForEach(DestroyNow);
            Destroyed.Clear();
            Timers.Clear();
            Coroutines.Clear();
            Time.timeScale = 1;
            Time.time = 0;
        }

        static void Flush()
        {
            Destroyed.ForEach(DestroyNow);
            Destroyed.Clear();
        }

        internal static void DestroyNow(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            Scene.Remove(g);
        }

        /// <summary>
        /// Calls a method by name, public or not, with the value where it takes one; false when
        /// the object has no such method. A script's exception, or a value of the wrong type, is
        /// logged and the game goes on.
        /// </summary>
        internal static bool Call(object target, string method, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo[] found))
                methods[(type, method)] = found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == method && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).ToArray();
            MethodInfo chosen = value == null ? found.FirstOrDefault(m => m.GetParameters().Length == 0) : found.LastOrDefault();
            if (chosen == null)
                return false;
            try
            {
                chosen.Invoke(target, chosen.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogError(method + " does not take that value: " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Copies an object and its components field by field; references to the original and
        /// to the prefab's parts (objects outside the scene) point at their copies.
        /// </summary>
        internal static GameObject Copy(GameObject original, Dictionary<GameObject, GameObject> copies)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copies[original] = copy;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                Component made = c.Copy();
                made.gameObject = copy;
                copy.components.Add(made);
            }
            foreach (Component made in copy.components)
                for (Type t = made.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(made);
                        GameObject owner = value as GameObject ?? (value as Component)?.gameObject;
                        if (owner == null || owner.inScene)
                            continue;
                        GameObject target = copies.TryGetValue(owner, out GameObject done) ? done : Copy(owner, copies);
                        f.SetValue(made, value is GameObject ? target : target.components[owner.components.IndexOf((Component)value)]);
                    }
            return copy;
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    /// <summary>
    /// Saved int values, kept in PlayerPrefs.txt in the working folder and read back on the next run.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => Values[key] = value;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));

        public static void DeleteAll() => Values.Clear();
    }

    public class AsyncOperation { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Stand-in only: the builder of each scene, registered by the start.
        /// </summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        /// <summary>
        /// Destroys every scene object not kept by DontDestroyOnLoad, then builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Scene.Where(g => !g.kept).ToList().ForEach(Engine.DestroyNow);
            if (Builders.TryGetValue(sceneName, out Action build))
                build();
            else
                Debug.Log("Scene " + sceneName + " has no builder here: the scene is empty");
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
