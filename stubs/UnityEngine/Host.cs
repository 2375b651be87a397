// Stand-in for the Unity engine: the host side. It keeps the live objects, builds scenes through the
// builders the start registers, runs the frame loop (messages, coroutines, audio, animations) and
// turns the start's and the tests' calls into clicks, typing, keys and pointer moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>The scene's pointer-down and pointer-up events of an object (an event trigger in the scene).</summary>
    public class PointerTrigger : MonoBehaviour
    {
        public UnityEvent Down = new UnityEvent();
        public UnityEvent Up = new UnityEvent();
    }

    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        internal static int? pendingScene;

        public static System.Random Random = new System.Random();
        static long frame;
        public static int Scene { get; private set; } = -1;
        public static bool QuitRequested { get; private set; }
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<(string Name, Dictionary<string, object> Values)> AnalyticsEvents = new List<(string, Dictionary<string, object>)>();

        /// <summary>The PlayerPrefs file: GAME_PREFS, else a file in the user's home.</summary>
        public static string PrefsPath = Environment.GetEnvironmentVariable("GAME_PREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-playerprefs");

        /// <summary>Replaces scheme and host of every WWW address: GAME_SITE, e.g. http://127.0.0.1:8123.</summary>
        public static string SiteAddress = Environment.GetEnvironmentVariable("GAME_SITE");

        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        public static RuntimePlatform Platform
        {
            get => Application.platform;
            set => Application.platform = value;
        }

        public static void RegisterScene(int buildIndex, Action builder)
        {
            sceneBuilders[buildIndex] = builder;
        }

        /// <summary>Destroys every object and coroutine and starts time again, for a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
                DestroyNow(o);
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            Scene = -1;
            frame = 0;
            Time.time = Time.realtime = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.keysDown.Clear();
            Input.mousePosition = Vector3.zero;
            QuitRequested = false;
            OpenedUrls.Clear();
            AnalyticsEvents.Clear();
        }

        /// <summary>Unloads every object not kept with DontDestroyOnLoad and builds the scene now.</summary>
        public static void LoadScene(int buildIndex)
        {
            pendingScene = null;
            foreach (GameObject o in objects.ToArray())
                if (!o.persistent && o.transform.parent == null)
                    DestroyNow(o);
            objects.RemoveAll(o => o.destroyed);
            Scene = buildIndex;
            int first = objects.Count;
            building = true;
            try
            {
                sceneBuilders[buildIndex]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject o in objects.Skip(first).ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is Behaviour b && !b.awoken)
                            Wake(c);
        }

        // ---- frames ----

        public static void Step()
        {
            frame++;
            // Each frame advances Time.time by exactly FrameTime times timeScale, whereas Unity
            // measures real frame time; with timeScale 0.5, every frame adds 1/120 s.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtime += FrameTime;

            StartNew();
            // Unity runs FixedUpdate on its own fixed timestep (0.02 s by default), so it can run
            // zero or several times in one frame; here it runs exactly once in each frame whose
            // scaled delta time is above zero.
            if (Time.deltaTime > 0)
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.isActiveAndEnabled)
                        SendMessage(b, "FixedUpdate");
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled)
                    SendMessage(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame > c.yieldedFrame && Ready(c))
                    Resume(c);
            coroutines.RemoveAll(c => c.done);
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                {
                    (c as AudioSource)?.Advance(FrameTime);
                    (c as Animation)?.Advance(Time.deltaTime);
                }
            EndFrame();
        }

        /// <summary>Start runs before a behaviour's first Update and before any input reaches it.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    SendMessage(b, "Start");
                }
        }

        static void EndFrame()
        {
            Input.keysDown.Clear();
            foreach (Object o in destroyQueue.ToArray())
                DestroyNow(o);
            destroyQueue.Clear();
            objects.RemoveAll(o => o.destroyed);
            if (pendingScene is int scene)
                LoadScene(scene);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !QuitRequested; i++)
                Step();
        }

        /// <summary>Runs frames until the condition holds; false when it did not within the time.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (int i = 0; i < maxSeconds / FrameTime; i++)
            {
                if (condition())
                    return true;
                if (QuitRequested)
                    return false;
                Step();
            }
            return condition();
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours())
                SendMessage(b, "OnApplicationQuit");
            QuitRequested = true;
        }

        // ---- input ----

        /// <summary>The first object of that name, preferring one active in the hierarchy.</summary>
        public static GameObject Find(string name)
        {
            return Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        public static void SetPointer(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>
        /// A click at the pointer: it reaches a button or toggle that is active, enabled and interactable
        /// and whose raycast filters accept the pointer position. Returns why it did not, or null.
        /// </summary>
        public static string Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
                return "not shown";
            foreach (ICanvasRaycastFilter filter in target.components.OfType<ICanvasRaycastFilter>())
                if (!filter.IsRaycastLocationValid(Input.mousePosition, null))
                    return "passes through";
            Selectable selectable = target.GetComponent<Selectable>();
            if (selectable == null || !selectable.enabled || !selectable.interactable)
                return "not clickable";
            if (selectable is Toggle toggle)
                toggle.isOn = toggle.group == null ? !toggle.isOn : true;
            else if (selectable is Button button)
                Handle(button.onClick, target.name);
            else
                return "not clickable";
            return null;
        }

        /// <summary>An event's handlers run; an exception is logged and play goes on, as in Unity.</summary>
        static void Handle(UnityEvent e, string name)
        {
            StartNew();
            try
            {
                e.Invoke();
            }
            catch (Exception exception)
            {
                LogException(exception, name);
            }
        }

        public static string Type(GameObject target, string text)
        {
            InputField field = target?.GetComponent<InputField>();
            if (field == null || !target.activeInHierarchy || !field.interactable)
                return "no input field shown";
            field.text = text;
            return null;
        }

        public static string PointerDown(GameObject target) => Pointer(target, true);
        public static string PointerUp(GameObject target) => Pointer(target, false);

        static string Pointer(GameObject target, bool down)
        {
            PointerTrigger trigger = target?.GetComponent<PointerTrigger>();
            if (trigger == null || !target.activeInHierarchy)
                return "nothing to press";
            Handle(down ? trigger.Down : trigger.Up, target.name);
            return null;
        }

        // ---- objects ----

        internal static void Register(GameObject o)
        {
            objects.Add(o);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!building && c.gameObject.activeInHierarchy)
                Wake(c);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                        yield return b;
        }

        /// <summary>Awake on first activation, then OnEnable while enabled.</summary>
        static void Wake(Component c)
        {
            if (c is not Behaviour b || b.destroyed)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                SendMessage(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
                SendMessage(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject o, bool nowActive)
        {
            if (building)
                return;
            foreach (Component c in o.components.ToArray())
                if (nowActive)
                    Wake(c);
                else if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled)
                        SendMessage(b, "OnDisable");
                    if (b is MonoBehaviour m)
                        StopCoroutines(m, null);
                }
            foreach (Transform child in o.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    ActivationChanged(child.gameObject, nowActive);
        }

        internal static void QueueDestroy(Object o)
        {
            if (o != null && !destroyQueue.Contains(o))
                destroyQueue.Add(o);
        }

        /// <summary>
        /// No OnDestroy message is sent here, either for a destroyed component or for the
        /// behaviours of a destroyed object; Unity sends OnDestroy to each behaviour that has been
        /// awoken.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o == null || o.destroyed)
                return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                    ActivationChanged(go, false);
                MarkDestroyed(go);
                go.transform.parent = null;
            }
            else if (o is Component c && c is not Transform)
            {
                if (c is Behaviour b && b.awoken && b.isActiveAndEnabled)
                    SendMessage(b, "OnDisable");
                if (c is MonoBehaviour m)
                    StopCoroutines(m, null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour m)
                    StopCoroutines(m, null);
            }
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Deep-copies the original's objects and components; references inside the copied objects
        /// point at their copies. Awake and OnEnable run on the copy when it is active.
        /// </summary>
        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && from is not Transform)
                    CopyFields(from, (Component)pair.Value, map);
            copy.transform.parent = parent;
            building = wasBuilding;
            if (!building && copy.activeInHierarchy)
                ActivationChanged(copy, true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            // Every copied object, children included, gets "(Clone)" added to its name; Unity adds
            // it only to the root copy, and the children keep their own names.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            ((RectTransform)copy.transform).rect = ((RectTransform)source.transform).rect;
            foreach (Component c in source.components)
                if (c is not Transform)
                    map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).enabled = b.enabled;
            // Every instance field is copied, including private fields without SerializeField;
            // Unity's Instantiate copies only serialized fields and leaves the others at their
            // initial values.
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is UnityEvent e)
                return e.CopyTo((UnityEvent)Activator.CreateInstance(e.GetType()));
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            // A List or other collection is not copied, so the copy shares the original's instance
            // and its entries are not remapped; Unity copies a serialized list and points its
            // entries at the copies.
            return value;
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message method if the behaviour has one; an exception is logged, as in Unity.</summary>
        internal static void SendMessage(Behaviour b, string message)
        {
            MethodInfo method = FindMethod(b.GetType(), message);
            if (method == null || method.GetParameters().Length != 0)
                return;
            try
            {
                object result = method.Invoke(b, null);
                if (result is IEnumerator routine && b is MonoBehaviour m)
                    StartCoroutine(m, routine, message);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, b.name + "." + message);
            }
        }

        static void LogException(Exception e, string where)
        {
            Console.Error.WriteLine("Exception in " + where + ": " + e);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool withValue)
        {
            MethodInfo method = FindMethod(owner.GetType(), methodName);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType) || method.GetParameters().Length != (withValue ? 1 : 0))
            {
                Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)method.Invoke(owner, withValue ? new[] { value } : null);
            }
            catch (ArgumentException e)
            {
                LogException(e, owner.name + "." + methodName);
                return null;
            }
            return StartCoroutine(owner, routine, methodName);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner && (methodName == null || c.methodName == methodName))
                    c.done = true;
        }

        static bool Ready(Coroutine c)
        {
            try
            {
                switch (c.waitingFor)
                {
                    case WaitForSeconds _:
                        return Time.time >= c.resumeAt;
                    case WaitUntil until:
                        return until.predicate();
                    case WaitWhile @while:
                        return !@while.predicate();
                    case WWW www:
                        www.WaitUntilDone();
                        return true;
                    default:
                        // A yielded Coroutine or IEnumerator falls here, so the routine resumes in
                        // the next frame without waiting for the nested one to finish, as Unity
                        // would.
                        return true;
                }
            }
            catch (Exception e)
            {
                LogException(e, c.owner.name + "." + c.methodName);
                c.done = true;
                return false;
            }
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e, c.owner.name + "." + c.methodName);
                c.done = true;
                return;
            }
            c.waitingFor = c.routine.Current;
            c.yieldedFrame = frame;
            if (c.waitingFor is WaitForSeconds wait)
                c.resumeAt = Time.time + wait.seconds;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public sealed class WaitWhile
    {
        internal readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
