// Stand-in for the Unity player loop: not Unity's code. `Engine` is a stand-in-only class through which the host
// (stubs/Player) and the tests drive frames: Frame(), Run(seconds), Reset(). Time is simulated, 1/60 s a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        static List<GameObject> objects = new List<GameObject>();
        static List<Behaviour> behaviours = new List<Behaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<InvokeEntry> invokes = new List<InvokeEntry>();
        static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static List<Behaviour> deferred;
        static float fixedTimeAccumulator;
        internal static event Action EndOfFrame;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

        /// <summary>Drops every object, scene, coroutine and timer, and sets time back to zero.</summary>
        public static void Reset()
        {
            // What was dropped is gone, as after a restart: a game's static reference to it (a singleton) is null now.
            foreach (var go in objects) { foreach (var c in go.components) c.destroyed = true; go.destroyed = true; }
            objects = new List<GameObject>();
            behaviours = new List<Behaviour>();
            coroutines = new List<Coroutine>();
            invokes = new List<InvokeEntry>();
            destroys = new List<KeyValuePair<float, Object>>();
            deferred = null;
            fixedTimeAccumulator = 0f;
            EndOfFrame = null;
            Time.Reset();
            SceneManagement.SceneManager.Reset();
            Input.Reset();
            Random.Reset();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;   // the device's network, on at a launch
            Resources.Reset();
            Application.quitRequested = false;
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs one frame: start, fixed update, update, invokes, coroutines, late update, end of frame, destroys.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            foreach (var b in Live())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine, null);   // a coroutine Start
                }
            fixedTimeAccumulator += Time.deltaTime;
            while (fixedTimeAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedTimeAccumulator -= Time.fixedDeltaTime;
                foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
                StepCoroutines(c => c.Waiting is WaitForFixedUpdate);
            }
            foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            RunInvokes();
            StepCoroutines(c => c.Ready());
            foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            StepCoroutines(c => c.Waiting is WaitForEndOfFrame);
            EndOfFrame?.Invoke();
            RunDestroys();
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        static IEnumerable<Behaviour> Live()
        {
            return behaviours.ToArray().Where(b => !b.destroyed);
        }

        internal static void Track(GameObject go) { objects.Add(go); }
        internal static void Untrack(GameObject go) { objects.Remove(go); }
        internal static IEnumerable<GameObject> AllGameObjects() { return objects.ToArray().Where(g => !g.destroyed); }

        internal static IEnumerable<Object> Objects(Type type, bool includeInactive)
        {
            foreach (var go in AllGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                else foreach (var c in go.components.ToArray()) if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
            }
        }

        internal static void Register(Behaviour b) { behaviours.Add(b); }

        // While a scene is being built, Awake waits until all its objects and references are in place.
        internal static bool DeferAwake(Behaviour b)
        {
            if (deferred == null) return false;
            if (!deferred.Contains(b)) deferred.Add(b);
            return true;
        }
        internal static void BuildScene(Action build)
        {
            var outer = deferred;
            deferred = new List<Behaviour>();
            try { build(); }
            finally
            {
                var list = deferred;
                deferred = outer;
                foreach (var b in list)
                    if (!b.destroyed && b.gameObject.activeInHierarchy) b.HierarchyActiveChanged(true);
            }
        }

        // A prefab asset: built without Awake, outside every scene, only to be instantiated.
        internal static GameObject BuildPrefab(Func<GameObject> build)
        {
            var outer = deferred;
            deferred = new List<Behaviour>();
            int before = objects.Count;
            try { return build(); }
            finally
            {
                deferred = outer;
                objects.RemoveRange(before, objects.Count - before);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }
        static void RunDestroys()
        {
            var due = destroys.Where(d => d.Key <= Time.time).ToList();
            destroys.RemoveAll(d => d.Key <= Time.time);
            foreach (var d in due) if (d.Value) d.Value.DestroyNow();
        }

        // What a scene gives a game component's serialized fields: a blank placeholder for each engine-typed one, and,
        // as Unity's serializer does, an empty array or list and a new object of a [Serializable] class for each null one.
        internal static void FillSceneFields(Component c)
        {
            var stubs = typeof(Object).Assembly;
            if (c.GetType().Assembly == stubs) return;
            for (var t = c.GetType(); t != null && t.Assembly != stubs; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsNotSerialized) continue;
                    var ft = f.FieldType;
                    if (typeof(Object).IsAssignableFrom(ft))
                    {
                        if (ft.Assembly != stubs || ft.IsAbstract || f.GetValue(c) is Object existing && existing) continue;
                        f.SetValue(c, Placeholder(ft, f.Name, c.transform));
                    }
                    else if (f.GetValue(c) == null) f.SetValue(c, Serialized(ft, 0));
                    else FillSerialized(f.GetValue(c), 0);
                }
        }

        static object Serialized(Type ft, int depth)
        {
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (depth > 6 || !ft.IsClass || ft == typeof(string) || !ft.IsDefined(typeof(SerializableAttribute), false)
                || ft.GetConstructor(Type.EmptyTypes) == null) return null;
            var o = Activator.CreateInstance(ft);
            FillSerialized(o, depth);
            return o;
        }

        // The null fields inside an object of a [Serializable] class that the field's initialiser made.
        static void FillSerialized(object o, int depth)
        {
            var ft = o.GetType();
            if (depth > 6 || !ft.IsClass || ft == typeof(string) || !ft.IsDefined(typeof(SerializableAttribute), false)) return;
            foreach (var f in ft.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (!typeof(Object).IsAssignableFrom(f.FieldType) && !f.IsNotSerialized)
                {
                    var v = f.GetValue(o);
                    if (v == null) f.SetValue(o, Serialized(f.FieldType, depth + 1));
                    else FillSerialized(v, depth + 1);
                }
        }

        // A blank object of an engine type. One that a component's field holds is a child of the component's object, as
        // in a prefab: it is on screen, and goes, with its owner.
        internal static Object Placeholder(Type type, string name, Transform owner = null)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name) { dontDestroy = owner == null };
                go.transform.SetParent(owner, false);
                var placeholder = type == typeof(GameObject) ? go : (Object)(go.GetComponent(type) ?? go.AddComponent(type));
                go.placeholder = true;   // until the scene or prefab gives it more
                return placeholder;
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static object Call(object target, string name) { return Call(target, name, null, false); }
        internal static object Call(object target, string name, object arg) { return Call(target, name, arg, false); }

        /// <summary>Calls a message method by name on any visibility, as Unity does; an exception is logged, not thrown.</summary>
        internal static object Call(object target, string name, object arg, bool required)
        {
            var m = Find(target.GetType(), name);
            if (m == null)
            {
                if (required) throw new MissingMethodException(target.GetType().Name, name);
                return null;
            }
            try
            {
                var ps = m.GetParameters();
                return m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e)
            {
                if (required) throw e.InnerException;
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>Sends a message (OnApplicationPause, OnTriggerEnter, ...) to every live component, or to one object's.</summary>
        public static void Send(string message, object arg = null, GameObject to = null)
        {
            var targets = to != null ? to.components.OfType<Behaviour>().ToList() : Live().Where(b => b.awoken).ToList();
            foreach (var b in targets) if (!b.destroyed) Call(b, message, arg);
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            var c = new Coroutine(owner, routine, methodName);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.Done = true;
                return c;
            }
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.Owner == owner && which(c)).ToList()) { c.Done = true; coroutines.Remove(c); }
        }

        static void StepCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.Done || c.Owner.destroyed) { coroutines.Remove(c); continue; }
                if (ready(c)) c.Step();
                if (c.Done) coroutines.Remove(c);
            }
        }

        // Invoke / InvokeRepeating
        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == owner && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.due > Time.time || !invokes.Contains(i)) continue;
                if (i.rate < 0f) invokes.Remove(i); else i.due += Math.Max(i.rate, FrameTime);
                if (i.owner.isActiveAndEnabled || i.rate < 0f) Call(i.owner, i.method);
            }
        }
    }
}
