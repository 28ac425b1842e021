// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform): only the members that the project calls.
// Lifecycle calls, frames and coroutines are driven by StandIn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject, or the GameObject of a component, with its components and children.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return StandIn.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            StandIn.Destroy(obj);
        }

        /// <summary>Keeps a root object when StandIn.Reset unloads the scene.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // This stub marks any object, a child included. Unity keeps only root GameObjects and
            // just warns for a child.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.keepOnLoad = true;
            }
        }

        public override string ToString()
        {
            // Gives the bare name, while Unity adds the type in brackets after it.
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        internal bool destroyed;
        internal bool keepOnLoad;
        private bool _active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        /// <summary>An asset (a Resources placeholder) is never in the scene and never wakes.</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Unlike Unity, where a plain new GameObject gets a Transform, this stub gives every
            // object a RectTransform.
            transform = (Transform)Attach(new RectTransform());
            if (!asset)
            {
                StandIn.Register(this);
            }
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _active; }
        }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            _active = value;
            if (was != activeInHierarchy)
            {
                StandIn.Activation(this, !was);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>Finds the first component whose class, or one of its base classes, has that name.</summary>
        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c =>
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type)
                    {
                        return true;
                    }
                }
                return false;
            });
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds what [RequireComponent] asks for first; wakes the component if the object is active.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in require.Types)
                {
                    if (GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component component = Attach((Component)Activator.CreateInstance(type, true));
            if (!isAsset && activeInHierarchy)
            {
                StandIn.Awaken(component);
            }
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives an empty array here, while Unity throws.
            return StandIn.Scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [field: NonSerialized]
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        private bool _enabled = true;

        /// <summary>A change on an awake, active behaviour calls its OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    StandIn.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; StandIn resumes it in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StandIn.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Positions add up along the parents; there is no rotation, and scale does not carry over.</summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Keeps the world position and moves the object to the end of the new parent's children.</summary>
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = parent;
            _parent?.children.Add(this);
            position = world;
        }
    }

    /// <summary>Every GameObject has one; the rect is sizeDelta wide and high, 100 by 100 at first.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Rect rect
        {
            // The rect always starts at 0,0 in this stub. Unity offsets it by the pivot, so a 100
            // by 100 rect with the default centre pivot starts at -50,-50.
            get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(params Type[] types)
        {
            Types = types;
        }

        public Type[] Types { get; }
    }
}
