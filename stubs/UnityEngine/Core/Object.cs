// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject):
// not Unity's code. Runs the game's scripts; renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return Engine.Objects(type, false).ToArray(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var clone = (T)Clone(original, parent, false);
            var t = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }
        public static Object Instantiate(Object original) { return Clone(original, null, false); }

        static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null)
            {
                var copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var cloneGo = go.CopyTree(map);
            cloneGo.name = go.name + "(Clone)";
            foreach (var pair in map.ToList()) if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            cloneGo.transform.SetParent(parent, worldPositionStays);
            cloneGo.Activated(true);
            return original is GameObject ? cloneGo : map[original];
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            for (var t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity copies what it serializes; a stand-in component's state is copied whole.
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (!serialized && t.Assembly != typeof(Object).Assembly) continue;
                    var value = f.GetValue(from);
                    f.SetValue(to, serialized ? CopyValue(value, map, 0) : value is Events.UnityEventBase e ? e.Copy(to, map) : value);
                }
        }

        // A copy gets its own arrays, lists and objects of [Serializable] classes, its references inside the copy
        // remapped, as Unity's serializer does.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 7) return v;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out var mapped)) return mapped;
                // A blank placeholder stands for an object a prefab would hold: each copy gets its own.
                var go = o as GameObject ?? (o as Component)?.gameObject;
                return go != null && go.placeholder ? map[o] = Engine.Placeholder(o.GetType(), o.name) : o;
            }
            var t = v.GetType();
            if (v is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var item in (System.Collections.IList)v) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (!t.IsClass || t == typeof(string) || !t.IsDefined(typeof(SerializableAttribute), false) || t.GetConstructor(Type.EmptyTypes) == null) return v;
            var obj = Activator.CreateInstance(t);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
                    f.SetValue(obj, CopyValue(f.GetValue(v), map, depth + 1));
            return obj;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroy, placeholder;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var c in components) AddComponent(c);
        }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.Track(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool before = activeInHierarchy;
            activeSelfValue = value;
            if (before != activeInHierarchy) Activated(value);
        }

        // Runs Awake/OnEnable (or OnDisable) down the hierarchy when activeInHierarchy changes.
        internal void Activated(bool active)
        {
            if (active && !activeInHierarchy) return;
            foreach (var c in components.ToArray()) if (c is Behaviour b) b.HierarchyActiveChanged(active);
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelfValue) child.gameObject.Activated(active);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            placeholder = false;
            if (typeof(Transform).IsAssignableFrom(type)) return transform.Become(type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.FillSceneFields(c);
            if (c is Behaviour b && activeInHierarchy) b.HierarchyActiveChanged(true);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type) && type != typeof(Transform) && !type.IsInstanceOfType(transform))
                return transform.Become(type);
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }
        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (var child in transform.children) child.gameObject.Collect(found, includeInactive);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/').Split('/');
            foreach (var go in Engine.Objects(typeof(GameObject), false).Cast<GameObject>())
            {
                if (go.name != path[path.Length - 1]) continue;
                var t = go.transform;
                int i = path.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == path[i - 1]) { t = t.parent; i--; }
                if (i == 0) return go;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects(typeof(GameObject), false).Cast<GameObject>().Where(g => g.tag == tag).ToArray();
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, layer = layer, activeSelfValue = activeSelfValue };
            map[this] = copy;
            var t = transform;
            var ct = copy.transform.Become(t.GetType());
            ct.localPosition = t.localPosition; ct.localRotation = t.localRotation; ct.localScale = t.localScale;
            map[t] = ct;
            foreach (var c in components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in t.children)
            {
                var cg = child.gameObject.CopyTree(map);
                cg.transform.parentTransform = ct;
                ct.children.Add(cg.transform);
            }
            return copy;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Activated(false);
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.Skip(1).ToArray()) c.DestroyNow();
            transform.parent?.children.Remove(transform);
            transform.destroyed = true;
            base.DestroyNow();
            Engine.Untrack(this);
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { owner.DestroyNow(); return; }
            if (this is Behaviour b) b.Destroyed();
            owner.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, started, onEnableCalled;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObject.activeInHierarchy) HierarchyActiveChanged(value);
            }
        }
        public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }

        internal void HierarchyActiveChanged(bool active)
        {
            if (active)
            {
                if (!awoken)
                {
                    if (Engine.DeferAwake(this)) return;
                    awoken = true;
                    Engine.Register(this);
                    Engine.Call(this, "Awake");
                    if (destroyed || !gameObject.activeInHierarchy) return;
                }
                if (enabledValue && !onEnableCalled) { onEnableCalled = true; Engine.Call(this, "OnEnable"); }
            }
            else
            {
                if (onEnableCalled) { onEnableCalled = false; Engine.Call(this, "OnDisable"); }
                (this as MonoBehaviour)?.StopAllCoroutines();
            }
        }

        internal void Destroyed()
        {
            if (onEnableCalled) { onEnableCalled = false; Engine.Call(this, "OnDisable"); }
            if (awoken) Engine.Call(this, "OnDestroy");
            (this as MonoBehaviour)?.StopAllCoroutines();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = (IEnumerator)Engine.Call(this, methodName, value, true);
            return Engine.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.Routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.MethodName == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            Engine.Call(so, "Awake");
            Engine.Call(so, "OnEnable");
            return so;
        }
    }
}
