// Stand-in for the Unity engine: the host side, which Unity's player, scene files and physics do in
// a game. It runs frames of a fixed step, builds scenes by name, presses keys and resets all state.
// Contacts and clicks are the host's too: send OnTriggerEnter2D, OnTriggerEnter or
// OnCollisionEnter with GameObject.SendMessage, and call a page's public handler as its button does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances time by this fixed 0.02 s, scaled by Time.timeScale, whereas
        /// Unity's frame time varies.
        /// </summary>
        public const float Step = 0.02f;
        const double Epsilon = 1e-6;

        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> Logged = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal static readonly List<string> sceneNames = new List<string>();
        internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static double time;
        internal static string loadedScene = "", pendingScene;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<KeyCode> toPress = new List<KeyCode>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        static int frame;

        internal class Invocation
        {
            public string method;
            public double due;
            public float rate;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wake;
            public int frame;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                go.Kill();
            prefs.Clear();
            sceneNames.Clear();
            builders.Clear();
            doomed.Clear();
            routines.Clear();
            toPress.Clear();
            pressed.Clear();
            Logged.Clear();
            time = 0;
            frame = 0;
            Time.timeScale = 1f;
            Screen.sleepTimeout = 0;
            loadedScene = "";
            pendingScene = null;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        // Registers the builder of a scene; the order of registration gives the scene's index.
        public static void Scene(string name, Action build)
        {
            if (!builders.ContainsKey(name))
                sceneNames.Add(name);
            builders[name] = build;
        }

        // Loads a scene at once, as the player loads the first one.
        public static void Load(string name)
        {
            Application.LoadLevel(name);
            LoadPending();
        }

        // Builds objects as a scene file holds them: their Awake runs once all are built.
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour mb in go.transform.GetComponentsInChildren<MonoBehaviour>())
                    Awaken(mb);
        }

        // The key counts as pressed during the next frame.
        public static void Press(KeyCode key)
        {
            toPress.Add(key);
        }

        public static void Run(float seconds)
        {
            // A run is a fixed frame count: Run(4.1f) is 205 frames and Run(0.1f) is 5. The
            // epsilon keeps a quotient a hair above a whole number from adding a frame.
            for (int i = 0; i < Math.Ceiling(seconds / Step - Epsilon); i++)
                Frame();
        }

        /// <summary>
        /// Only Start, Update, invokes and coroutines reach behaviours here; Unity also calls
        /// FixedUpdate and LateUpdate each frame, which never run in this stub.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += Step * Time.timeScale;
            pressed.Clear();
            pressed.UnionWith(toPress);
            toPress.Clear();
            GameObject[] live = objects.ToArray();
            foreach (GameObject go in live)
                foreach (MonoBehaviour mb in Behaviours(go))
                {
                    if (mb.destroyed || !mb.enabled || !mb.awoken || !go.activeInHierarchy)
                        continue;
                    // Start runs just before this behaviour's own first Update, so one behaviour
                    // can update before another in the same scene has started; in Unity, every
                    // scene script's Start comes before any Update.
                    if (!mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                    Call(mb, "Update");
                }
            foreach (GameObject go in live)
                foreach (MonoBehaviour mb in Behaviours(go))
                    RunInvokes(mb);
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (frame > r.frame && time + Epsilon >= r.wake)
                    Advance(r);
            }
            foreach ((Object obj, double due) entry in doomed.ToArray())
                if (entry.due <= time + Epsilon)
                {
                    doomed.Remove(entry);
                    entry.obj.Kill();
                }
            pressed.Clear();
            LoadPending();
        }

        static MonoBehaviour[] Behaviours(GameObject go)
        {
            return go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c).ToArray();
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            while (!mb.destroyed)
            {
                Invocation next = null;
                foreach (Invocation i in mb.invokes)
                    if (i.due <= time + Epsilon && (next == null || i.due < next.due))
                        next = i;
                if (next == null)
                    return;
                if (next.rate > 0f)
                    next.due += next.rate;
                else
                    mb.invokes.Remove(next);
                if (!Call(mb, next.method))
                    Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + next.method + " couldn't be called.");
            }
        }

        internal static void Advance(Routine r)
        {
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            // Only WaitForSeconds delays a routine. Any other yielded value, a nested coroutine
            // included, resumes it on the next frame, where Unity would wait for that coroutine to
            // finish.
            r.wake = time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        static void LoadPending()
        {
            if (pendingScene == null)
                return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep)
                    go.Kill();
            loadedScene = name;
            Build(builders.TryGetValue(name, out Action build) ? build : () => { });
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || building || !mb.gameObject.activeInHierarchy)
                return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed)
                Call(mb, "OnEnable");
        }

        // Calls a method by name, private ones included, as Unity sends its messages. An exception in
        // the method is logged, as Unity logs it, and the run goes on.
        internal static bool Call(object target, string name, params object[] args)
        {
            (Type, string, int) key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null)
                return false;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        // Copies a GameObject with its children and components; references inside the copied
        // hierarchy point to the copies.
        internal static GameObject Copy(GameObject original, Vector3? position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            foreach (Object made in map.Values)
                if (made is Component c)
                    Remap(c, map);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.localRotation = rotation;
            }
            foreach (MonoBehaviour mb in copy.transform.GetComponentsInChildren<MonoBehaviour>())
                Awaken(mb);
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // Every copy keeps its source's exact name, so the root gets none of the (Clone)
            // suffix that Unity's Instantiate adds.
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.Attach(parent);
            foreach (Component c in source.components)
                if (c != source.transform)
                {
                    Component made = (Component)c.Clone();
                    made.gameObject = go;
                    go.components.Add(made);
                    map[c] = made;
                }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object made))
                        f.SetValue(c, made);
                    else if (value is Object[] array)
                    {
                        Object[] copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if ((object)copy[i] != null && map.TryGetValue(copy[i], out made))
                                copy[i] = made;
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
