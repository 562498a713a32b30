// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Transform, RectTransform,
// Behaviour, MonoBehaviour with its coroutines, ScriptableObject, SerializeField and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static void Destroy(Object obj) => EngineHost.MarkDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is not null) go.keep = true;
        }

        // As Unity's: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Plain reference equality, unlike Unity's Equals, which like == also treats a destroyed
        /// object as equal to null.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parentTr is null || transform.parentTr.gameObject.activeInHierarchy);

        /// <summary>
        /// A plain string comparison, so a tag that is not defined just gives false here, where
        /// Unity logs an error for it.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            EngineHost.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) EngineHost.Wake(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform c in t.children) Collect(c, includeInactive, list);
        }

        // Sent to every script on an active object; Unity logs when nothing receives it.
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= EngineHost.Call(mb, methodName, false, null);
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only whole names are matched, so a name containing '/' is not followed as a hierarchy
        /// path the way Unity's GameObject.Find does.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // Positions only add up the parents' positions: rotation and scale do not move children.
    public class Transform : Component
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get => parentTr is null ? localPosition : parentTr.position + localPosition;
            set => localPosition = parentTr is null ? value : value - parentTr.position;
        }

        public Vector3 eulerAngles => parentTr is null ? localEulerAngles : parentTr.eulerAngles + localEulerAngles;

        public Transform parent => parentTr;
        public int childCount => children.Count;

        public void SetParent(Transform p)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            parentTr?.children.Remove(this);
            parentTr = p;
            p?.children.Add(this);
            position = world;
            EngineHost.ActiveChanged(gameObject, was);
        }

        public Transform GetChild(int index) => children[index];

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        /// <summary>
        /// Adds the angles to the local Euler angles, while Unity composes the turn as a quaternion
        /// in local space. The two agree for turns about z alone.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
    }

    // anchoredPosition is the local position's x and y (anchors and pivot are not modelled).
    // Every GameObject carries one, so GetComponent<RectTransform>() always finds it.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject is not null && gameObject.activeInHierarchy && mb.awoken)
                {
                    if (value) EngineHost.Wake(mb);
                    else EngineHost.Disable(mb);
                }
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartNamed(methodName, false, null);

        public Coroutine StartCoroutine(string methodName, object value) => StartNamed(methodName, true, value);

        private Coroutine StartNamed(string methodName, bool hasValue, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, hasValue ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Console.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy) return EngineHost.StartRoutine(this, null, methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return EngineHost.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) =>
            EngineHost.running.FindAll(c => c.owner == (object)this && c.method == methodName).ForEach(EngineHost.Finish);

        public void StopAllCoroutines() => EngineHost.running.FindAll(c => c.owner == (object)this).ForEach(EngineHost.Finish);
    }

    public class ScriptableObject : Object { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate { }

    public sealed class Coroutine
    {
        internal enum Wait { Frame, Seconds, Fixed, Routine }

        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        internal int frame;
        internal double until;
        internal long fixedStep;
        internal Coroutine waitFor;
        internal bool done;
    }

    public sealed class AsyncOperation { }


    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
