// Stand-in for Unity's player loop: the world of objects, their lifecycle messages, coroutines,
// Invokes, destruction at the end of the frame and scene loading. The host (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        static List<GameObject> world = new List<GameObject>();
        static List<Object> toDestroy = new List<Object>();
        static List<Component> loadedComponents;
        static bool makingPrefab;
        static string pendingScene;
        static float fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line) { Out.WriteLine(line); }

        /// <summary>Forgets every object and starts time anew: a fresh start of the app.</summary>
        public static void Reset(int seed)
        {
            foreach (GameObject go in world) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            world.Clear(); toDestroy.Clear();
            pendingScene = null; SceneName = null; QuitRequested = false; fixedTime = 0;
            Time.Reset(); Input.Clear();
            Random.rng = new System.Random(seed);
            PlayerPrefs.Load();
            PluginsReset.Reset();
        }

        public static IEnumerable<GameObject> World() { return world.Where(go => !go.destroyed).ToList(); }

        /// <summary>Objects built inside make stay out of the scene, as prefab assets do.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            makingPrefab = true;
            try { return make(); } finally { makingPrefab = false; }
        }

        internal static void Register(GameObject go)
        {
            if (makingPrefab) return;
            go.inWorld = true;
            world.Add(go);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
        }

        internal static void Added(Component c)
        {
            if (!c.go.inWorld || !c.go.activeInHierarchy || !(c is MonoBehaviour mb)) return;
            if (loadedComponents != null) { loadedComponents.Add(c); return; }
            Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.go.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.trans.children.ToList())
                foreach (GameObject g in Tree(child.go)) yield return g;
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            if (!root.inWorld) return;
            foreach (GameObject go in Tree(root).ToList())
            {
                if (nowActive && !go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) { if (loadedComponents != null) loadedComponents.Add(mb); else Wake(mb); }
                    else if (mb.awoken)
                    {
                        if (mb.enabled) Call(mb, "OnDisable");
                        mb.routines.Clear();
                    }
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        /// <summary>
        /// Sends a message to one component, as Unity does by name. An exception is caught and
        /// printed, and the game goes on.
        /// </summary>
        public static void Call(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
                // Any message that returns IEnumerator becomes a coroutine here, whereas Unity
                // allows that only for Start and some event messages, not for Update or
                // FixedUpdate.
                if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (Exception e) { Report(e); }
        }

        internal static void Report(Exception e) { Print("exception: " + e.GetType().Name + ": " + e.Message); }

        /// <summary>Sends a message to every script on go (what the host's click and contacts use).</summary>
        public static void Send(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) Call(mb, message, args);
        }

        internal static void Step(MonoBehaviour mb, Coroutine c)
        {
            try
            {
                if (c.done || !c.routine.MoveNext()) c.done = true;
                else c.waitingFor = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : c.routine.Current;
                c.frame = Time.frameCount;
            }
            catch (Exception e) { c.done = true; Report(e); }
            if (c.done) mb.routines.Remove(c);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return World().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }
        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

        static void Resume(Func<Coroutine, object, bool> ready)
        {
            foreach (MonoBehaviour mb in Live())
                foreach (Coroutine c in mb.routines.ToList())
                    if (!mb.destroyed && mb.go.activeInHierarchy && !c.done && ready(c, c.waitingFor)) Step(mb, c);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame(float realDelta)
        {
            Time.Advance(realDelta);
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            float frameDelta = Time.deltaTime;
            fixedTime += frameDelta;
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Live()) if (mb.started && Runs(mb)) Call(mb, "FixedUpdate");
            }
            Time.deltaTime = frameDelta;
            // LateUpdate is never sent here; in Unity it follows every script's Update in the same
            // frame.
            foreach (MonoBehaviour mb in Live()) if (mb.started && Runs(mb)) Call(mb, "Update");
            // A yielded WWW resumes on the next frame like null, with no wait for its download as
            // in Unity. Any other yielded value, such as a nested Coroutine or WaitForFixedUpdate,
            // matches none of these tests, so that coroutine is never resumed, whereas Unity waits
            // on it.
            Resume((c, w) => ((w == null || w is WWW) && c.frame < Time.frameCount) || (w is float until && Time.time >= until));
            foreach (MonoBehaviour mb in World().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
                for (int i = 0; i < mb.invokes.Count; i++)
                {
                    var inv = mb.invokes[i];
                    if (mb.destroyed || Time.time < inv.at) continue;
                    mb.invokes[i] = (inv.method, inv.at + Mathf.Max(inv.repeat, 0.0001f), inv.repeat);
                    Call(mb, inv.method);
                }
            EndOfFrame();
            Input.Clear();
        }

        static void EndOfFrame()
        {
            Resume((c, w) => w is WaitForEndOfFrame);
            while (toDestroy.Count > 0)
            {
                List<Object> now = toDestroy.ToList();
                toDestroy.Clear();
                foreach (Object o in now) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        internal static void QueueDestroy(Object o) { if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            GameObject root = (GameObject)o;
            List<GameObject> tree = Tree(root).ToList();
            foreach (GameObject go in tree)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken && mb.enabled && go.activeInHierarchy) Call(mb, "OnDisable");
            foreach (GameObject go in tree)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken) Call(mb, "OnDestroy");
            foreach (GameObject go in tree)
            {
                foreach (Component comp in go.components) comp.destroyed = true;
                go.destroyed = true;
                world.Remove(go);
            }
            if (root.trans.parentT != null) root.trans.parentT.children.Remove(root.trans);
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>
        /// Loads a scene whole: every root object not kept by DontDestroyOnLoad goes, the host's
        /// builder makes the scene, then Awake and OnEnable run in creation order.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in world.Where(g => g.trans.parentT == null && !g.keep && !g.destroyed).ToList()) DestroyNow(go);
            SceneName = name;
            loadedComponents = new List<Component>();
            try { Scenes[name](); }
            finally
            {
                List<Component> wake = loadedComponents;
                loadedComponents = null;
                foreach (MonoBehaviour mb in wake.OfType<MonoBehaviour>()) Wake(mb);
            }
        }

        /// <summary>As the system closing the app: objects destroyed, PlayerPrefs saved.</summary>
        public static void Shutdown()
        {
            // OnApplicationQuit is not sent here, unlike Unity, which sends it to scripts before
            // the objects are destroyed.
            foreach (GameObject go in world.Where(g => g.trans.parentT == null && !g.destroyed).ToList()) DestroyNow(go);
            PlayerPrefs.Save();
        }

        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> created = new List<GameObject>();
            GameObject copy = CloneTree(original, null, map, created);
            copy.name = original.name + "(Clone)";
            if (position.HasValue) copy.trans.position = position.Value;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            foreach (GameObject go in created)
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Added(mb);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, selfActive = original.selfActive };
            created.Add(copy);
            map[original] = copy;
            map[original.trans] = copy.trans;
            copy.trans.localPosition = original.trans.localPosition;
            copy.trans.localScale = original.trans.localScale;
            copy.trans.rotation = original.trans.rotation;
            if (parent != null) { copy.trans.parentT = parent; parent.children.Add(copy.trans); }
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(copy, cc);
                map[c] = cc;
            }
            foreach (Transform child in original.trans.children) CloneTree(child.go, copy.trans, map, created);
            return copy;
        }

        // Unity copies serialized fields: public ones and [SerializeField] ones. Stand-ins keep all.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    // Readonly fields are copied here too; Unity does not serialize them, so in
                    // Unity a clone keeps its own initial value.
                    if (t.Assembly != engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Other values are shared as they are: a plain class instance or a dictionary ends up
            // as the same object in both copies. Unity instead deep-copies serializable classes
            // and does not copy dictionaries at all.
            return value;
        }
    }
}
