// Stand-in for the Unity engine's player loop: the scene's objects, the lifecycle calls (Awake,
// OnEnable, Start, Update, OnDisable, OnDestroy), coroutines, cloning and input. It is not a
// Unity API: the host (the player stand-in or a test) drives it through its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class StandIn
    {
        private static readonly List<GameObject> _scene = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<KeyCode> _keysNext = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        private static double _time;

        /// <summary>Where what a player would see or hear is printed, one line each.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>The length of a frame in seconds, which is also Time.deltaTime.</summary>
        public static float Step { get; set; } = 0.02f;

        public static Vector3 MousePosition { get; set; }

        /// <summary>The index Application.loadedLevel reports.</summary>
        public static int LoadedLevel { get; set; }

        public static IEnumerable<GameObject> Scene
        {
            get { return _scene.ToArray(); }
        }

        /// <summary>The key is down during the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            _keysNext.Add(key);
        }

        /// <summary>Runs pending Start calls, then as many frames as fit in seconds.</summary>
        public static void Run(float seconds)
        {
            StartPending();
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>Unloads the scene: destroys every root object that DontDestroyOnLoad did not keep, and clears time and input.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _scene.ToArray())
            {
                if (!go.keepOnLoad && go.transform.parent == null)
                {
                    Destroy(go);
                }
            }
            _time = 0;
            _keysNext.Clear();
            _keysDown.Clear();
            MousePosition = default(Vector3);
            LoadedLevel = 0;
        }

        internal static void Print(string line)
        {
            Output.WriteLine(line);
        }

        internal static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }

        internal static void Register(GameObject go)
        {
            _scene.Add(go);
        }

        private static void Frame()
        {
            // Every frame lasts exactly Step seconds, unlike Unity, where the time between frames
            // varies with the real frame time.
            _time += Step;
            _keysDown.UnionWith(_keysNext);
            _keysNext.Clear();
            StartPending();
            foreach (Behaviour b in Live().Where(b => b.started))
            {
                Call(b, "Update");
            }
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (!c.owner.gameObject.activeInHierarchy || c.owner.gameObject.destroyed)
                {
                    _coroutines.Remove(c);
                }
                else if (_time >= c.resumeAt - 1e-6)
                {
                    Resume(c);
                }
            }
            _keysDown.Clear();
        }

        private static void StartPending()
        {
            foreach (Behaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        /// <summary>Awake, enabled behaviours on active objects in the scene, as they stand now.</summary>
        private static IEnumerable<Behaviour> Live()
        {
            return _scene.ToArray()
                .SelectMany(go => go.components.OfType<Behaviour>().ToArray())
                .Where(b => !b.gameObject.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy
                            && b.gameObject.components.Contains(b));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            _coroutines.Add(c);
            Resume(c);
            return c;
        }

        private static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                _coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits one Step here, a nested coroutine
            // included; Unity would wait until a nested coroutine finishes.
            c.resumeAt = _time + (wait == null ? Step : wait.seconds);
        }

        /// <summary>Calls a parameterless lifecycle method, private ones and those of base classes included.</summary>
        internal static void Call(Component target, string method)
        {
            Type type = target.GetType();
            if (!_methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != typeof(Component); t = t.BaseType)
                {
                    info = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly,
                                       null, Type.EmptyTypes, null);
                }
                _methods[(type, method)] = info;
            }
            try
            {
                info?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Awaken(Component component)
        {
            Behaviour b = component as Behaviour;
            if (b == null || b.awoken)
            {
                return;
            }
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Call(b, "OnEnable");
            }
        }

        /// <summary>The object and its active children became active or inactive in the hierarchy.</summary>
        internal static void Activation(GameObject go, bool active)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (!active && b.awoken && b.enabled)
                {
                    Call(b, "OnDisable");
                }
                else if (active && !b.awoken)
                {
                    Awaken(b);
                }
                else if (active && b.enabled)
                {
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activation(child.gameObject, active);
                }
            }
        }

        /// <summary>
        /// Destruction happens at once, with OnDisable and OnDestroy called during this call,
        /// unlike Unity's Object.Destroy, which waits until after the current Update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed)
                {
                    return;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    Destroy(c);
                }
                go.destroyed = true;
                go.transform.SetParent(null);
                _scene.Remove(go);
            }
            else if (obj is Component c && !(c is Transform) && c.gameObject.components.Remove(c) && c is Behaviour b && b.awoken)
            {
                if (b.enabled && c.gameObject.activeInHierarchy)
                {
                    Call(b, "OnDisable");
                }
                Call(b, "OnDestroy");
            }
        }

        /// <summary>
        /// Copies the object tree, then the serialized fields (public or [SerializeField], and the
        /// engine's own state), pointing references inside the tree at their copies. The copy wakes
        /// once filled, if the original was active.
        /// </summary>
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToArray())
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            if (source.activeSelf)
            {
                copy.SetActive(true);
            }
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.tag = source.tag;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                map[c] = c is RectTransform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform);
                if (child.gameObject.activeSelf)
                {
                    childCopy.SetActive(true);
                }
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly;
                    if (!serialized || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)
                        || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    // A value that is neither an Object nor an Object array, such as a list, is
                    // shared with the original, whereas Unity's Instantiate gives the copy its own
                    // serialized lists and classes.
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Object[] array)
                    {
                        Object[] copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy[i] != null && map.TryGetValue(copy[i], out Object m))
                            {
                                copy[i] = m;
                            }
                        }
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }
}
