// Stand-in for the Unity player loop, Time, Input, Application, RenderSettings and Debug: not the engine,
// only what this project calls. Engine is the host's side: it holds the scene, its builders and the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        /// <summary>The host registers a builder for each scene by name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string LoadedScene { get; private set; }
        public static IEnumerable<GameObject> Objects => objects;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        public static void Load(string scene)
        {
            // Old objects are only flagged destroyed and dropped; no OnDisable or OnDestroy runs,
            // unlike Unity, which calls them on a scene change.
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            invokes.Clear();
            LoadedScene = scene;
            if (Scenes.TryGetValue(scene, out Action build))
            {
                build();
            }
            else
            {
                Debug.Log("No scene named " + scene + ": an empty scene is loaded");
            }
        }

        /// <summary>One frame: Start where due, Update, due invokes, LateUpdate, then rigidbodies move.</summary>
        public static void Frame()
        {
            Input.NextFrame();
            List<MonoBehaviour> scripts = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in scripts.Where(b => !b.started).ToList())
            {
                b.started = true;
                if (b) Call(b, "Start");
            }
            scripts.ForEach(b => { if (b) Call(b, "Update"); });
            Time.time += Time.deltaTime;
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.rate < 0 || !i.target) invokes.Remove(i);
                i.due += i.rate;
                if (i.target) Call(i.target, i.method);
            }
            scripts.ForEach(b => { if (b) Call(b, "LateUpdate"); });
            // Bodies move once per frame after LateUpdate, using the frame's deltaTime. Unity
            // instead moves them in fixed physics steps before Update.
            foreach (Rigidbody body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                body.Step(Time.deltaTime);
            }
        }

        /// <summary>Calls a script's method by name, public or private; an exception is logged, as Unity does.</summary>
        internal static bool Call(Component target, string methodName, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) return false;
            ParameterInfo[] p = m.GetParameters();
            try
            {
                if (p.Length == 1 && value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value))
                {
                    value = Convert.ChangeType(value, p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                }
                m.Invoke(target, p.Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        /// <summary>
        /// Fixed at a 60th of a second scaled by timeScale, unlike Unity, where deltaTime is the
        /// measured frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only six keys, unlike Unity's KeyCode, so down and up accept only these names.
        /// </summary>
        W, A, S, D, UpArrow, Space
    }

    public static class Input
    {
        static HashSet<KeyCode> downNext = new HashSet<KeyCode>(), upNext = new HashSet<KeyCode>();
        static HashSet<KeyCode> downNow = new HashSet<KeyCode>(), upNow = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => downNow.Contains(key);
        public static bool GetKeyUp(KeyCode key) => upNow.Contains(key);

        /// <summary>The host's key press or release, seen by GetKeyDown or GetKeyUp in the next frame.</summary>
        public static void SetKey(KeyCode key, bool down) => (down ? downNext : upNext).Add(key);

        internal static void NextFrame()
        {
            (downNow, downNext) = (downNext, new HashSet<KeyCode>());
            (upNow, upNext) = (upNext, new HashSet<KeyCode>());
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.Load(name);
        /// <summary>
        /// Only logs the address; unlike Unity, no page is opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class HideInInspector : Attribute
    {
    }
}
