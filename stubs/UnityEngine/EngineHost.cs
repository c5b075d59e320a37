// Not Unity API: the stand-in engine's host-facing side, for example/ and tests/. It registers scene
// builders and prefabs, loads a scene, runs frames (Start, Update, Invoke, coroutines, LateUpdate,
// triggers) and feeds keys, the mouse, the screen, the system language and the PlayerPrefs file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Timer
        {
            public double Due;
            public int Frame;
            public float Repeat;
            public MonoBehaviour Owner;
            public string Method;
            public IEnumerator Routine;
            public Action Action;
        }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static string s_PendingScene;
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        static List<Timer> s_Timers = new List<Timer>();
        static List<Action> s_NextFrame = new List<Action>();
        static bool s_Building;
        static int s_Frame;
        static string s_PrefsPath;

        /// <summary>Every line that Debug and the stand-ins printed.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>Exceptions thrown by the game's scripts (logged, as Unity does, and the frame goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool Quit;
        public static string SceneName { get; private set; }

        public static string PlayerPrefsPath
        {
            get { return s_PrefsPath; }
            set { s_PrefsPath = value; PlayerPrefs.Load(value); }
        }

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

        /// <summary>Builds a prefab outside any scene (no Awake) and registers it under its name.</summary>
        public static GameObject RegisterPrefab(Func<GameObject> build)
        {
            bool building = s_Building;
            s_Building = true;
            GameObject prefab = build();
            s_Building = building;
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.m_InScene = false;
                s_Objects.Remove(t.gameObject);
            }
            s_Prefabs[prefab.name] = prefab;
            return prefab;
        }

        public static GameObject GetPrefab(string name)
        {
            return s_Prefabs.TryGetValue(name, out GameObject prefab) ? prefab : null;
        }

        public static void PressKey(KeyCode key) { s_Pressed.Add(key); }
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }
        public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetSystemLanguage(SystemLanguage language) { Application.systemLanguage = language; }
        public static void NextFrame(Action action) { s_NextFrame.Add(action); }

        /// <summary>Destroys the scene and clears time, timers, keys, output and the frame rate.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) go.DestroyTree();
            s_Timers.Clear();
            s_NextFrame.Clear();
            s_Pressed.Clear();
            Lines.Clear();
            Exceptions.Clear();
            Time.s_Time = 0;
            Application.targetFrameRate = -1;
            Quit = false;
            s_PendingScene = null;
        }

        /// <summary>Unloads the scene's objects, builds the named scene, then runs every Awake before any Start.</summary>
        public static void LoadScene(string name)
        {
            s_PendingScene = null;
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null && !go.m_Destroyed) go.DestroyTree();
            s_Timers.RemoveAll(t => t.Owner != null);
            SceneName = name;
            s_Building = true;
            try { s_Scenes[name](); }
            finally { s_Building = false; }
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) Activate(go);
        }

        /// <summary>Frames at the target frame rate (30 while unset) for the given seconds.</summary>
        public static void Run(float seconds)
        {
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / dt)); i++) Step(dt);
        }

        public static void Step(float deltaTime)
        {
            s_Frame++;
            Time.deltaTime = deltaTime;
            Time.s_Time += deltaTime;
            Input.s_Down.Clear();
            Input.s_Down.UnionWith(s_Pressed);
            s_Pressed.Clear();
            List<Action> actions = s_NextFrame;
            s_NextFrame = new List<Action>();
            foreach (Action action in actions) Guard(action);
            foreach (Behaviour b in Live())
            {
                if (!b.m_Started && b.m_Awoken) { b.m_Started = true; Send(b, "Start"); }
            }
            foreach (Behaviour b in Live()) if (b.m_Started) Send(b, "Update");
            RunTimers();
            foreach (Behaviour b in Live()) if (b.m_Started) Send(b, "LateUpdate");
            // Physics and trigger messages run here, after LateUpdate, unlike Unity, which steps
            // physics and sends trigger messages before Update.
            Physics.Simulate();
            Input.s_Down.Clear();
            if (s_PendingScene != null) LoadScene(s_PendingScene);
        }

        static List<Behaviour> Live()
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_InScene || go.m_Destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components) if (c is Behaviour b && b.enabled) live.Add(b);
            }
            return live;
        }

        /// <summary>Awake (first time) and OnEnable for the behaviours of an object that has just become active.</summary>
        internal static void Activate(GameObject go)
        {
            if (s_Building || !go.m_InScene || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) Activate(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (s_Building || !c.gameObject.m_InScene || !(c is Behaviour b)) return;
            if (!b.m_Awoken) { b.m_Awoken = true; Send(b, "Awake"); }
            if (b.enabled && !c.m_Destroyed) Send(b, "OnEnable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name) { found = m; break; }
                }
            }
            return s_Methods[key] = found;
        }

        /// <summary>Calls the message by name, private or not, with the arguments it takes.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null || c.m_Destroyed) return;
            // A message declared as IEnumerator, such as an IEnumerator Start, is only created
            // here and never stepped, so its body does not run; Unity runs such a Start as a
            // coroutine.
            Guard(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : args));
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Exceptions.Add(inner);
                Print("Exception: " + inner);
            }
        }

        internal static void After(float seconds, Action action)
        {
            s_Timers.Add(new Timer { Due = Time.s_Time + seconds, Action = action, Repeat = -1f });
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Timers.Add(new Timer { Due = Time.s_Time + time, Owner = owner, Method = method, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Timers.RemoveAll(t => t.Owner == (object)owner && t.Method != null && (method == null || t.Method == method));
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (!more) return;
            // Only WaitForSeconds delays by time; any other yielded value, a nested IEnumerator or
            // coroutine included, waits just one frame, unlike Unity, which waits for the nested
            // coroutine to finish.
            float wait = routine.Current is WaitForSeconds w ? w.m_Seconds : 0f;
            s_Timers.Add(new Timer { Due = Time.s_Time + wait, Frame = s_Frame + 1, Owner = owner, Routine = routine, Repeat = -1f });
        }

        static void RunTimers()
        {
            while (true)
            {
                Timer next = null;
                foreach (Timer t in s_Timers)
                {
                    if (t.Due <= Time.s_Time + 1e-6 && t.Frame <= s_Frame && (next == null || t.Due < next.Due)) next = t;
                }
                if (next == null) return;
                s_Timers.Remove(next);
                if (next.Owner != null && next.Owner.m_Destroyed) continue;
                if (next.Routine != null)
                {
                    if (next.Owner.gameObject.activeInHierarchy) Resume(next.Owner, next.Routine);
                    continue;
                }
                if (next.Repeat >= 0f)
                {
                    next.Due += Math.Max(next.Repeat, 1e-4f);
                    s_Timers.Add(next);
                }
                if (next.Action != null) Guard(next.Action);
                else Send(next.Owner, next.Method);
            }
        }
    }
}
