// The engine's part of the Unity stand-in: scenes and their life cycle, frames, coroutines,
// invokes, messages, clones and destruction, as the host drives them. Nothing is drawn.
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
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double at;
            public bool done;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float rate;
            public bool done;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<GameObject> created = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static (int index, bool additive)? pendingLoad;
        static bool building;
        static int frame;

        internal static double time;
        internal static string dataPath;
        internal static int loadedLevel;

        public static Action<string> Output = Console.WriteLine;
        public static bool quitting;

        internal static void Print(string line) => Output(line);

        static void Error(string line) => Print("Error: " + line);

        // A fresh engine, as at the start of the app.
        public static void Reset(string dataFolder, int width, int height)
        {
            all.Clear(); created.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); scenes.Clear();
            Resources.registered.Clear();
            pendingLoad = null;
            building = quitting = false;
            frame = loadedLevel = 0;
            time = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Application.targetFrameRate = -1;
            Screen.width = width;
            Screen.height = height;
            Directory.CreateDirectory(dataFolder);
            dataPath = Path.GetFullPath(dataFolder);
            PlayerPrefs.Open(dataPath);
            ChartboostSDK.Chartboost.Reset();
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void AddResource(string path, Object asset) => Resources.registered[path] = asset;

        // Takes an object and its children out of the scene: an asset that clones are made from.
        public static GameObject Asset(GameObject go)
        {
            foreach (var x in Subtree(go))
            {
                x.asset = true;
                all.Remove(x);
                created.Remove(x);
            }
            return go;
        }

        public static IEnumerable<GameObject> Objects => all.ToList();

        // Any object of the scene by name, active or not; an active one first.
        public static GameObject Find(string name) => all.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

        internal static IEnumerable<GameObject> Live() => all.Where(g => g.activeInHierarchy).ToList();

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : "";

        internal static void Register(GameObject go)
        {
            all.Add(go);
            if (building)
                created.Add(go);
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject> { go };
            foreach (var child in go.transform.children.ToList())
                list.AddRange(Subtree(child.gameObject));
            return list;
        }

        // Builds objects with no life-cycle calls, then wakes the active ones, as a scene load does.
        public static void Build(Action build)
        {
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            var roots = created.Where(g => g.transform.parent == null).ToList();
            created.Clear();
            foreach (var root in roots)
                Activate(root);
        }

        public static void Open(int index)
        {
            if (!pendingLoad.HasValue)
                pendingLoad = (index, false);
            FinishFrame();
        }

        internal static void RequestLoad(int index, string name, bool additive)
        {
            if (index < 0 || index >= scenes.Count)
                Error($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            else
                pendingLoad = (index, additive);
        }

        static void Load(int index, bool additive)
        {
            if (!additive)
            {
                foreach (var root in all.Where(g => g.transform.parent == null && !g.kept).ToList())
                    DestroyNow(root);
                loadedLevel = index;
            }
            Build(scenes[index].build);
            Print("Scene loaded: " + scenes[index].name);
        }

        static void Activate(GameObject root)
        {
            foreach (var x in Subtree(root))
            {
                foreach (var mb in x.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!x.activeInHierarchy || x.asset)
                        break;
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Message(mb, "Awake");
                    }
                    if (mb.enabled && !mb.live && !mb.destroyed)
                    {
                        mb.live = true;
                        Message(mb, "OnEnable");
                    }
                }
            }
        }

        static void Deactivate(GameObject root)
        {
            foreach (var x in Subtree(root))
                foreach (var mb in x.components.OfType<MonoBehaviour>().Where(m => m.live).ToList())
                {
                    mb.live = false;
                    Message(mb, "OnDisable");
                    StopRoutines(mb);
                }
        }

        static void StopRoutines(MonoBehaviour mb)
        {
            foreach (var r in routines.Where(r => r.owner == (object)mb))
                r.done = true;
        }

        internal static void SetActive(GameObject go, bool value, bool recursive)
        {
            var targets = recursive ? Subtree(go) : new List<GameObject> { go };
            if (!value && !building && !go.asset && go.activeInHierarchy)
                Deactivate(go);
            foreach (var x in targets)
                x.activeFlag = value;
            if (value && !building && !go.asset && go.activeInHierarchy)
                Activate(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || !(b is MonoBehaviour mb) || !mb.awoken || !b.gameObject.activeInHierarchy || mb.live == b.enabled)
                return;
            mb.live = b.enabled;
            Message(mb, b.enabled ? "OnEnable" : "OnDisable");
            if (!b.enabled)
                StopRoutines(mb);
        }

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour && !c.gameObject.asset && c.gameObject.activeInHierarchy)
                Activate(c.gameObject);
        }

        // The script method of that name, public or not, in the class or a base class.
        public static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(Members).FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        // Calls a script method and prints what it throws; an IEnumerator it returns runs as a coroutine.
        public static object Invoke(MonoBehaviour mb, MethodInfo method, object[] args, bool start = true)
        {
            try
            {
                object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
                if (start && result is IEnumerator routine)
                    StartRoutine(mb, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                PrintException(e.InnerException);
                return null;
            }
        }

        static void PrintException(Exception e) => Print("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);

        internal static object Call(MonoBehaviour mb, string name, object[] args, bool start = true)
        {
            var method = Method(mb.GetType(), name);
            return method == null ? null : Invoke(mb, method, args, start);
        }

        static void Message(MonoBehaviour mb, string name, params object[] args) => Call(mb, name, args);

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options, bool broadcast)
        {
            bool received = false;
            foreach (var x in broadcast ? Subtree(go) : new List<GameObject> { go })
            {
                if (!x.activeInHierarchy)
                    continue;
                foreach (var mb in x.components.OfType<MonoBehaviour>().ToList())
                {
                    var method = Method(mb.GetType(), name);
                    if (method == null)
                        continue;
                    received = true;
                    var parameters = method.GetParameters();
                    object arg = parameters.Length == 1 && value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value)
                        ? Convert.ChangeType(value, parameters[0].ParameterType) : value;
                    Invoke(mb, method, new[] { arg });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Error($"SendMessage {name} has no receiver!");
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator body)
        {
            if (body == null)
                return null;
            if (!mb || !mb.gameObject.activeInHierarchy)
            {
                Error($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            var routine = new Routine { owner = mb, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    r.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                PrintException(e);
                r.done = true;
                return;
            }
            r.frame = frame + 1;
            // Only WaitForSeconds delays the next step by time, and any other yielded value, a
            // nested Coroutine included, resumes on the next frame, whereas Unity waits for a
            // yielded Coroutine to finish.
            r.at = r.body.Current is WaitForSeconds wait ? time + wait.seconds : double.MinValue;
        }

        internal static void Schedule(MonoBehaviour mb, string method, float delay, float rate)
            => invokes.Add(new Invocation { owner = mb, method = method, at = time + delay, rate = rate });

        internal static void Cancel(MonoBehaviour mb, string method)
        {
            foreach (var i in invokes.Where(i => i.owner == (object)mb && i.method == method))
                i.done = true;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target)
                doomed.Add((target, time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (!target)
                return;
            // Neither branch sends OnDestroy to the scripts it removes, whereas Unity calls
            // OnDestroy on a script that is destroyed.
            if (target is GameObject go)
            {
                Deactivate(go);
                foreach (var x in Subtree(go))
                {
                    x.destroyed = true;
                    x.components.ForEach(c => c.destroyed = true);
                    all.Remove(x);
                }
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (target is Component c)
            {
                if (c is MonoBehaviour mb && mb.live)
                {
                    mb.live = false;
                    Message(mb, "OnDisable");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
                target.destroyed = true;
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject
                ?? throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                Remap(component, map);
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            if (!building && copy.activeInHierarchy)
                Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.Copy();
                k.go = copy;
                if (k is MonoBehaviour mb)
                    mb.awoken = mb.started = mb.live = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children.ToList())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // References into the cloned hierarchy are pointed at the clones, in the scripts' fields.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var field in t.GetFields(Members))
                {
                    var value = field.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out var clone))
                        field.SetValue(c, clone);
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object item && map.TryGetValue(item, out var mapped))
                                copy[i] = mapped;
                        field.SetValue(c, copy);
                    }
                }
        }

        // The host's physics: b's collider touches a's trigger.
        public static void Contact(GameObject a, GameObject b, bool enter)
        {
            // An inactive object has no contacts.
            if (!a.activeInHierarchy || !b.activeInHierarchy)
                return;
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            Collider colliderA = ColliderOf(a), colliderB = ColliderOf(b);
            foreach (var (target, other) in new[] { (a, colliderB), (b, colliderA) })
                foreach (var mb in target.GetComponents<MonoBehaviour>())
                    Message(mb, message, other);
        }

        /// <summary>
        /// An object with no collider is given one here, so each message always has a collider
        /// argument, whereas Unity sends trigger messages only between objects that already have
        /// colliders and adds no component.
        /// </summary>
        static Collider ColliderOf(GameObject go) => go.GetComponent<Collider>() ?? go.AddComponent<Collider>();

        public static void ApplicationPause(bool paused)
        {
            foreach (var mb in LiveBehaviours())
                Message(mb, "OnApplicationPause", paused);
        }

        static List<MonoBehaviour> LiveBehaviours()
            => all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToList();

        // Runs frames of 1/60 s with a key held or a finger down: pressed or begun on the first.
        public static void RunFrames(int count, KeyCode? key = null, Vector2? touch = null)
        {
            for (int i = 0; i < count && !quitting; i++)
            {
                Input.key = key;
                Input.keyDown = i == 0 && key != null;
                Input.touches = touch is Vector2 p ? new[] { new Touch { position = p, phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary } } : new Touch[0];
                Frame();
            }
            Input.key = null;
            Input.keyDown = false;
            Input.touches = new Touch[0];
        }

        static void Frame()
        {
            frame++;
            // Each frame lasts a fixed 1/60 s scaled by timeScale, while Unity measures deltaTime
            // from real elapsed time; with timeScale 0.5 this is about 0.00833 s, and with
            // timeScale 0 it is 0.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            foreach (var mb in LiveBehaviours().Where(mb => !mb.started))
            {
                mb.started = true;
                Message(mb, "Start");
            }
            foreach (var mb in LiveBehaviours().Where(mb => mb.started))
                if (mb.live && !mb.destroyed)
                    Message(mb, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.done || !r.owner || !r.owner.gameObject.activeInHierarchy)
                    r.done = true;
                else if (frame >= r.frame && time >= r.at - 1e-6)
                    Step(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (var i in invokes.ToList())
            {
                if (!i.owner)
                    i.done = true;
                if (i.done || time < i.at - 1e-6)
                    continue;
                i.at += i.rate;
                if (i.owner.gameObject.activeInHierarchy)
                    Message(i.owner, i.method);
            }
            invokes.RemoveAll(i => i.done);
            FinishFrame();
        }

        // End of the frame: due destructions, then a requested scene load.
        static void FinishFrame()
        {
            while (true)
            {
                var due = doomed.Where(d => d.at <= time + 1e-6).ToList();
                doomed.RemoveAll(due.Contains);
                due.ForEach(d => DestroyNow(d.target));
                if (pendingLoad is (int index, bool additive))
                {
                    pendingLoad = null;
                    Load(index, additive);
                }
                else if (due.Count == 0)
                    return;
            }
        }
    }
}
