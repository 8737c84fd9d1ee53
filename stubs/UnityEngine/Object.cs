// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): what the game's scripts call, run by the host's player loop in Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Unity's "fake null": a destroyed object compares equal to null.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        /// <summary>
        /// Unity's Equals also counts a destroyed object as equal to null, but this stub compares
        /// references only, so a destroyed object's Equals(null) is false here.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.World())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t && !c.destroyed) return t;
            return null;
        }

        public static GameObject Instantiate(GameObject original) { return Engine.Clone(original, null); }
        /// <summary>
        /// The rotation argument is ignored here, while Unity gives the clone that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position);
        }
        public static T Instantiate<T>(T original) where T : Component
        {
            return (T)Engine.Clone(original.gameObject, null).GetComponent(original.GetType());
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool selfActive = true, keep, inWorld;
        [NonSerialized] internal Transform trans;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in the project is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform();
            Engine.Attach(this, trans);
            Engine.Register(this);
        }

        void Check()
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }
        public Transform transform { get { Check(); return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { Check(); return selfActive; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (trans.parentT == null || trans.parentT.go.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            Check();
            if (selfActive == value) return;
            bool before = activeInHierarchy;
            selfActive = value;
            if (before != activeInHierarchy) Engine.ActivationChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Check();
            Component c = (Component)Activator.CreateInstance(type, true);
            Engine.Attach(this, c);
            Engine.Added(c);
            return c;
        }
        public T GetComponent<T>() { Check(); return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            Check();
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }
        public T[] GetComponents<T>()
        {
            Check();
            return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            Check();
            if (!activeInHierarchy) return default(T);
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            foreach (Transform child in trans.children)
            {
                T found = child.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// The whole name is compared here, while Unity also reads a name containing '/' as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.World().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.World().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject
        {
            get
            {
                if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
                return go;
            }
        }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (go != null && go.activeInHierarchy && this is MonoBehaviour mb && mb.awoken)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string methodName;
        internal object waitingFor;
        internal bool done;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] internal List<Coroutine> routines = new List<Coroutine>();
        [NonSerialized] internal List<(string method, float at, float repeat)> invokes = new List<(string, float, float)>();

        public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            return Start((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }
        Coroutine Start(IEnumerator routine, string methodName)
        {
            if (!go.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, methodName = methodName };
            routines.Add(c);
            Engine.Step(this, c);
            return c;
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines.Where(r => r.methodName == methodName)) c.done = true;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, Time.time + time, repeatRate));
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Only the parents' offsets are added up, and their rotation and scale are ignored,
            // unlike Unity, where the position goes through each parent's full transform.
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }
        public Transform parent
        {
            get { return parentT; }
            set
            {
                // The world position is kept, as in Unity.
                Vector3 world = position;
                bool wasActive = go.activeInHierarchy;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = world;
                if (wasActive != go.activeInHierarchy) Engine.ActivationChanged(go, !wasActive);
            }
        }
        /// <summary>
        /// The move is applied in world space here, while Unity's one-argument Translate moves
        /// along the object's own local axes.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }
    }
}
