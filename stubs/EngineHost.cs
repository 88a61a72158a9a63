// Stand-in for the engine's player loop: the host builds scenes and prefabs and drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>
        /// Each Frame advances time by this fixed sixtieth of a second times timeScale, unlike
        /// Unity, which advances by the real time a frame took.
        /// </summary>
        internal const float Step = 1f / 60f;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour b, string m, double due)> s_Invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object o, double due)> s_Destroys = new List<(Object, double)>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<GameObject> s_Build;
        static bool s_BuildDormant;
        static string s_PendingScene;
        internal static double s_Time;
        internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_PressNext = new HashSet<KeyCode>();

        public static List<Touch> Touches { get; } = new List<Touch>();
        public static Dictionary<string, float> Axes { get; } = new Dictionary<string, float>();
        public static string CurrentScene { get; private set; }

        public static void Reset()
        {
            foreach (var go in s_Objects.Concat(s_Prefabs.Values))
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_Destroys.Clear();
            s_Scenes.Clear(); s_Prefabs.Clear(); Resources.s_Cache.Clear();
            s_Build = null; s_PendingScene = null; CurrentScene = null;
            s_Time = 0; Time.time = 0; Time.deltaTime = Step; Time.frameCount = 0; Time.timeScale = 1;
            s_Down.Clear(); s_PressNext.Clear(); Touches.Clear(); Axes.Clear();
            PlayerPrefs.Drop();
        }

        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
        public static GameObject RegisterPrefab(string name, Func<GameObject> build) { return s_Prefabs[name] = Prefab(build); }
        public static GameObject Prefab(Func<GameObject> build)
        {
            var h = Build(build, true, null, out _);
            h.m_Builder = build;
            return h;
        }

        public static void StartScene(string name) { LoadSceneNow(name); }
        internal static void LoadScene(string name) { s_PendingScene = name; }
        static void LoadSceneNow(string name)
        {
            foreach (var go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.parent is null && !go.m_Kept) DestroyNow(go);
            CurrentScene = name;
            s_Scenes.TryGetValue(name, out var build);
            Build(() => { build?.Invoke(); return null; }, false, null, out var made);
            Debug.Log("Scene loaded: " + name);
            WakeAll(made);
        }

        public static void Run(float seconds) { for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame(); }
        public static void PressKey(KeyCode key) { s_PressNext.Add(key); }

        /// <summary>
        /// Calls no FixedUpdate at all, unlike Unity's player loop, which runs fixed physics steps
        /// before Update.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            s_Time += Time.deltaTime; Time.time = (float)s_Time;
            (s_Down, s_PressNext) = (s_PressNext, s_Down);
            s_PressNext.Clear();

            var all = Behaviours().ToArray();
            foreach (var b in all)
                if (!b.m_Destroyed && b.m_Awoken && !b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    if (Call(b, "Start") is IEnumerator e) StartCoroutine((MonoBehaviour)b, e);
                }
            foreach (var b in all) if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (var b in all) if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            RenderImages();
            RunCoroutines(true);
            // Queued destroys take effect only here, after LateUpdate, OnRenderImage and
            // end-of-frame coroutines, whereas Unity carries out delayed destruction before
            // rendering.
            foreach (var d in s_Destroys.ToArray())
                if (d.due <= s_Time + 1e-6) { s_Destroys.Remove(d); DestroyNow(d.o); }
            if (s_PendingScene != null) { var n = s_PendingScene; s_PendingScene = null; LoadSceneNow(n); }
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<Behaviour>());
        }

        /// <summary>
        /// The textures passed to OnRenderImage are blank and nothing is drawn, unlike Unity, where
        /// the source holds the camera's rendered image.
        /// </summary>
        static void RenderImages()
        {
            RenderTexture src = null, dst = null;
            foreach (var g in s_Objects.ToArray())
                if (!g.m_Destroyed && g.activeInHierarchy && g.GetComponent<Camera>() != null)
                    foreach (var b in g.m_Components.OfType<Behaviour>().ToArray())
                        if (b.enabled && FindMethod(b.GetType(), "OnRenderImage", 2) != null)
                        {
                            src = src ?? new RenderTexture(Screen.width, Screen.height, 0);
                            dst = dst ?? new RenderTexture(Screen.width, Screen.height, 0);
                            Call(b, "OnRenderImage", src, dst);
                        }
        }

        // ---- objects and life cycle ----
        internal static void Created(GameObject go)
        {
            if (s_Build != null) { s_Build.Add(go); go.m_Dormant = s_BuildDormant; }
            if (!go.m_Dormant) s_Objects.Add(go);
        }
        internal static void Added(Component c)
        {
            if (s_Build == null && c is Behaviour b && !c.gameObject.m_Dormant && c.gameObject.activeInHierarchy) WakeOne(b);
        }
        internal static IEnumerable<Object> LiveObjects(Type t)
        {
            foreach (var g in s_Objects.ToArray())
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.m_Components) if (t.IsInstanceOfType(c)) yield return c;
            }
        }

        static GameObject Build(Func<GameObject> build, bool dormant, Action<GameObject> place, out List<GameObject> made)
        {
            var outer = s_Build; var outerDormant = s_BuildDormant;
            s_Build = made = new List<GameObject>();
            s_BuildDormant = dormant || (outer != null && outerDormant);
            GameObject root;
            try { root = build(); place?.Invoke(root); Fill(made); }
            finally { s_Build = outer; s_BuildDormant = outerDormant; }
            if (outer != null) { outer.AddRange(made); made.Clear(); }
            return root;
        }
        static void WakeAll(List<GameObject> made) { foreach (var g in made) Wake(g, false); }

        internal static void Wake(GameObject go, bool deep = true)
        {
            if (s_Build != null || go.m_Dormant || go.m_Destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.m_Components.ToArray()) if (c is Behaviour b) WakeOne(b);
            if (deep) foreach (var t in go.transform.m_Children.ToArray()) Wake(t.gameObject);
        }
        static void WakeOne(Behaviour b)
        {
            if (b.m_Destroyed) return;
            if (!b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.m_OnEnabled && !b.m_Destroyed && b.gameObject.activeInHierarchy) { b.m_OnEnabled = true; Call(b, "OnEnable"); }
        }
        internal static void SetEnabled(Behaviour b)
        {
            if (b.enabled) { if (b.m_Awoken && b.gameObject.activeInHierarchy) WakeOne(b); }
            else if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
        }
        internal static void Sleep(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (c is Behaviour b && b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
                if (c is MonoBehaviour m) m.StopAllCoroutines();
            }
            foreach (var t in go.transform.m_Children.ToArray()) Sleep(t.gameObject);
        }
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (wasActive && !now) Sleep(go);
            else if (!wasActive && now) Wake(go);
        }

        internal static void QueueDestroy(Object o, float t) { s_Destroys.Add((o, s_Time + t)); }
        internal static void DestroyNow(Object o)
        {
            // Destroying a Transform is silently skipped here; Unity also refuses it but logs an
            // error.
            if (o.m_Destroyed || o is Transform) return;
            if (o is GameObject go)
            {
                go.transform.parent?.m_Children.Remove(go.transform);
                DestroyTree(go);
                return;
            }
            if (o is Component c) { Unhook(c); c.gameObject.m_Components.Remove(c); }
            o.m_Destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray()) Unhook(c);
            foreach (var t in go.transform.m_Children.ToArray()) DestroyTree(t.gameObject);
            foreach (var c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }
        static void Unhook(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
            if (b.m_Awoken) Call(b, "OnDestroy");
        }
        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            if (go.transform.parent is null) go.m_Kept = true;
            else Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) throw new ArgumentException("Instantiate: not a GameObject or Component: " + original);
            // Only objects made by a registered prefab builder can be copied, unlike Unity's
            // Instantiate, which clones any object, including scene objects and ones built at run
            // time.
            var build = src.m_Builder ?? throw new NotSupportedException("Instantiate: only prefabs are copied: " + src.name);
            var root = Build(build, false, r => { if (!(parent is null)) r.transform.SetParent(parent, false); }, out var made);
            root.name = src.name + "(Clone)";
            root.m_Builder = src.m_Builder;
            WakeAll(made);
            return original is Component oc ? (Object)root.GetComponent(oc.GetType()) : root;
        }

        // ---- reflection calls ----
        static MethodInfo FindMethod(Type t, string name, int argc)
        {
            if (s_Methods.TryGetValue((t, name, argc), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return s_Methods[(t, name, argc)] = m;
        }
        internal static object Call(Component c, string name, params object[] args)
        {
            var m = FindMethod(c.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour b, string m, float t) { s_Invokes.Add((b, m, s_Time + t)); }
        static void RunInvokes()
        {
            foreach (var i in s_Invokes.ToArray())
            {
                if (!s_Invokes.Remove(i) || !i.b) continue;
                if (i.due > s_Time + 1e-6) { s_Invokes.Add(i); continue; }
                Call(i.b, i.m);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(c);
            Resume(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in s_Coroutines.ToArray())
                if (c.m_Owner == (object)owner && which(c)) { c.m_Done = true; s_Coroutines.Remove(c); }
        }
        static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more)
            {
                c.m_Done = true; s_Coroutines.Remove(c);
                foreach (var p in s_Coroutines.ToArray()) if (p.m_Wait == c && !p.m_Done) Resume(p);
                return;
            }
            var y = c.m_Wait = c.m_Routine.Current;
            c.m_Frame = Time.frameCount;
            if (y is WaitForSeconds w) c.m_Until = s_Time + w.m_Seconds;
            else if (y is IEnumerator e && !(y is CustomYieldInstruction)) c.m_Wait = StartCoroutine(c.m_Owner, e);
        }
        static bool Ready(Coroutine c, bool endOfFrame)
        {
            var y = c.m_Wait;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (y is WaitForSeconds) return c.m_Frame < Time.frameCount && s_Time + 1e-6 >= c.m_Until;
            if (y is Coroutine k) return k.m_Done;
            if (y is CustomYieldInstruction ci) return !ci.keepWaiting;
            if (y is AsyncOperation a) return a.isDone;
            // Any yielded object with a bool isDone property is polled until it is true, unlike
            // Unity, which treats an unknown yielded object as a one-frame wait.
            if (y?.GetType().GetProperty("isDone")?.GetValue(y) is bool done) return done;
            return c.m_Frame < Time.frameCount;
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (!c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy) { c.m_Done = true; s_Coroutines.Remove(c); continue; }
                if (Ready(c, endOfFrame)) Resume(c);
            }
        }
    }
}
