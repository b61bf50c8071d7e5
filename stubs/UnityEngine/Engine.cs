// Stand-in for Unity (UnityEngine): the engine loop, with the few members a host drives it by, and the
// engine services the scripts call: time, input, cursor, screen, GUI, physics, level loading, logging.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<int> Builder; // host: builds the objects of a build index
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> kept = new List<GameObject>(), doomed = new List<GameObject>();
        internal static int scene, loading = -1;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // host: a fresh engine with the scene of that build index loaded, as when the game starts
        public static void Start(int buildIndex)
        {
            objects.Clear(); kept.Clear(); doomed.Clear(); touching.Clear();
            loading = -1; Time.time = 0; Cursor.lockState = CursorLockMode.None;
            Input.held.Clear(); Input.Next();
            scene = buildIndex;
            Builder(buildIndex);
            Wake();
        }

        // host: an object kept out of the scene, as a prefab asset is
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // host: plays one frame in Unity's order
        public static void Frame()
        {
            Wake();
            SendAll("FixedUpdate");
            Triggers();
            SendAll("Update");
            SendAll("OnGUI");
            foreach (var g in doomed) Remove(g);
            doomed.Clear();
            if (loading >= 0) Load();
            Time.time += Time.deltaTime;
            Input.Next();
        }

        static void Load()
        {
            scene = loading;
            loading = -1;
            foreach (var g in objects.Where(o => o.transform.parent is null && !kept.Contains(o)).ToList()) Remove(g);
            Builder(scene);
            foreach (var g in kept.ToList()) Send(g, "OnLevelWasLoaded", scene);
            Wake();
        }

        // Awake, then Start, for the scripts not yet woken, and again for those that these create
        static void Wake()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Live<MonoBehaviour>().Where(b => !b.awoken)) { b.awoken = again = true; Send(b, "Awake"); }
                foreach (var b in Live<MonoBehaviour>().Where(b => !b.started)) { b.started = again = true; Send(b, "Start"); }
            }
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            kept.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
        }

        static void Triggers()
        {
            var colliders = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unlike Unity, no Rigidbody is needed: two sphere colliders within reach, one
                    // of them a trigger, count as touching.
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now) Touch(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
                Touch(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            Send(a.gameObject, message, b);
            Send(b.gameObject, message, a);
        }

        // the components of that type on active objects
        internal static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        static void SendAll(string message) { foreach (var b in Live<MonoBehaviour>()) Send(b, message); }
        static void Send(GameObject g, string message, object arg) { foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg); }

        // Unity's messages: a method of that name, public or private, called on enabled scripts of active objects
        static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Every message skips disabled scripts here, Awake and the trigger messages included.
            // Unity still calls Awake on a disabled script of an active object and sends trigger
            // messages to disabled scripts. Since Wake marks a script awoken before this check, a
            // script that is disabled when woken never gets Awake.
            if (method == null || !b.enabled || !b.gameObject.activeInHierarchy) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame advances time by this fixed step, whereas Unity's deltaTime varies with the
        /// frame.
        /// </summary>
        public static float time, deltaTime = 0.02f;
    }

    public enum KeyCode { A, D, F, S, W, Space, LeftShift, Escape }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(); // host: the keys held in this frame
        public static Vector2 mouse;                                  // host: the mouse's move in this frame
        public static Vector2? click;                                 // host: a click's screen point in this frame
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void Next() { before = new HashSet<KeyCode>(held); click = null; }
        static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => !held.Contains(Key(name)) && before.Contains(Key(name));
        /// <summary>
        /// Both read the same value here. In Unity, GetAxis smooths keyboard axes over time, while
        /// GetAxisRaw gives the raw −1, 0 or 1.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0),
            "Vertical" => (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0),
            "Mouse X" => mouse.x,
            "Mouse Y" => mouse.y,
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup."),
        };
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => Input.click is Vector2 p && position.Contains(p);
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Engine.Live<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0
                && Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f; // every collider is a sphere here
    }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        public bool GetBool(string name) => values.TryGetValue(name, out bool value) && value;
    }

    public class Light : Behaviour
    {
        public float shadowBias;
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { } // editor drawing
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.loading = index;
    }

    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}
