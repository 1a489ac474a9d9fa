// Stands in for the Unity engine, which is not here: objects, components and scripts, with only the
// members that the game's scripts, the host in example/ and the tests use. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        static bool IsNull(Object o) => o is null || o.destroyed;

        /// <summary>
        /// Clones the whole hierarchy with the serialized fields of its components. References to
        /// objects and components inside the original point at their clones.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var clones = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(original, clones);
            foreach (var pair in clones)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, clones);
            clone.name = original.name + "(Clone)";
            clone.transform.parent = parent;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            EngineHost.Wake(clone);
            return clone;
        }

        static GameObject CloneTree(GameObject original, Dictionary<object, object> clones)
        {
            var copy = new GameObject(original.name, null) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            clones[original] = copy;
            clones[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
                clones[c] = copy.Attach(c.GetType());
            foreach (Transform child in original.transform)
                CloneTree(child.gameObject, clones).transform.parent = copy.transform;
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> clones)
        {
            // Public fields marked NonSerialized are copied too, and a field holding a plain
            // serializable class still points at the original's instance, since Remap copies only
            // objects, arrays and lists; Unity's serializer skips the first and deep-copies the
            // second.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), clones));
        }

        static object Remap(object value, Dictionary<object, object> clones)
        {
            if (value is Object && clones.TryGetValue(value, out object clone))
                return clone;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), clones), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, clones));
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Destruction happens at once here and sends no OnDisable or OnDestroy, whereas Unity
        /// waits until the end of the frame and sends both; a Transform is silently left alone,
        /// where Unity reports an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.Detach();
                EngineHost.MarkDestroyed(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // A child object carries its whole root along here; Unity applies this only to root
            // objects.
            while (go.transform.parent is not null)
                go = go.transform.parent.gameObject;
            go.Detach();
            go.roots = EngineHost.keptRoots;
            go.roots.Add(go);
        }

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        /// <summary>
        /// Parents before children; hidden objects of the loaded scenes too when asked.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            EngineHost.All(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal List<GameObject> roots;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed &&
            (transform.parent is null ? roots != null : transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A new object belongs to the active scene.
        /// </summary>
        public GameObject(string name) : this(name, EngineHost.sceneRoots) { }

        internal GameObject(string name, List<GameObject> roots)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            this.roots = roots;
            roots?.Add(this);
        }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // Unity's serializer leaves a new component's public lists empty, not null.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            return c;
        }

        internal void Detach()
        {
            if (transform.parent is not null)
                transform.parent.children.Remove(transform);
            roots?.Remove(this);
            roots = null;
        }

        /// <summary>
        /// Activation sends only Awake here, as AddComponent does; Unity also sends OnEnable, and
        /// OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
                EngineHost.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach(typeof(T));
            if (c is MonoBehaviour b)
                EngineHost.Awake(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        /// <summary>
        /// Calls the named method, public or not, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no script defines passes silently here, whereas Unity's default
            // reports that the message had no receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                EngineHost.Send(b, methodName, value);
        }

        /// <summary>
        /// Only objects active in the hierarchy of the loaded scenes are found.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.All().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so turning a script off or on sends no OnDisable or OnEnable as
        /// Unity's property does; a disabled script only misses its Start and Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine to its first yield now; the rest goes on frame by frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            if (c.Step())
                coroutines.Add(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)EngineHost.Send(this, methodName));
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        float resumeAt;
        int frame;

        internal Coroutine(IEnumerator routine) => this.routine = routine;

        internal bool Due => Time.frameCount > frame && Time.time >= resumeAt - 0.0001f;

        internal bool Step()
        {
            if (!routine.MoveNext())
                return false;
            // Any yielded value other than WaitForSeconds only waits one frame here, a nested
            // Coroutine included; Unity waits for a yielded coroutine to finish.
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            frame = Time.frameCount;
            return true;
        }
    }

    /// <summary>
    /// Counts game time.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
