// Stand-in for the engine's player loop, as the host (example/ and tests/) drives it: scenes built
// in code, frames of game time, invokes, destroys, level loads, taps and touches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        class InvokeEntry
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
            public float Rate;
            public bool Cancelled;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static List<Action> later = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        static long serial;
        internal static string pendingLoad;

        /// <summary>Labels drawn by GUI.Label in the last frame.</summary>
        public static List<string> Labels = new List<string>();
        /// <summary>Every line printed through Debug.Log since the last Reset.</summary>
        public static List<string> Log = new List<string>();
        /// <summary>Whether the current pointer event is aimed at a UI control.</summary>
        public static bool PointerOverUI;
        /// <summary>Set to false to keep Debug.Log lines off the console.</summary>
        public static bool Echo = true;

        public static void Scene(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static IEnumerable<GameObject> All
        {
            get { return Objects.Where(go => !go.IsDestroyed).ToList(); }
        }

        public static GameObject Find(string name)
        {
            return Objects.FirstOrDefault(go => !go.IsDestroyed && go.name == name);
        }

        /// <summary>Loads a scene at once, as a level load does at the end of a frame.</summary>
        public static void Load(string sceneName)
        {
            Action build;
            if (!builders.TryGetValue(sceneName, out build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // Every root object is destroyed, and its children with it, with no exception for
            // objects that Unity keeps through DontDestroyOnLoad.
            foreach (GameObject go in Objects.Where(go => go.transform.parent == null).ToList())
                DestroyNow(go);
            Objects.RemoveAll(go => go.IsDestroyed);
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevelName = sceneName;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in Objects.ToList())
                if (go.activeInHierarchy) Activated(go);
        }

        public static void Frame(float dt = 0.02f)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            List<Action> now = later;
            later = new List<Action>();
            foreach (Action a in now) Guard(a);

            StartPending();

            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) CallNamed(b, "Update");

            if (Time.timeScale > 0)
            {
                foreach (InvokeEntry e in invokes.Where(e => e.Due <= Time.time).OrderBy(e => e.Due).ToList())
                {
                    if (e.Cancelled || e.Target.IsDestroyed) continue;
                    if (e.Rate < 0)
                    {
                        e.Cancelled = true;
                        invokes.Remove(e);
                    }
                    else
                        e.Due += Math.Max(e.Rate, 0.0001f);
                    MethodInfo m = FindMethod(e.Target.GetType(), e.Method, 0);
                    if (m == null)
                        Debug.Log("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Method + " couldn't be called.");
                    else
                        Call(e.Target, m, null);
                }
            }

            Labels = new List<string>();
            // OnGUI gets two passes, like Unity's layout and repaint, but none of the extra calls
            // Unity makes for input events.
            for (int pass = 0; pass < 2; pass++)
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.isActiveAndEnabled) CallNamed(b, "OnGUI");

            // Queued destroys run only after OnGUI, so this frame's OnGUI still sees those
            // objects; Unity destroys them after the Update loop, before rendering.
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Objects.RemoveAll(go => go.IsDestroyed);

            if (pendingLoad != null)
            {
                string sceneName = pendingLoad;
                pendingLoad = null;
                Load(sceneName);
            }
        }

        /// <summary>Starts every behaviour not yet started, as a frame does before its input events and Update.</summary>
        public static void StartPending()
        {
            List<MonoBehaviour> toStart;
            for (int round = 0; round < 10 && (toStart = Behaviours().Where(b => !b.started && b.enabled).ToList()).Count > 0; round++)
                foreach (MonoBehaviour b in toStart)
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    CallNamed(b, "Start");
                }
        }

        /// <summary>Runs frames of dt until the given seconds of unscaled time have gone by.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            int frames = (int)Math.Round(seconds / dt);
            for (int i = 0; i < frames; i++) Frame(dt);
        }

        /// <summary>A tap at a screen point, after the pending Starts: OnMouseDown goes to the collider under it nearest the camera.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            StartPending();
            Input.mousePosition = screenPoint;
            PointerOverUI = false;
            Camera camera = Camera.main;
            if (camera == null) return;
            Vector2 world = camera.ScreenToWorldPoint(screenPoint);
            Collider2D hit = null;
            foreach (GameObject go in Objects.ToList())
            {
                if (go.IsDestroyed || !go.activeInHierarchy) continue;
                foreach (Collider2D c in go.components.OfType<Collider2D>())
                {
                    if (!c.enabled || !c.OverlapPoint(world)) continue;
                    // The hit is the collider whose transform has the smallest z, with ties going
                    // to the object created last, rather than the first hit of a ray cast from the
                    // camera as Unity's OnMouseDown uses; each collider is tested with
                    // OverlapPoint at the tap's world x and y.
                    if (hit == null || c.transform.position.z < hit.transform.position.z ||
                        (c.transform.position.z == hit.transform.position.z && go.serial > hit.gameObject.serial))
                        hit = c;
                }
            }
            if (hit == null) return;
            foreach (Component c in hit.gameObject.components.ToList())
            {
                MethodInfo m = FindMethod(c.GetType(), "OnMouseDown", 0);
                if (m != null) Call(c, m, null);
            }
        }

        /// <summary>A tap at a world point of the game field, through the main camera.</summary>
        public static void TapWorld(Vector2 worldPoint)
        {
            Camera camera = Camera.main;
            Vector3 world = worldPoint;
            Tap(camera == null ? (Vector2)world : (Vector2)camera.WorldToScreenPoint(world));
        }

        /// <summary>Puts fingers down at these screen points; none lifts them all.</summary>
        public static void SetTouches(params Vector2[] points)
        {
            Input.touches = points.Select(p => new Touch { position = p }).ToArray();
        }

        /// <summary>Starts afresh: an empty scene at time 0, and the plugins signed out and cleared.</summary>
        public static void Reset(bool keepPrefs = false)
        {
            foreach (GameObject go in Objects.Where(go => go.transform.parent == null).ToList()) DestroyNow(go);
            Objects.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            later.Clear();
            Labels = new List<string>();
            Log.Clear();
            pendingLoad = null;
            PointerOverUI = false;
            Time.Reset();
            Application.loadedLevelName = "";
            Input.mousePosition = Vector3.zero;
            Input.touches = new Touch[0];
            AudioListener.volume = 1f;
            PlayerPrefs.Reload(keepPrefs);
            GooglePlayGames.PlayGamesState.Reset();
            GoogleMobileAds.Api.AdState.Reset();
        }

        public static void Later(Action action)
        {
            later.Add(action);
        }

        internal static void Register(GameObject go)
        {
            go.serial = ++serial;
            Objects.Add(go);
        }

        internal static void Activated(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Awaken(c);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }

        internal static void Awaken(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (building || b == null || b.awoken) return;
            b.awoken = true;
            CallNamed(b, "Awake");
        }

        internal static void QueueDestroy(Object o)
        {
            if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        static void DestroyNow(Object o)
        {
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                if (c.gameObject != null) c.gameObject.components.Remove(c);
                c.destroyed = true;
                Ended(c);
                return;
            }
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.destroyed = true;
            go.transform.SetParentRaw(null);
            foreach (Component c in go.components.ToList()) Ended(c);
        }

        /// <summary>A destroyed component's invokes are dropped, and an awoken behaviour gets OnDestroy.</summary>
        static void Ended(Component c)
        {
            DropInvokes(c);
            if (c is MonoBehaviour b && b.awoken) CallNamed(b, "OnDestroy");
        }

        static void DropInvokes(Component c)
        {
            foreach (InvokeEntry e in invokes.Where(e => e.Target == (object)c)) e.Cancelled = true;
            invokes.RemoveAll(e => e.Cancelled);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> result = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToList())
                if (!go.IsDestroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b) result.Add(b);
            return result;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            if (!target.IsDestroyed) invokes.Add(new InvokeEntry { Target = target, Method = method, Due = Time.time + Math.Max(delay, 0), Rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            foreach (InvokeEntry e in invokes.Where(e => e.Target == (object)target && (method == null || e.Method == method)))
                e.Cancelled = true;
            invokes.RemoveAll(e => e.Cancelled);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name, parameters), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            methods[(type, name, parameters)] = found;
            return found;
        }

        static void CallNamed(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, 0);
            if (m != null) Call(b, m, null);
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e, target.GetType().Name + "." + m.Name);
            }
        }

        static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Report(e, "callback");
            }
        }

        /// <summary>
        /// A script exception becomes one Debug.Log line that carries only the first stack frame,
        /// where Unity logs it as an error with the full trace; as in Unity, the loop goes on with
        /// the next callback.
        /// </summary>
        static void Report(Exception e, string where)
        {
            string frame = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
            Debug.Log(e.GetType().Name + " in " + where + ": " + e.Message + " " + frame.Trim());
        }
    }
}
