// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen,
// Random, Debug, Application, PlayerPrefs, GUI). Engine is the host-facing part: the example and
// the tests register scenes, load one, run frames, give taps and keys, and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only these members exist here, and their numeric values do not match Unity's KeyCode and
    /// TextAnchor, so code that stores or casts them as numbers behaves differently.
    /// </summary>
    public enum KeyCode { None, Escape, LeftArrow, RightArrow }
    public enum TextAnchor { LowerCenter }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static TextWriter Output = Console.Out;
        public static readonly List<string> Errors = new List<string>();
        public static bool HasQuit { get; private set; }

        internal static bool building, makingPrefab;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double next, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(Object obj, double at)> timedDestroy = new List<(Object, double)>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static int counter, frame, pendingLoad = -1;
        static bool quitRequested;
        internal static bool tap, nextTap;
        internal static Vector3 mouse, nextMouse;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

        /// <summary>Drops every object, scene, timer and setting: a fresh engine with empty PlayerPrefs in memory.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            objects.Clear(); scenes.Clear(); coroutines.Clear(); invokes.Clear();
            pendingDestroy.Clear(); timedDestroy.Clear(); nextFrame.Clear(); Errors.Clear();
            pendingLoad = -1; quitRequested = HasQuit = false; tap = nextTap = false;
            keys.Clear(); nextKeys.Clear();
            Time.Reset();
            PlayerPrefs.Use(null);
            // The random generator is reseeded with zero on every reset, so runs repeat exactly;
            // Unity seeds it differently at each launch.
            Random.InitState(0);
            Physics2D.Reset();
            GUI.color = Color.white;
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            UM_Plugins.Reset();
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads scene index now, as the player does at launch.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in Live)
                if (go.transform.parent == null && !go.persistent)
                    DestroyNow(go);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            int first = objects.Count;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.activeInHierarchy && !go.destroyed)
                    foreach (Component c in go.components.ToArray())
                        Wake(c);
            DestroyPending();
            GUI.shown.Clear();
            RunStarts();
        }

        /// <summary>Builds prefab objects: they stay out of the scene until Instantiate clones them.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            makingPrefab = true;
            try { return build(); }
            finally { makingPrefab = false; }
        }

        /// <summary>Runs the action at the start of the next frame, as a service's answer comes later.</summary>
        internal static void NextFrame(Action action) => nextFrame.Add(action);

        public static void Tap(float x, float y) { nextTap = true; nextMouse = new Vector3(x, y, 0); }
        public static void Key(KeyCode key) => nextKeys.Add(key);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !HasQuit; i++)
                Frame();
        }

        public static IEnumerable<GameObject> Live => objects.Where(o => !o.destroyed).ToArray();

        public static GameObject Find(string name) => Live.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static void Print(string line)
        {
            Output.WriteLine(line);
        }

        internal static void LogError(string message)
        {
            Errors.Add(message);
            Print("Error: " + message);
        }

        /// <summary>Ends the run as Unity does at quit: OnApplicationQuit, then PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            if (HasQuit)
                return;
            ForEachBehaviour(mb => Call(mb, "OnApplicationQuit", null));
            PlayerPrefs.Save();
            HasQuit = true;
        }

        public static void Frame()
        {
            frame++;
            tap = nextTap; nextTap = false;
            if (tap) mouse = nextMouse;
            keys.Clear(); keys.UnionWith(nextKeys); nextKeys.Clear();
            // Each frame advances a fixed 1/60 second times timeScale, unlike Unity, where
            // deltaTime follows the real time the last frame took.
            Time.Advance(FrameTime);
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due)
                action();

            RunStarts();
            // FixedUpdate runs once per frame, even when Time.timeScale is zero, unlike Unity,
            // which runs it on its own fixed timestep, zero or several times a frame, and not at
            // all while time is stopped.
            ForEachBehaviour(mb => { if (mb.started) Call(mb, "FixedUpdate", null); });
            Physics2D.Step();
            ForEachBehaviour(mb => { if (mb.started) Call(mb, "Update", null); });
            RunCoroutines();
            RunInvokes();
            foreach (Animator a in Components<Animator>())
                if (a.enabled)
                    a.Tick(a.unscaledTime ? FrameTime : Time.deltaTime);
            ForEachBehaviour(mb => { if (mb.started) Call(mb, "LateUpdate", null); });
            Renderer.CheckVisibility();
            GUI.shown.Clear();
            // OnGUI is called once per frame here; Unity calls it several times a frame, once per
            // GUI event such as layout and repaint.
            ForEachBehaviour(mb => { if (mb.started) Call(mb, "OnGUI", null); });

            foreach (var t in timedDestroy.ToArray())
                if (Time.time >= t.at)
                {
                    timedDestroy.Remove(t);
                    pendingDestroy.Add(t.obj);
                }
            DestroyPending();
            tap = false;
            keys.Clear();
            if (quitRequested)
                Quit();
            else if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                LoadScene(index);
            }
        }

        /// <summary>Start, before the first Update; a loaded scene gets it before anything else happens.</summary>
        static void RunStarts() => ForEachBehaviour(mb =>
        {
            if (!mb.started)
            {
                mb.started = true;
                Call(mb, "Start", null);
            }
        });

        internal static void RequestLoad(int index) => pendingLoad = index;
        /// <summary>
        /// A name with no scene gives index -1, which cancels any pending load and loads nothing,
        /// while Unity logs an error for a level it cannot find.
        /// </summary>
        internal static void RequestLoad(string name) => pendingLoad = scenes.FindIndex(s => s.name == name);
        internal static void RequestQuit() => quitRequested = true;

        internal static int Register(GameObject go)
        {
            if (!go.isPrefab)
                objects.Add(go);
            return counter++;
        }

        internal static IEnumerable<T> Components<T>() where T : Component =>
            Live.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        static void ForEachBehaviour(Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour mb in Components<MonoBehaviour>())
                if (!mb.destroyed && mb.awake && mb.enabled && mb.gameObject.activeInHierarchy)
                    action(mb);
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found))
                return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name).ToArray();
                found = ms.FirstOrDefault(m => withArg && m.GetParameters().Length == 1) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (found != null)
                    break;
            }
            return methods[(type, name, withArg)] = found;
        }

        /// <summary>Calls a message on one component if it has it; an exception is logged, as Unity does.</summary>
        internal static bool Call(Component c, string name, object arg)
        {
            if (!(c is MonoBehaviour) || c.destroyed)
                return false;
            MethodInfo m = FindMethod(c.GetType(), name, arg != null);
            if (m == null)
                return false;
            try
            {
                // A message that returns IEnumerator runs as a coroutine, as in Unity.
                if (m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator routine)
                    StartCoroutine((MonoBehaviour)c, routine, name);
            }
            catch (TargetInvocationException e)
            {
                LogError(c.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        internal static void SendToAll(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
                Call(c, name, arg);
        }

        // ---- activation and destruction ----

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (!mb.awake)
                {
                    mb.awake = true;
                    Call(mb, "Awake", null);
                }
                if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                    Call(mb, "OnEnable", null);
            }
            else if (c is Animator a)
                a.PlayFirst();
        }

        internal static void Activate(GameObject go)
        {
            if (building || go.isPrefab)
                return;
            foreach (Component c in go.components.ToArray())
                if (go.activeInHierarchy)
                    Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (go.isPrefab)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awake)
                {
                    if (mb.enabled)
                        Call(mb, "OnDisable", null);
                    StopCoroutines(mb, r => true);
                }
                else if (c is Animator a)
                    a.Stop();
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    Deactivate(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t <= 0)
                pendingDestroy.Add(obj);
            else
                timedDestroy.Add((obj, Time.time + t));
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
            objects.RemoveAll(o => o.destroyed);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Deactivate(go);
                DestroyTree(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awake)
                {
                    if (mb.enabled && c.gameObject.activeInHierarchy)
                        Call(mb, "OnDisable", null);
                    Call(mb, "OnDestroy", null);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awake)
                    Call(mb, "OnDestroy", null);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
                DestroyTree(child.gameObject);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool prefabMode = makingPrefab;
            makingPrefab = false;
            GameObject copy = CopyTree(source, null, map);
            makingPrefab = prefabMode;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            if (copy.activeInHierarchy)
                Activate(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, active = source.active };
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType());
                    copy.gameObject = go;
                    go.components.Add(copy);
                    map[c] = copy;
                }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies what Unity serializes: the public fields of scripts and every field of the engine's
        /// own components. References into the original's hierarchy point into the copy.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            object Map(object v)
            {
                if (v is Object o)
                    return map.TryGetValue(o, out Object m) ? m : o;
                if (v is Array a)
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        copy.SetValue(Map(copy.GetValue(i)), i);
                    return copy;
                }
                if (v is IList list && v.GetType().IsGenericType)
                {
                    var copy = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in list)
                        copy.Add(Map(item));
                    return copy;
                }
                return v;
            }
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || t.Assembly == engine)
                            f.SetValue(to, Map(f.GetValue(from)));
            if (to is Animator animator)
                animator.Remap(o => map.TryGetValue(o, out Object m) ? m : o);
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name, startFrame = frame };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                    c.done = true;
                else
                    c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            }
            catch (Exception e)
            {
                c.done = true;
                LogError(c.owner.GetType().Name + " coroutine: " + e);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)owner && which(c))
                    c.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.startFrame == frame)
                    continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    c.done = true;
                else if (Time.time >= c.resumeAt)
                    Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add((owner, method, Time.time + time, rate));

        internal static void CancelInvoke(MonoBehaviour owner) => invokes.RemoveAll(i => i.owner == (object)owner);

        static void RunInvokes()
        {
            invokes.RemoveAll(i => i.owner.destroyed);
            for (int k = 0; k < invokes.Count; k++)
            {
                var i = invokes[k];
                if (!i.owner.gameObject.activeInHierarchy || Time.time < i.next)
                    continue;
                invokes[k] = (i.owner, i.method, i.next + Math.Max(i.rate, FrameTime), i.rate);
                Call(i.owner, i.method, null);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Time.time is a double here, while Unity's is a float.
        /// </summary>
        public static double time { get; private set; }

        internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; }
        internal static void Advance(float frameTime)
        {
            deltaTime = frameTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tap;
        public static Vector3 mousePosition => Engine.mouse;
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480 screen; Unity reads the size from the actual display or window.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// NextDouble never returns 1, so value lies in [0, 1) and Range(float) never reaches max,
        /// while Unity's Random.value and float Range can return their upper bound.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message + "");
        /// <summary>
        /// Empty body: nothing is drawn, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        /// <summary>
        /// Only prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("OpenURL: " + url);
        public static void Quit() => Engine.RequestQuit();
    }

    /// <summary>Integer settings, kept in memory or in the file that the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        /// <summary>
        /// Settings live in a tab-separated text file, or only in memory when no file is named, and
        /// hold only integers, unlike Unity's platform store, which also holds floats and strings.
        /// </summary>
        public static void Use(string file)
        {
            values.Clear();
            path = file;
            if (path != null && File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] kv = line.Split('\t');
                    values[kv[0]] = int.Parse(kv[1]);
                }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    public static class GUI
    {
        public static Color color = Color.white;
        internal static readonly List<string> shown = new List<string>();
        public static IReadOnlyList<string> Shown => shown;

        /// <summary>True when this frame's tap falls in the rect; GUI y runs down from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            shown.Add(text);
            // True on the frame of the tap itself, while Unity's button reports a click when the
            // mouse is released inside it.
            return Engine.tap && position.Contains(new Vector2(Engine.mouse.x, Screen.height - Engine.mouse.y));
        }
    }
}
