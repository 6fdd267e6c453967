// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms, with only the members that the scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of all that the engine owns; in a condition it is false once null or destroyed.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>
        /// Puts a copy of a prefab into the scene at the position given. The copy's references to
        /// the original's own components and object, and to the prefab's other parts, point at copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<GameObject, GameObject>();
            GameObject copy = Engine.Copy(original, copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject made in copies.Values)
                foreach (Component c in made.components.ToList())
                    Engine.Call(c, "Awake");
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        internal bool kept, inScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            AddComponent<Transform>();
            if (inScene)
                Engine.Scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Adds a component; on a scene object its Awake runs at once.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            if (c is RectTransform)
                components[0] = c; // a UI object's RectTransform is its transform
            else
                components.Add(c);
            if (inScene)
                Engine.Call(c, "Awake");
            return c;
        }

        /// <summary>
        /// The first active scene object of that name, or null.
        /// </summary>
        public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        /// <summary>
        /// Calls the method of that name on every component that has one, with the value where it
        /// takes one; with no receiver it logs an error unless told not to.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToList())
                received |= Engine.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method of that name after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.Timers.Add((Time.time + time, this, methodName));

        /// <summary>
        /// Runs the routine to its first yield now, then one step a frame while this object lives
        /// and is active.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.Coroutines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class RectTransform : Transform
    {
        public Vector3 localPosition { get => position; set => position = value; }
    }
}
