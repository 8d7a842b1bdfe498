// Stand-in for the Unity player loop (Unity engine core): the registry of live objects, the frame loop with
// Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy in Unity's documented order,
// coroutines, Invoke/InvokeRepeating, deferred Destroy and scene loading through builders the player registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
    public static class Runtime
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
        static readonly List<Behaviour> startQueue = new List<Behaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static List<Component> deferred;
        static (string name, AsyncOperation op)? pendingLoad;

        /// True while the player builds prefabs: objects created then are assets, outside every scene.
        public static bool buildingAsset;
        /// Every exception a script threw, as Unity logs them and goes on.
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static int frameCount;

        // ---------- registry ----------
        internal static void Register(GameObject go)
        {
            objects.Add(go);
            Named(go.name, true).Add(go);
        }

        internal static void Rename(GameObject go, string oldName, string newName)
        {
            Named(oldName, true).Remove(go);
            Named(newName, true).Add(go);
        }

        static List<GameObject> Named(string name, bool create)
        {
            if (!byName.TryGetValue(name ?? "", out var list) && create) byName[name ?? ""] = list = new List<GameObject>();
            return list ?? new List<GameObject>();
        }

        internal static IEnumerable<GameObject> Named(string name) => Named(name, false).ToArray();
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(o => !o.isAsset && !o.destroyed).ToArray();

        /// The root objects of the loaded scene and the persistent ones.
        public static IEnumerable<GameObject> Roots() => SceneObjects().Where(o => o.transform.parent == null);

        // ---------- lifecycle ----------
        static int Order(Type t) => t.GetCustomAttribute<DefaultExecutionOrder>() is DefaultExecutionOrder o ? o.order : 0;

        internal static void ComponentAdded(Component c)
        {
            if (c is Behaviour b && !c.gameObject.isAsset) // an asset's scripts never run; its clones' do
            {
                int order = Order(b.GetType());
                int i = behaviours.FindIndex(x => Order(x.GetType()) > order);
                if (i < 0) behaviours.Add(b); else behaviours.Insert(i, b);
            }
            if (c.gameObject.isAsset) return;
            if (deferred != null) { deferred.Add(c); return; }
            if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed || !(c is Behaviour b)) return;
            if (!c.awakened)
            {
                c.awakened = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        static void Enable(Behaviour b)
        {
            Call(b, "OnEnable");
            if (!started.Contains(b) && !startQueue.Contains(b)) startQueue.Add(b);
        }

        static void Disable(Behaviour b)
        {
            Call(b, "OnDisable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            if (deferred != null) { if (nowActive) deferred.AddRange(Subtree(go).SelectMany(g => g.components)); return; }
            foreach (GameObject g in Subtree(go).ToList())
            {
                if (nowActive != g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToList())
                {
                    if (nowActive) Wake(c);
                    else if (c is Behaviour b && b.awakened && b.enabled)
                    {
                        Disable(b);
                        if (b is MonoBehaviour m) StopCoroutines(m);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.awakened || b.gameObject.isAsset || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Enable(b); else Disable(b);
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        /// Holds back Awake and OnEnable while a scene or a copy is being put together.
        internal static List<Component> BeginDeferred()
        {
            List<Component> outer = deferred;
            deferred = new List<Component>();
            return outer;
        }

        internal static void EndDeferred(List<Component> outer)
        {
            List<Component> mine = deferred;
            deferred = outer;
            if (outer != null) { outer.AddRange(mine); return; }
            foreach (Component c in mine.Distinct().OrderBy(c => Order(c.GetType())).ToList())
                if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
        }

        // ---------- reflection calls ----------
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static object CallMethod(Behaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return m.Invoke(b, null);
        }

        static void Call(Behaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, null);
                // Any message that returns an IEnumerator is run as a coroutine here, Awake,
                // Update and LateUpdate included; Unity does this for Start but refuses it for
                // Awake and Update.
                if (result is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static readonly HashSet<string> reported = new HashSet<string>();

        /// Logs what a script threw, as Unity does; the same fault from the same place is logged once.
        public static void Report(Exception e)
        {
            exceptions.Add(e);
            string where = string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(2));
            // Repeats with the same type, message and first two stack lines are logged only once
            // here, though each is still added to exceptions; Unity logs every throw.
            if (reported.Add(e.GetType().Name + e.Message + where)) Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + where);
        }

        // ---------- frame loop ----------
        /// Runs one frame of dt seconds (scaled by Time.timeScale).
        public static void Step(float dt)
        {
            Networking.WebTransfer.Settle();
            Time.Advance(dt);
            frameCount++;
            RunStarts();
            if (EventSystems.EventSystem.current is Behaviour es && es.isActiveAndEnabled) Call(es, "TakeInput");
            // No FixedUpdate pass runs in this loop, unlike Unity, which calls FixedUpdate at its
            // fixed timestep before Update, so a script's FixedUpdate is never called here.
            foreach (Behaviour b in Live()) if (started.Contains(b)) Call(b, "Update");
            RunInvokes();
            RunRoutines(false);
            foreach (Behaviour b in Live()) if (started.Contains(b)) Call(b, "LateUpdate");
            RunRoutines(true);
            RunDestroys();
            if (pendingLoad != null) LoadPending();
            Input.EndFrame();
        }

        static List<Behaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.awakened && b.enabled && !b.gameObject.isAsset && b.gameObject.activeInHierarchy).ToList();
        }

        static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                List<Behaviour> batch = startQueue.ToList();
                startQueue.Clear();
                foreach (Behaviour b in batch)
                {
                    if (b.destroyed || started.Contains(b)) continue;
                    if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
                    started.Add(b);
                    Call(b, "Start");
                }
            }
        }

        // ---------- Invoke ----------
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour target, string method) =>
            invocations.Any(i => i.target == target && i.method == method);

        static void RunInvokes()
        {
            foreach (Invocation inv in invocations.ToList())
            {
                if (!invocations.Contains(inv) || inv.at > Time.time) continue;
                if (inv.target.destroyed) { invocations.Remove(inv); continue; }
                if (inv.repeat > 0) inv.at += inv.repeat; else invocations.Remove(inv);
                try { CallMethod(inv.target, inv.method); }
                catch (TargetInvocationException e) { Report(e.InnerException); }
            }
        }

        // ---------- coroutines ----------
        class Routine
        {
            public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingFor;
            public float until;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { handle = new Coroutine { owner = owner, routine = routine } };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object which)
        {
            // A string stops any running coroutine whose iterator comes from the method of that
            // name, matched within the iterator's type name; Unity's StopCoroutine(string) stops
            // only coroutines started with the string overload of StartCoroutine.
            foreach (Routine r in routines.Where(r => r.handle.owner == owner &&
                (r.handle == which || r.handle.routine == which || (which is string s && r.handle.routine.GetType().Name.Contains("<" + s + ">")))).ToList())
                Finish(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.handle.owner == owner).ToList()) Finish(r);
        }

        static void Finish(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }

        static bool Ready(Routine r, bool endOfFrame)
        {
            switch (r.waitingFor)
            {
                case null: return !endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time >= r.until;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                // Any other yielded value is treated like yield null and resumes in the pass after
                // Update, so an instruction that Unity resumes at another point of the frame, such
                // as its end, resumes earlier here.
                default: return !endOfFrame;
            }
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.handle.owner.destroyed) { Finish(r); continue; }
                if (Ready(r, endOfFrame)) Advance(r);
            }
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(r); return; }
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { r.stack.Push(nested); continue; }
                if (y is CustomYieldInstruction custom) { r.stack.Push(custom); r.waitingFor = null; return; }
                r.waitingFor = y;
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
            Finish(r);
        }

        // ---------- destroy ----------
        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            destroyQueue.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                Named(go.name, true).Remove(go);
                go.destroyed = true;
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awakened && !b.destroyed)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Disable(b);
                Call(b, "OnDestroy");
            }
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m);
                CancelInvoke(m, null);
            }
            c.destroyed = true;
            startQueue.Remove(c as Behaviour);
            started.Remove(c as Behaviour);
        }

        /// Ends everything, persistent objects included, as a new start of the program would find it.
        public static void Reset()
        {
            foreach (GameObject root in Roots().ToList()) DestroyNow(root);
            foreach (GameObject asset in objects) { asset.destroyed = true; foreach (Component c in asset.components) c.destroyed = true; }
            objects.Clear(); // the assets too: a new run builds its own
            byName.Clear();
            behaviours.Clear();
            started.Clear();
            destroyQueue.Clear();
            invocations.Clear();
            routines.Clear();
            startQueue.Clear();
            pendingLoad = null;
            exceptions.Clear();
            Time.Reset();
            Application.quitRequested = false;
            StandInStore.Reset();
        }

        // ---------- scenes ----------
        /// Registers the code that builds a scene; the first registered is build index 0.
        public static void RegisterScene(string name, Action build)
        {
            if (!sceneBuilders.ContainsKey(name)) sceneOrder.Add(name);
            sceneBuilders[name] = build;
        }

        internal static int SceneIndex(string name) => sceneOrder.IndexOf(name);
        internal static string SceneName(int index) => index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null;

        internal static AsyncOperation RequestLoad(string name, bool async)
        {
            if (name == null || !sceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            pendingLoad = (name, async ? op : null);
            return op;
        }

        static void LoadPending()
        {
            var (name, op) = pendingLoad.Value;
            if (op != null && !op.allowSceneActivation) { op.progress = 0.9f; return; }
            pendingLoad = null;
            LoadNow(name);
            if (op != null) { op.progress = 1f; op.isDone = true; }
        }

        /// Unloads every object that is not persistent, then builds and wakes the named scene.
        public static void LoadNow(string name)
        {
            foreach (GameObject root in Roots().Where(r => !r.transform.root.gameObject.dontDestroyOnLoad).ToList()) DestroyNow(root);
            destroyQueue.RemoveAll(d => d.obj == null);
            SceneManager.SetActive(new Scene(name, SceneIndex(name)));
            List<Component> outer = BeginDeferred();
            try { sceneBuilders[name](); }
            finally { EndDeferred(outer); }
            SceneManager.RaiseLoaded();
        }
    }
}
