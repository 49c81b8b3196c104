// Stand-in for the engine's frame loop and its small services (Time, Input, Screen, Application, Resources,
// PlayerPrefs in memory, JsonUtility over System.Text.Json, Debug to standard error, SceneManager).
// Engine itself is not the engine's API: it is the host-facing entry that runs frames (Start, physics,
// Update, coroutines, sound, end-of-frame destruction), builds scenes by name and keeps the assets that
// Resources.Load finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<AudioSource> audioSources = new List<AudioSource>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<Component> pendingAwake = new List<Component>();
        private static int building;
        private static string pendingScene;
        internal static string activeScene, currentScene;

        public static void RegisterScene(string sceneName, Action build) { scenes[sceneName] = build; }

        /// <summary>Keeps an asset for Resources.Load; a GameObject becomes a prefab outside every scene.</summary>
        public static void RegisterAsset(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                g.isAsset = true;
                roots.Remove(g);
            }
            assets[path] = asset;
        }

        internal static Object load(string path) => assets.TryGetValue(path, out var a) ? a : null;

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }

        /// <summary>Runs build with Awake held back until it is done, as a scene file is loaded whole.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building > 0) return;
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var c in list) awake(c);
        }

        /// <summary>Destroys every object and forgets assets, scenes and saved prefs: a fresh start for a test.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToList()) destroyNow(g);
            roots.Clear();
            behaviours.Clear();
            audioSources.Clear();
            doomed.Clear();
            assets.Clear();
            scenes.Clear();
            pendingScene = activeScene = null;
            PlayerPrefs.DeleteAll();
            Time.time = 0;
        }

        /// <summary>
        /// Only Start, Update and coroutines are driven here; FixedUpdate, LateUpdate, OnEnable and
        /// OnDisable are never sent, unlike Unity.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            if (pendingScene != null) loadNow();

            var list = behaviours.ToList();
            foreach (var mb in list)
            {
                if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
                mb.started = true;
                if (invoke(mb, "Start", null) is IEnumerator routine) mb.StartCoroutine(routine);
            }
            // Physics runs once a frame with the frame's dt, unlike Unity, which steps physics at
            // a fixed interval, possibly several times a frame.
            Physics.simulate(dt);
            foreach (var mb in list)
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) invoke(mb, "Update", null);
            foreach (var mb in behaviours.ToList())
                foreach (var c in mb.coroutines.ToList())
                    if (!c.done && c.steppedFrame != Time.frameCount && ready(c)) step(c);
            foreach (var s in audioSources.ToList()) s.flush();
            foreach (var d in doomed.ToList())
            {
                if (d.at > Time.time + 1e-4) continue;
                doomed.Remove(d);
                destroyNow(d.obj);
            }
        }

        internal static IEnumerable<GameObject> allObjects()
        {
            var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (int i = g.transform.childCount - 1; i >= 0; i--) stack.Push(g.transform.GetChild(i).gameObject);
            }
        }

        // ---- scenes

        internal static void loadScene(string sceneName) { pendingScene = sceneName; }

        private static void loadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in roots.ToList())
                if (!g.dontDestroyOnLoad) destroyNow(g);
            activeScene = currentScene = name;
            try { Build(scenes[name]); }
            finally { currentScene = activeScene; }
        }

        internal static void unloadScene(string sceneName)
        {
            foreach (var g in roots.ToList())
                if (g.scene == sceneName && !g.dontDestroyOnLoad) destroyLater(g, 0);
        }

        // ---- components and messages

        internal static Component addComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.attach(go);
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is AudioSource s) audioSources.Add(s);
            if (building > 0) pendingAwake.Add(c);
            else awake(c);
            return c;
        }

        private static void awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                invoke(mb, "Awake", null);
            }
        }

        /// <summary>
        /// A change of activation here only runs an Awake that has not yet run, or stops
        /// coroutines; Unity would also send OnEnable or OnDisable to each behaviour.
        /// </summary>
        internal static void activationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (now && building == 0) awake(mb);
                if (!now) mb.StopAllCoroutines();
            }
        }

        /// <summary>Calls a message method by name (public or not) with no argument or with value.</summary>
        internal static object invoke(MonoBehaviour mb, string name, object value)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        // ---- coroutines

        private static bool ready(Coroutine c)
        {
            switch (c.routine.Current)
            {
                case WaitForSeconds _: return Time.time + 1e-4 >= c.resumeAt;
                case WaitUntil w: return w.predicate();
                case WaitWhile w: return !w.predicate();
                // Any other yielded value, a started Coroutine included, resumes on the next
                // frame, unlike Unity, which waits for a yielded coroutine to finish first.
                default: return true;
            }
        }

        internal static void step(Coroutine c)
        {
            c.steppedFrame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                c.owner.coroutines.Remove(c);
                return;
            }
            if (c.routine.Current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        // ---- instantiate and destroy

        internal static Object instantiate(Object original)
        {
            GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = null;
            Build(() =>
            {
                clone = cloneTree(src, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component from) copyFields(from, (Component)pair.Value, map);
            });
            return original is Component ? map[original] : clone;
        }

        private static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { layer = src.layer, tag = src.tag };
            g.SetActive(src.activeSelf);
            if (parent != null) g.transform.SetParent(parent, false);
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
            foreach (Transform child in src.transform) cloneTree(child.gameObject, g.transform, map);
            return g;
        }

        private static void copyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsNotSerialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, copyValue(f.GetValue(from), map));
                }
        }

        private static object copyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case string _: return v;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) list.Add(copyValue(x, map));
                    return list;
            }
            if (v.GetType().IsClass && v.GetType().IsSerializable)
            {
                var copy = Activator.CreateInstance(v.GetType(), true);
                copyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        internal static void destroyLater(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            doomed.Add((obj, t > 0 ? Time.time + t : double.MinValue));
        }

        /// <summary>
        /// OnDisable is never sent before OnDestroy here, whereas Unity sends it first to an
        /// active, enabled behaviour.
        /// </summary>
        private static void destroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform) destroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) destroyNow(c);
                if (g.transform.parent != null) g.transform.SetParent(null, false);
                roots.Remove(g);
                g.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                    if (mb.awoken) invoke(mb, "OnDestroy", null);
                    behaviours.Remove(mb);
                }
                if (c is AudioSource s) audioSources.Remove(s);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// This is a fixed folder under the system temp directory, not Unity's per-application data
        /// folder.
        /// </summary>
        public static string persistentDataPath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GamePersistentData");
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.load(path);
    }

    /// <summary>
    /// Prefs live only in this process's memory and are never written out, unlike Unity, which
    /// saves them to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) ? (string)v : defaultValue;
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    /// <summary>
    /// Unlike Unity's JsonUtility, this also writes and reads public properties and skips private
    /// fields marked SerializeField.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error instead of the Unity console, and DrawLine draws nothing.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loaded at the start of the next frame: every root but the kept ones goes, then the scene is built.</summary>
        public static void LoadScene(string sceneName) { Engine.loadScene(sceneName); }

        /// <summary>Destroys the roots that the scene built, at the end of the frame.</summary>
        public static bool UnloadScene(string sceneName)
        {
            Engine.unloadScene(sceneName);
            return true;
        }
    }
}
