// Stand-in for the Unity engine: objects, components, behaviours and transforms.
// Messages (Awake, OnEnable, Start, Update ...) and coroutines are driven by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects, components and transforms kept in plain lists, with lifetime, activation and
    /// messages left to Host; ToString gives the bare name, where Unity appends the type.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            Host.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            Transform root = go.transform;
            while (root.parent != null)
                root = root.parent;
            root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Host.Instantiate(original, parent);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool activeSelfValue = true;

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; here it is always a RectTransform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Host.Register(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
                return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy)
                Host.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Host.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed)
                    return found;
            return default;
        }

        /// <summary>Searches this object, then its active children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeSelf)
                {
                    T found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                        return found;
                }
            return default;
        }

        /// <summary>
        /// Matches the whole name; Unity's Find reads a name with '/' as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here (an empty array below), unlike Unity, which throws.
            return Host.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get => owner;
            // Copied once on attaching, so renaming the GameObject later leaves its components'
            // names as they were; in Unity a component's name is always its GameObject's.
            internal set { owner = value; name = value.name; }
        }

        public Transform transform => owner.transform;

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value)
                    return;
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy)
                    Host.SendMessage(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool isActiveAndEnabled => enabledValue && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Host.StartCoroutine(this, methodName, null, false);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return Host.StartCoroutine(this, methodName, value, true);
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this, null);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentValue;
            set
            {
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        /// <summary>
        /// Adds local positions up the chain only, ignoring rotation and scale, which Unity
        /// applies.
        /// </summary>
        public Vector3 position => parentValue == null ? localPosition : parentValue.position + localPosition;

        public void SetAsLastSibling()
        {
            if (parentValue == null)
                return;
            parentValue.children.Remove(this);
            parentValue.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>The rectangle in local space; the builder sets its size, centred by default.</summary>
        public Rect rect { get; set; } = new Rect(-50, -50, 100, 100);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal object waitingFor;
        internal double resumeAt;
        internal long yieldedFrame;
        internal bool done;
    }
}
