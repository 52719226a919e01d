// Stand-in for the Unity engine: the frame loop, scenes, time, input, saved settings and the cursor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's hook: registers scene builders, loads scenes and runs frames.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        internal static int frame;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        public static void Register(string scene, Action build) => builders[scene] = build;
        public static bool HasScene(string scene) => builders.ContainsKey(scene);

        static void Clear()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); destroys.Clear(); coroutines.Clear(); touching.Clear();
        }

        // Destroys every object and builds the named scene at once.
        public static void Load(string scene)
        {
            Clear();
            SceneName = scene;
            builders[scene]();
        }

        // Clears everything the stand-in keeps between runs: objects, time, input, saved settings.
        public static void Reset()
        {
            Clear();
            pendingScene = null; SceneName = null; QuitRequested = false;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Input.Clear(); PlayerPrefs.values.Clear(); AudioListener.volume = 1;
            Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();

        // Every object of the scene, for the host's look.
        public static IEnumerable<GameObject> Objects => Live();

        static List<Behaviour> Running() => Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.isActiveAndEnabled).ToList();

        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
                messages[key] = m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        // Runs one frame of the given length.
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            for (int pass = 0; pass < 10; pass++)
            {
                var fresh = Running().Where(b => !b.started).ToList();
                if (fresh.Count == 0) break;
                foreach (Behaviour b in fresh)
                    if (b.isActiveAndEnabled && !b.started) { b.started = true; Send(b, "Start"); }
            }
            bool moving = Time.deltaTime > 0;
            if (moving)
            {
                // FixedUpdate and physics run once per frame with a positive deltaTime here,
                // unlike Unity, which runs them on a fixed timestep that may fire zero or several
                // times in one frame.
                foreach (Behaviour b in Running()) if (b.started && b.isActiveAndEnabled) Send(b, "FixedUpdate");
                foreach (GameObject g in Live().Where(g => g.activeInHierarchy))
                    foreach (Component c in g.components.ToList())
                        if (c is Rigidbody body) body.Step();
                        else if (c is AI.NavMeshAgent agent && agent.enabled) agent.Step();
            }
            foreach (Behaviour b in Running()) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            RunCoroutines();
            foreach (Behaviour b in Running()) if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            if (moving) Physics.Triggers();

            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject g)
                {
                    foreach (GameObject part in g.Tree().ToList()) part.destroyed = true;
                    g.transform.SetParentRaw(null);
                }
                else d.obj.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);

            if (pendingScene != null) { string scene = pendingScene; pendingScene = null; Load(scene); }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.resumeAt > Time.time || co.frame == frame) continue;
                if (!co.Advance()) coroutines.Remove(co);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        None, E, I, L, M, O, P, R, T, Space, Escape, Plus, Minus, Alpha1, Alpha2, Alpha3,
        UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static float queuedScroll;

        /// <summary>
        /// The mouse stays at the screen centre here, unlike Unity, which reports the pointer's
        /// real position.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(Screen.width / 2, Screen.height / 2, 0);
        public static Vector2 mouseScrollDelta { get; private set; }
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("No touches on this machine");

        public static bool GetKey(KeyCode key) => down.Contains(key);
        /// <summary>
        /// GetKeyDown is true on every frame a key is down here, unlike Unity, where it is true
        /// only on the frame the key went down; Press holds a key for one frame, so the two agree
        /// for it.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

        // The host's setters: a pressed key is down for the next frame and up the one after.
        public static void Press(KeyCode key) => queued.Add(key);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void Scroll(float value) => queuedScroll = value;

        internal static void BeginFrame()
        {
            up.Clear(); up.UnionWith(down); down.Clear();
            down.UnionWith(queued); queued.Clear();
            mouseScrollDelta = new Vector2(0, queuedScroll); queuedScroll = 0;
        }

        internal static void Clear() { queued.Clear(); down.Clear(); up.Clear(); axes.Clear(); queuedScroll = 0; mouseScrollDelta = default; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        /// <summary>
        /// Save writes nothing and values live only in memory for the run, unlike Unity, which
        /// keeps them on disk between runs.
        /// </summary>
        public static void Save() { }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed here, unlike Unity, which reports the actual display or window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Quit only sets the flag the host checks, unlike a built Unity player, which exits.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
        /// <summary>
        /// DrawRay draws nothing here, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string scene;
        public float progress => Engine.pendingScene == scene ? 0.9f : 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The named scene is built at the end of the frame; an unknown name changes nothing.
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation { scene = sceneName };
        }
    }
}
