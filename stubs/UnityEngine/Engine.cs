// Stand-in for the engine (not the engine itself): the frame loop, messages, coroutines, scenes and the
// calls that host/ makes to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending { public MonoBehaviour owner; public string method; public double due; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double due; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double clock;
        static int frame, building;

        /// <summary>What the stand-ins print (scene loads, links, shares, ads, quit); host/ shows it.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static string CurrentScene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>The screen the cameras render to, and what OnGUI drew in the last frame.</summary>
        public static RenderTexture ScreenImage { get; private set; }
        public static readonly List<string> GuiLabels = new List<string>();

        internal static void Print(string line) => Output(line);

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;

        /// <summary>Loads a scene at once, as the engine loads the first one.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
                DestroyNow(root);
            CurrentScene = name;
            Print("scene: " + name);
            building++;
            try { builders[name](); }
            finally { building--; }
            foreach (GameObject root in SceneObjects().Where(g => g.transform.parent == null).ToList())
                Awaken(root);
        }

        /// <summary>Clears the whole world, time, input and pending work, for the next test.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            loads.Clear();
            GuiLabels.Clear();
            clock = 0;
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
            QuitRequested = false;
            CurrentScene = null;
        }

        /// <summary>Makes a root object a prefab: kept outside every scene until Instantiate copies it.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        internal static IEnumerable<GameObject> SceneObjects() =>
            objects.Where(g => !g.destroyed && !g.transform.root.gameObject.prefab);

        static IEnumerable<Behaviour> LiveBehaviours() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList()
                .Where(b => !b.destroyed && b.enabled && b.owner.activeInHierarchy);

        internal static void Awaken(GameObject go)
        {
            if (building > 0 || go.destroyed || go.transform.root.gameObject.prefab || !objects.Contains(go.transform.root.gameObject) || !go.activeInHierarchy) return;
            foreach (GameObject g in go.transform.Tree().Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToList())
                    if (!c.awoken && !c.destroyed)
                    {
                        c.awoken = true;
                        Call(c, "Awake", null);
                    }
        }

        /// <summary>One frame of the given length: Start, Update, coroutines, physics, animation, rendering, destroys, loads.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;

            List<Behaviour> fresh;
            while ((fresh = LiveBehaviours().Where(b => !b.started).ToList()).Count > 0)
                foreach (Behaviour b in fresh)
                    if (!b.started)
                    {
                        b.started = true;
                        Call(b, "Start", null);
                    }
            foreach (Behaviour b in LiveBehaviours().ToList())
                if (!b.destroyed && b.enabled && b.owner.activeInHierarchy) Call(b, "Update", null);

            foreach (Routine r in routines.ToList())
                if (r.frame != frame && (r.wait == null || r.wait is WaitForSeconds && clock >= r.due)) Resume(r);
            foreach (Pending p in invokes.Where(p => clock >= p.due).ToList())
            {
                invokes.Remove(p);
                if (p.owner) Call(p.owner, p.method, null);
            }

            Physics.Step(Time.deltaTime);
            foreach (Routine r in routines.Where(r => r.wait is WaitForFixedUpdate && r.frame != frame).ToList()) Resume(r);
            foreach (Behaviour b in LiveBehaviours().ToList())
            {
                if (b is Animator a) a.Advance(Time.deltaTime);
                if (b is AudioSource s) s.Advance(seconds);
                if (b is NavMeshAgent n) n.Advance(Time.deltaTime);
            }

            GuiLabels.Clear();
            ScreenImage = new RenderTexture(Screen.width, Screen.height) { content = "" };
            foreach (Camera cam in LiveBehaviours().OfType<Camera>().ToList())
            {
                var source = new RenderTexture(Screen.width, Screen.height) { content = "frame " + frame };
                foreach (Component c in cam.owner.components.ToList())
                    if (c is Behaviour b && b.enabled && FindMethod(c.GetType(), "OnRenderImage") != null)
                        Call(c, "OnRenderImage", new object[] { source, ScreenImage });
            }
            foreach (Behaviour b in LiveBehaviours().ToList())
                if (FindMethod(b.GetType(), "OnGUI") != null) Call(b, "OnGUI", null);

            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            routines.RemoveAll(r => !r.owner || !r.owner.owner.activeInHierarchy);
            Input.EndFrame();

            AsyncOperation load = loads.FirstOrDefault();
            if (load == null) return;
            if (!load.allowSceneActivation)
            {
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
                return;
            }
            loads.Remove(load);
            load.progress = 1;
            LoadScene(load.sceneName);
            load.isDone = true;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject part in g.transform.Tree().ToList())
                {
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                    objects.Remove(part);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.owner.components.Remove(c);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            r.frame = frame;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.body.Current;
            if (r.wait is WaitForSeconds w) r.due = clock + w.seconds;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Sends a message to one component, public or not; an exception is logged, as the engine does.</summary>
        internal static void Call(Component c, string name, object argument)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return;
            int count = m.GetParameters().Length;
            object[] args = argument is object[] many ? many : count == 0 ? null : new[] { argument };
            try { m.Invoke(c, args); }
            catch (Exception e) { LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void LogException(Exception e) => Debug.Log(e.ToString());

        /// <summary>Sends the phone's focus change to every behaviour that listens for it.</summary>
        public static void Focus(bool hasFocus)
        {
            foreach (Behaviour b in LiveBehaviours().ToList())
            {
                Call(b, "OnApplicationFocus", hasFocus);
                Call(b, "OnApplicationPause", !hasFocus);
            }
        }
    }

    public class Coroutine { }
    public class YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            if (log == null)
            {
                log = new StreamWriter("Player.log", false);
                AppDomain.CurrentDomain.ProcessExit += (s, e) => log.Flush();
            }
            log.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static void OpenURL(string url) => Engine.Print("url: " + url);

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Print("quit");
        }
    }

    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (System.IO.File.Exists(File))
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int cut = line.LastIndexOf('=');
                            if (cut > 0 && int.TryParse(line.Substring(cut + 1), out int v)) values[line.Substring(0, cut)] = v;
                        }
                }
                return values;
            }
        }

        static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The engine's social platform; the scripts only name the namespace.</summary>
    public interface ISocialPlatform { }
}

namespace UnityEngine.Rendering
{
    /// <summary>The engine's rendering namespace; the scripts only name it.</summary>
    public enum ShadowCastingMode { Off, On }
}
