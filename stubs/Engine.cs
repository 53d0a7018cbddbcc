// Stand-in for the Unity engine: the frame loop and level loading (host side), time, application,
// screen, player prefs, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    // Host side: what Unity's player does around the scripts.
    public static class Engine
    {
        internal class Pending { public MonoBehaviour behaviour; public string method; public float due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;
        static int pendingLevel = -1;

        // Builds level n in code; Application.LoadLevel(n) from a script calls it at the end of the frame.
        public static Action<int> levelLoader;
        // Set by Application.Quit(): the host stops.
        public static bool quitRequested;

        public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

        // Replaces every object of the old level with a fresh level n; Awake runs once it is built.
        public static void LoadLevel(int n)
        {
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            objects.Clear(); behaviours.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
            pendingLevel = -1;
            Application.loadedLevel = n;
            loading = true;
            try { if (levelLoader != null) levelLoader(n); }
            finally { loading = false; }
            foreach (GameObject o in objects.ToArray()) Awaken(o);
        }

        public static void Frame(float seconds)
        {
            Input.BeginFrame();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            Physics.SendEnterEvents(ref touching);

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.started) Call(b, "Update", null);

            Pending due;
            while ((due = invokes.Find(p => p.due <= Time.time)) != null)
            {
                invokes.Remove(due);
                if (!due.behaviour.destroyed) Call(due.behaviour, due.method, null);
            }

            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is Animation && ((Animation)c).enabled && o.activeInHierarchy) ((Animation)c).Advance(Time.deltaTime);

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.started) Call(b, "LateUpdate", null);

            GUI.drawn.Clear();
            // Unity calls OnGUI several times a frame, once per GUI event; this stub calls it
            // once.
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!Runs(b) || !b.started) continue;
                GUI.skin = null;
                GUI.matrix = new Matrix4x4();
                Call(b, "OnGUI", null);
            }

            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }

            Input.EndFrame();
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        internal static void RequestLevel(int n) { pendingLevel = n; }

        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        // Awake for the behaviours of an active object and its active children, once each.
        internal static void Awaken(GameObject o)
        {
            if (loading || !o.activeInHierarchy) return;
            foreach (Component c in o.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            }
            foreach (Transform child in o.transform.children.ToArray()) Awaken(child.gameObject);
        }

        // Calls a message method by name, public or not, with or without its one argument.
        internal static void Call(MonoBehaviour b, string method, object arg)
        {
            Type t = b.GetType();
            string key = t.FullName + ":" + method;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c); }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                return;
            }
            Component comp = (Component)obj;
            comp.gameObject.components.Remove(comp);
            if (comp is MonoBehaviour) behaviours.Remove((MonoBehaviour)comp);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        /// <summary>
        /// Settable here and Android unless changed; in Unity it is read-only and names the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800 and settable here; Unity reports the real screen size and does not
        /// let it be set.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 800;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only; Unity saves player prefs to disk between runs.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        // A texture for a file of that name in the Resources folder beside the assemblies, or null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, path + ".*").Length == 0) return null;
            // Gives a Texture2D whatever type is asked for, where Unity loads an asset of the
            // requested type.
            return new Texture2D { name = path };
        }
    }

    public static class Debug
    {
        // Where log lines go; the host may point it elsewhere.
        public static Action<string> output = Console.WriteLine;
        public static void Log(object message) { output(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Unity draws these lines in the Scene view; this stub draws nothing.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
