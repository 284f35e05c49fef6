// A plain stand-in for the Unity engine: the scene, the frame loop that plays the host's part, and
// Time, Input, SceneManager, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's calls: build prefabs, run frames, start from an empty scene.</summary>
    public static class Host
    {
        /// <summary>Called with the scene's name after a load, to build what that scene holds.</summary>
        public static Action<string> sceneLoaded;

        /// <summary>Makes go and its children a prefab: no Awake, Start, Update or trigger, and Find does not see it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            Engine.MakePrefab(go);
            return go;
        }

        /// <summary>Empties the scene and resets time, input and the pending work; the scene is named sceneName.</summary>
        public static void Clear(string sceneName = "")
        {
            foreach (GameObject go in Engine.scene.ToArray()) Engine.Kill(go);
            Engine.Reset();
            Engine.now = 0;
            Engine.sceneName = sceneName;
            Time.timeScale = 1;
            Time.time = 0;
            Input.Clear();
            Application.openedURL = null;
            Application.quitRequested = false;
        }

        public static void Frame()
        {
            Engine.Frame();
        }

        /// <summary>Runs as many frames as the seconds take at 60 frames a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 1e-4); i > 0; i--) Engine.Frame();
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static double now;
        static int frame;
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Register(GameObject go) { scene.Add(go); }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return scene.Where(go => !go.destroyed);
        }

        internal static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            scene.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        internal static void Reset()
        {
            invokes.Clear();
            destroys.Clear();
            coroutines.Clear();
            touching.Clear();
            pendingScene = null;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            Call(mb, "Awake");
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add((mb, method, now + time));
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add((obj, t > 0 ? now + t : -1));
        }

        static MethodInfo Find(Type type, string name, Type arg)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, arg == null ? Type.EmptyTypes : new[] { arg }, null);
            return methods[(type, name)] = m;
        }

        static object Call(MonoBehaviour mb, string name, Collider2D arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name, arg == null ? null : typeof(Collider2D));
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, arg == null ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static bool Alive(Component c)
        {
            return !c.destroyed && !c.gameObject.destroyed && !c.gameObject.isPrefab;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return LiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Frame()
        {
            frame++;
            now += Time.deltaTime;
            Time.time = (float)now;
            // 1. pending Starts
            Starts();
            // 2. the physics step: rigidbodies, then the trigger messages
            foreach (GameObject go in LiveObjects().ToList())
                foreach (Rigidbody2D rb in go.GetComponents<Rigidbody2D>())
                    go.transform.position += (Vector3)rb.velocity * Time.deltaTime;
            Triggers();
            // 3. Update, after the Starts of objects made by the trigger messages
            Starts();
            foreach (MonoBehaviour mb in Behaviours())
                if (Alive(mb) && mb.enabled && mb.started) Call(mb, "Update");
            // 4. coroutines, from the frame after they began
            foreach (var co in coroutines.ToArray())
                if (!Alive(co.owner) || co.frame < frame && !co.routine.MoveNext()) coroutines.Remove(co);
            // 5. due Invokes and Destroys
            foreach (var inv in invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(inv);
                if (Alive(inv.target)) Call(inv.target, inv.method);
            }
            foreach (var d in destroys.Where(d => d.due <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                if (d.target is GameObject go) Kill(go);
                else if (d.target is Component c && !(c is Transform)) c.destroyed = true;
            }
            Input.EndFrame();
            // 6. a pending scene load
            if (pendingScene != null)
            {
                string name = pendingScene;
                foreach (GameObject go in scene.ToArray()) Kill(go);
                Reset();
                sceneName = name;
                Host.sceneLoaded?.Invoke(name);
            }
        }

        /// <summary>Runs the pending Starts, and those of the objects that they make.</summary>
        static void Starts()
        {
            for (List<MonoBehaviour> pending; (pending = Behaviours().Where(mb => Alive(mb) && mb.enabled && !mb.started).ToList()).Count > 0;)
                foreach (MonoBehaviour mb in pending)
                    if (Alive(mb) && mb.enabled && !mb.started)
                    {
                        mb.started = true;
                        // After this first step, the routine advances once per frame. Its yielded
                        // values are ignored, unlike Unity, which waits for instructions such as
                        // WaitForSeconds.
                        if (Call(mb, "Start") is IEnumerator routine && routine.MoveNext()) coroutines.Add((mb, routine, frame));
                    }
        }

        internal static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.Detach();
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            scene.Remove(go);
        }

        static void Triggers()
        {
            var colliders = LiveObjects().SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    // Enter and Stay messages go to every overlapping pair of enabled colliders,
                    // with no OnTriggerExit2D. Unity also requires isTrigger and a Rigidbody2D on
                    // one of the pair, and it sends Exit when the pair separates.
                    string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>()) Call(mb, message, b);
                    foreach (MonoBehaviour mb in b.GetComponents<MonoBehaviour>()) Call(mb, message, a);
                }
            touching = now;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>
        /// deltaTime is always a sixtieth of a second times timeScale, unlike Unity, where it
        /// follows the real length of each frame.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouseDown;

        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// Only the left button (0) can report a press here. Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        /// <summary>The host presses (true) or releases (false) a key for the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }

        /// <summary>The host clicks the left button at a screen position for the next frame.</summary>
        public static void Click(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            mouseDown = true;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>The last URL opened: it stands in for the phone's store app.</summary>
        public static string openedURL;
        /// <summary>Set by Quit, for the host to stop.</summary>
        public static bool quitRequested;

        /// <summary>
        /// The URL is only printed and stored for the host. Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            openedURL = url;
        }

        /// <summary>
        /// Quit only raises the flag. Unity closes the running player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame: the scene's objects are destroyed and the host builds the new one.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
