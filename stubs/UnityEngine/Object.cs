// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// the attributes that the scripts use. Frames, messages and coroutines are driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static Object Instantiate(Object original) => Engine.instantiate(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.instantiate(original);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Engine.instantiate(original);
            Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.destroyLater(obj, t);

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.allObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset, dontDestroyOnLoad;
        internal string scene;
        private bool active = true;

        public Transform transform { get; }
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            scene = Engine.currentScene;
            transform = new Transform();
            transform.attach(this);
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parent;
                return active && !destroyed && (p == null ? !isAsset : p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            Engine.activationChanged(this, was);
        }

        /// <summary>
        /// The name must match exactly, so a path such as "Parent/Child", which Unity resolves
        /// through the hierarchy, finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Engine.allObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects are searched too, unlike Unity, whose default GetComponentInParent
        /// returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(this, list, includeInactive);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        private static void collect<T>(GameObject g, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            list.AddRange(g.components.OfType<T>());
            foreach (Transform child in g.transform) collect(child.gameObject, list, includeInactive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Engine.addComponent(this, type);

        /// <summary>
        /// No error is logged when no behaviour has the method, unlike Unity's default
        /// RequireReceiver option.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.invoke(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        private GameObject owner;
        internal void attach(GameObject go) { owner = go; }

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field: setting it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// This starts even when the object is inactive, where Unity refuses with an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            coroutines.Add(c);
            Engine.step(c);
            return c;
        }

        public void StopCoroutine(Coroutine c)
        {
            if (c == null) return;
            c.done = true;
            coroutines.Remove(c);
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int steppedFrame = -1;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class WaitWhile : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
