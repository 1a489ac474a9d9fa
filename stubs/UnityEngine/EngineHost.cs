// Not a Unity API: the small part of the engine stand-in that the host drives. The host hands it
// the build's scenes, runs frames and presses the mouse; it keeps the loaded objects and calls the
// scripts' messages (Awake, Start, Update, coroutines) in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// The file that PlayerPrefs keeps its values in.
        /// </summary>
        public static string PlayerPrefsPath = "PlayerPrefs.json";

        /// <summary>
        /// Set by Application.Quit: the host stops.
        /// </summary>
        public static bool quit;

        internal static readonly Dictionary<int, (string name, Action fill)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly List<GameObject> sceneRoots = new List<GameObject>(), keptRoots = new List<GameObject>();
        internal static int activeScene;
        internal static int? pending;
        internal static bool mouseDown;
        internal static Vector3 mousePosition;
        static bool loading;
        static double elapsed;

        /// <summary>
        /// A scene of the build: the code that fills it with its objects, as a scene file would.
        /// </summary>
        public static void AddScene(string name, int buildIndex, Action fill) => scenes[buildIndex] = (name, fill);

        /// <summary>
        /// Starts the game afresh at the named scene: every object, kept ones too, goes.
        /// </summary>
        public static void Boot(string scene)
        {
            foreach (GameObject root in sceneRoots.Concat(keptRoots).ToList())
                Object.Destroy(root);
            quit = false;
            Load(BuildIndex(scene));
        }

        /// <summary>
        /// Takes an object out of the scene: a prefab or another asset, never found nor woken.
        /// </summary>
        public static void Asset(GameObject go) => go.Detach();

        /// <summary>
        /// One frame: pending Starts, then Updates, then coroutines, then a pending scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            elapsed += seconds;
            Time.time = (float)elapsed;
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b))
                    Send(b, "Update");
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!b.destroyed && b.gameObject.activeInHierarchy && c.Due && !c.Step())
                        b.coroutines.Remove(c);
            if (pending.HasValue)
                Load(pending.Value);
        }

        /// <summary>
        /// The mouse pressed at a screen point for one frame.
        /// </summary>
        public static void Press(Vector2 point, float seconds)
        {
            mousePosition = point;
            mouseDown = true;
            Frame(seconds);
            mouseDown = false;
        }

        internal static int BuildIndex(string name) =>
            scenes.FirstOrDefault(s => string.Equals(s.Value.name, name, StringComparison.OrdinalIgnoreCase), new(-1, default)).Key;

        static void Load(int index)
        {
            pending = null;
            foreach (GameObject root in sceneRoots.ToList())
                Object.Destroy(root);
            activeScene = index;
            loading = true;
            scenes[index].fill();
            loading = false;
            foreach (GameObject root in sceneRoots.ToList())
                Wake(root);
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>
        /// Awake for the scripts of an object that is now active in the hierarchy, and its children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Awake(b);
            foreach (Transform child in go.transform)
                Wake(child.gameObject);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!loading && !b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Every object active in the hierarchy of the loaded scenes, or every one of them, parents
        /// before children.
        /// </summary>
        internal static IEnumerable<GameObject> All(bool includeInactive = false) =>
            sceneRoots.Concat(keptRoots).ToList().SelectMany(root => Walk(root, includeInactive));

        static IEnumerable<GameObject> Walk(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy)
                yield break;
            yield return go;
            foreach (Transform child in go.transform)
                foreach (GameObject g in Walk(child.gameObject, includeInactive))
                    yield return g;
        }

        static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

        /// <summary>
        /// Calls a script's method by name, public or not. As in Unity, an exception in a script is
        /// logged and the game goes on.
        /// </summary>
        internal static object Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }
    }
}
