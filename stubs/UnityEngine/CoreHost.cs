// Stand-in for the engine: the frame loop, scenes, time, logging and the small host API that the
// example program (the host's part) and the tests drive it with. Host is not engine API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running coroutine: the routine and what it waits for.
    /// </summary>
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    /// <summary>
    /// A scene load in progress: progress climbs to 0.9 over a few frames, then the scene switches.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;

        public float progress { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Write(Convert.ToString(message));
        }

        public static void LogWarning(object message)
        {
            // Unlike Unity, which records a warning as its own log type, this stub writes it to
            // the host log and console as a plain line with a text prefix.
            Host.Write("Warning: " + message);
        }

        public static void LogError(object message)
        {
            // Errors here are likewise a prefixed text line rather than a separate log type, so
            // checks on the host log must match the prefix.
            Host.Write("Error: " + message);
        }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string sceneName)
        {
            Host.loading = new AsyncOperation { sceneName = sceneName };
            return Host.loading;
        }

        /// <summary>
        /// Ends the host's loop.
        /// </summary>
        public static void Quit()
        {
            // Unity ends a built player here and ignores the call in the editor; this stub only
            // logs the call and raises a flag, and the process keeps running. Host.Run stops
            // stepping frames once the flag is set.
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Unlike Unity, which hands the URL to the system to open, this stub only logs it.
            Debug.Log("Open URL: " + url);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: registers and loads scenes, steps frames of a fixed time,
    /// passes trigger contacts on and keeps the log. Reset gives a clean engine.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal class PendingInvoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        class Scene
        {
            internal int index;
            internal Action builder;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Scene> scenes = new Dictionary<string, Scene>();
        static readonly List<Tuple<Object, double>> doomed = new List<Tuple<Object, double>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation loading;
        internal static double now;
        static bool building;
        static double fixedTime;

        /// <summary>
        /// Raised by Reset, so stand-ins can clear their own static state.
        /// </summary>
        public static event Action Resetting;

        public static List<string> Logs { get; } = new List<string>();

        public static bool QuitRequested { get; internal set; }

        public static string SceneName { get; private set; }

        /// <summary>
        /// Destroys everything and clears all engine state.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parentTransform, null))
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            scenes.Clear();
            doomed.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = null;
            now = fixedTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            PlayerPrefs.filePath = null;
            PlayerPrefs.Clear();
            Resources.UnloadAll();
            Social.Active = null;
            QuitRequested = false;
            SceneName = null;
            if (Resetting != null)
            {
                Resetting();
            }
            Logs.Clear();
        }

        public static void RegisterScene(string name, int buildIndex, Action builder)
        {
            scenes[name] = new Scene { index = buildIndex, builder = builder };
        }

        /// <summary>
        /// Saved data is read from this file and written to it on every change.
        /// </summary>
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.LoadFrom(path);
        }

        /// <summary>
        /// A prefab lives outside the scenes: it gets no messages, is not found and survives loads.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
        }

        /// <summary>
        /// The active objects of the loaded scenes, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy && go.inScene)
                {
                    yield return go;
                }
            }
        }

        /// <summary>
        /// Runs a host action (a click, an inspector call); an exception is logged as an error.
        /// </summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// The other collider entered the trigger: its object's scripts get OnTriggerEnter.
        /// </summary>
        public static void TriggerEnter(Collider trigger, Collider other)
        {
            if (trigger && trigger.gameObject.live)
            {
                // Only the trigger's scripts get the message here, with the other collider as the
                // argument. In Unity, the other object's scripts also get OnTriggerEnter, with the
                // trigger as their argument.
                Message(trigger.gameObject, "OnTriggerEnter", other);
            }
        }

        /// <summary>
        /// Unloads the current scene, keeping persistent objects, and builds the named one.
        /// </summary>
        public static void LoadScene(string name)
        {
            Scene scene;
            if (!scenes.TryGetValue(name, out scene))
            {
                Debug.LogError("Scene '" + name + "' is not registered");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parentTransform, null) && !go.persistent && !go.prefab)
                {
                    DestroyNow(go);
                }
            }
            SceneName = name;
            int first = objects.Count;
            building = true;
            try
            {
                scene.builder();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
            {
                Wake(go);
            }
            foreach (GameObject go in LiveObjects())
            {
                Message(go, "OnLevelWasLoaded", scene.index);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: Start, FixedUpdate, Update, coroutines, invokes, the scene load, destruction.
        /// </summary>
        static void Step()
        {
            Time.frameCount++;
            float scaled = FrameTime * Time.timeScale;
            now += scaled;
            List<Behaviour> running = new List<Behaviour>();
            foreach (GameObject go in LiveObjects())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b && b.isActiveAndEnabled)
                    {
                        running.Add(b);
                    }
                }
            }
            Time.deltaTime = scaled;
            foreach (Behaviour b in running)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            fixedTime += scaled;
            while (fixedTime >= FrameTime - 1e-6)
            {
                fixedTime -= FrameTime;
                Time.deltaTime = FrameTime;
                foreach (Behaviour b in running)
                {
                    if (b.isActiveAndEnabled)
                    {
                        Send(b, "FixedUpdate");
                    }
                }
            }
            Time.deltaTime = scaled;
            foreach (Behaviour b in running)
            {
                if (b.isActiveAndEnabled)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (now + 1e-6 >= c.resumeAt && coroutines.Contains(c))
                {
                    Advance(c);
                }
            }
            foreach (PendingInvoke i in invokes.ToArray())
            {
                if (now + 1e-6 >= i.due && invokes.Remove(i) && i.owner)
                {
                    MethodInfo m = Find(i.owner.GetType(), i.method);
                    if (m != null)
                    {
                        Call(i.owner, m, new object[0]);
                    }
                }
            }
            if (loading != null)
            {
                if (loading.progress >= 0.9f)
                {
                    AsyncOperation done = loading;
                    loading = null;
                    done.progress = 1f;
                    LoadScene(done.sceneName);
                }
                else
                {
                    // This progress rises by a fixed 0.15 per frame, whatever the scene holds;
                    // Unity's progress follows the actual loading. For example, it reads 0.15,
                    // 0.3, 0.45, 0.6, 0.75 and 0.9 over six frames, and the scene switches on the
                    // next frame.
                    loading.progress = Math.Min(0.9f, loading.progress + 0.15f);
                }
            }
            foreach (Tuple<Object, double> d in doomed.ToArray())
            {
                if (now + 1e-6 >= d.Item2 && doomed.Remove(d))
                {
                    DestroyNow(d.Item1);
                }
            }
        }

        internal static void Write(string line)
        {
            Logs.Add(line);
            Console.WriteLine(line);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
            {
                foreach (GameObject go in Subtree(child.gameObject))
                {
                    yield return go;
                }
            }
        }

        /// <summary>
        /// Sends Awake and OnEnable to the scripts of an object that has become active, and
        /// OnDisable to those of one that has stopped being active, through its children.
        /// </summary>
        internal static void Refresh(GameObject root)
        {
            foreach (GameObject go in Subtree(root))
            {
                bool active = !building && go.inScene && go.activeInHierarchy;
                if (active && !go.live)
                {
                    Wake(go);
                }
                else if (!active && go.live)
                {
                    go.live = false;
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is Behaviour b && b.enableSent)
                        {
                            b.enableSent = false;
                            Send(b, "OnDisable");
                        }
                        if (c is MonoBehaviour mb)
                        {
                            coroutines.RemoveAll(co => co.owner == (object)mb);
                        }
                    }
                }
            }
        }

        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy)
            {
                return;
            }
            go.live = true;
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && !b.destroyed)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    if (go.live && b.enabled && !b.enableSent)
                    {
                        b.enableSent = true;
                        Send(b, "OnEnable");
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                doomed.Add(Tuple.Create(obj, now + Math.Max(0f, t)));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                GameObject[] all = new List<GameObject>(Subtree(go)).ToArray();
                foreach (GameObject g in all)
                {
                    g.activeSelfFlag = false;
                }
                Refresh(go);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (!ReferenceEquals(go.transform.parentTransform, null))
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enableSent)
                {
                    b.enableSent = false;
                    Send(b, "OnDisable");
                }
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awoken)
            {
                Send(b, "OnDestroy");
            }
            invokes.RemoveAll(i => i.owner == (object)c);
            coroutines.RemoveAll(co => co.owner == (object)c);
            c.destroyed = true;
        }

        /// <summary>
        /// Runs a coroutine to its next yield and records what it waits for.
        /// </summary>
        internal static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds resumes on the next frame. That includes
            // null, a Coroutine and an AsyncOperation. Unity, by contrast, waits for a yielded
            // coroutine or load operation to finish.
            c.resumeAt = wait != null ? now + wait.seconds : now + 1e-9;
        }

        /// <summary>
        /// Calls the named method on each script of the object; returns how many had it.
        /// </summary>
        internal static int Message(GameObject go, string methodName, object value)
        {
            int received = 0;
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = c is Behaviour ? Find(c.GetType(), methodName) : null;
                if (m != null && !c.destroyed)
                {
                    received++;
                    Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
                }
            }
            return received;
        }

        internal static void Send(Behaviour b, string methodName)
        {
            MethodInfo m = Find(b.GetType(), methodName);
            if (m != null)
            {
                Call(b, m, new object[0]);
            }
        }

        static MethodInfo Find(Type type, string methodName)
        {
            Tuple<Type, string> key = Tuple.Create(type, methodName);
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                methods[key] = found;
            }
            return found;
        }

        static void Call(Object target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                LogException(e);
            }
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>
        /// Instantiate: copies the hierarchy; references to objects inside it point into the copy.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placed) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            if (!ReferenceEquals(parent, null))
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
                copy.transform.localPosition = worldPositionStays ? source.transform.position - parent.position : source.transform.localPosition;
            }
            if (placed != null)
            {
                copy.transform.position = placed.Item1;
                copy.transform.rotation = placed.Item2;
            }
            building = wasBuilding;
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            Type[] rect = source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0];
            GameObject copy = new GameObject(source.name, rect);
            copy.activeSelfFlag = source.activeSelfFlag;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(made);
                    map[c] = made;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies what the engine would serialize: every field of an engine component, and the
        /// public or [SerializeField] fields of a script.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = engine || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
                    if (serialized && !f.IsInitOnly && (t != typeof(Transform) || f.Name != "children" && f.Name != "parentTransform"))
                    {
                        object value = CopyValue(f.GetValue(from), map);
                        if (value != Skip)
                        {
                            f.SetValue(to, value);
                        }
                    }
                }
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static readonly object Skip = new object();

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (type.Namespace == "UnityEngine.Events" || (type.BaseType != null && type.BaseType.Namespace == "UnityEngine.Events"))
            {
                // A UnityEvent field in the copy becomes a new, empty instance, so listeners set
                // on the original are not carried over. Unity's Instantiate copies an event's
                // serialized persistent listeners.
                return Activator.CreateInstance(type, true);
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Other reference types keep the value the new component's constructor gave them.
            // Examples are a Dictionary or a class without [Serializable].
            return Skip;
        }
    }
}
