// Stand-in for the Unity player loop: it is not Unity, only the plain part that a host program
// (the example, the tests) drives. It keeps the scene's objects in creation order, sends Awake,
// Start, FixedUpdate, Update, LateUpdate, OnDestroy and OnApplicationQuit by name, runs Invoke and
// delayed Destroy on simulated scaled time, loads registered scenes and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Runs each simulated frame in a fixed order: a requested scene load, the key swap, deltaTime,
    /// Start for behaviours not yet started, one FixedUpdate and physics step, queued events, Start
    /// again, Update, due invokes, LateUpdate, then due destroys. Objects, timers and scene
    /// builders live in the static lists below and are shared by every frame.
    /// </summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(double time, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        internal static List<(double time, Object obj)> destroys = new List<(double, Object)>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int? pendingScene;
        internal static int suspend;
        internal static double time;
        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        static readonly List<Action> events = new List<Action>();
        static readonly HashSet<string> shownErrors = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Simulated seconds of one frame (and of one physics step).</summary>
        public static float FrameStep = 0.02f;
        /// <summary>Set by Application.Quit: the host ends the run.</summary>
        public static bool QuitRequested;

        /// <summary>Registers a scene in build order.</summary>
        public static void AddScene(string name, Action build)
        {
            if (!scenes.Any(s => s.name == name)) scenes.Add((name, build));
        }

        /// <summary>The scene's objects in creation order.</summary>
        public static List<GameObject> All() { return objects.ToList(); }

        /// <summary>Drops every object, timer and key (no messages are sent) and reads the prefs file.</summary>
        public static void Reset(string prefsPath)
        {
            foreach (GameObject o in objects) MarkDestroyed(o);
            objects.Clear(); invokes.Clear(); destroys.Clear(); events.Clear(); keysNext.Clear();
            pendingScene = null; time = 0; Time.timeScale = 1; QuitRequested = false;
            PlayerPrefs.Load(prefsPath);
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void Key(KeyCode key) { keysNext.Add(key); }
        /// <summary>A tap or pointer event, handled in the next frame before Update (as the event system does).</summary>
        public static void Queue(Action action) { events.Add(action); }

        public static void Frame()
        {
            if (pendingScene.HasValue) LoadNow(pendingScene.Value);
            keysNow = keysNext; keysNext = new HashSet<KeyCode>();
            // Every frame lasts exactly FrameStep scaled by timeScale, unlike Unity, whose
            // deltaTime is the measured time of the frame.
            Time.deltaTime = FrameStep * Time.timeScale;
            StartPending();
            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate and one physics step, both using the frame's deltaTime,
                // run per frame. Unity instead steps at Time.fixedDeltaTime and may run none or
                // several per frame.
                Send("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            var now = events.ToList(); events.Clear();
            foreach (Action a in now) Guard(a, "event");
            StartPending();
            Send("Update");
            time += Time.deltaTime;
            // An invoked method may invoke again, so the due list is read anew each time.
            for (int i; (i = invokes.FindIndex(x => x.time <= time + 1e-6)) >= 0;)
            {
                var due = invokes[i];
                invokes.RemoveAt(i);
                if (due.target) Call(due.target, due.method);
            }
            Send("LateUpdate");
            foreach (var d in destroys.Where(d => d.time <= time + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            keysNow.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameStep)); i < n && !QuitRequested; i++) Frame();
        }

        internal static IEnumerable<Component> Components()
        {
            return objects.ToList().SelectMany(o => o.components.ToList()).Where(c => !c.destroyed);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Components().OfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        static void StartPending()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
                {
                    if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
                    b.started = any = true;
                    Call(b, "Start");
                }
            }
        }

        internal static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Live().ToList())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message, args);
        }

        internal static void SendTo(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && !b.destroyed) Call(b, message, arg);
        }

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is MonoBehaviour b) Call(b, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Awake(c);
            foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        static void Call(MonoBehaviour target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= args.Length);
                methods[(type, message)] = m;
            }
            if (m == null) return;
            Guard(() => m.Invoke(target, args.Take(m.GetParameters().Length).ToArray()), type.Name + "." + message);
        }

        // A script's exception is printed, as Unity's console does (once a scene), and the frame goes on.
        static void Guard(Action action, string where)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string text = e.GetType().Name + ": " + e.Message + " (" + where + ")";
                if (shownErrors.Add(text)) Console.WriteLine(text);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void LoadNow(int index)
        {
            pendingScene = null;
            foreach (GameObject o in objects.Where(o => !o.persistent && o.transform.parent == null).ToList()) DestroyNow(o);
            invokes.RemoveAll(i => !i.target);
            destroys.RemoveAll(d => !d.obj);
            shownErrors.Clear();
            int first = objects.Count;
            suspend++;
            try { scenes[index].build(); }
            finally { suspend--; }
            foreach (GameObject o in objects.Skip(first).ToList())
                if (o.activeInHierarchy) foreach (Component c in o.components.ToList()) Awake(c);
        }

        internal static void Quit()
        {
            Send("OnApplicationQuit");
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        /// <summary>The renderer's stand-in: the active objects as indented text.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (GameObject o in objects.Where(o => o.transform.parent == null)) Draw(o, 0, sb);
            return sb.ToString();
        }

        static void Draw(GameObject o, int depth, StringBuilder sb)
        {
            if (!o.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(o.name).Append(' ').Append(o.transform.position.ToString());
            foreach (Component c in o.components)
            {
                if (c is Text t) sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"');
                if (c is Image i) sb.Append(" image ").Append(i.color).Append(i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "");
                if (c is Button b) sb.Append(b.interactable ? " [button]" : " [button, disabled]");
                if (c is SpriteRenderer s) sb.Append(" sprite ").Append(s.color).Append(s.sortingOrder != 0 ? " order " + s.sortingOrder : "");
                if (c is Scrollbar bar) sb.Append(" scroll ").Append(bar.value.ToString("0.##", CultureInfo.InvariantCulture));
                if (c is MeshFilter f && f.mesh != null) sb.Append(" mesh ").Append(f.mesh.vertices.Length).Append(" vertices, ").Append(f.mesh.triangles.Length / 3).Append(" triangles");
                if (c is AudioSource a) sb.Append(a.isPlaying ? " audio playing" : " audio stopped");
            }
            sb.Append('\n');
            foreach (Transform child in o.transform.children) Draw(child.gameObject, depth + 1, sb);
        }
    }
}
