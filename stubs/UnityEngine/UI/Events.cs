// Stand-in for Unity's UnityEngine.Events (UnityAction delegates, UnityEvent with working runtime and persistent listeners): not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Keeps the runtime listeners in the order they were added; Invoke calls a snapshot,
    // so a listener may add or remove listeners while the event runs.
    public class UnityEventBase
    {
        internal readonly List<System.Delegate> listeners = new List<System.Delegate>();
        // The listeners a scene or prefab sets (persistent listeners): called before the runtime ones, and kept by a copy.
        internal readonly List<System.Delegate> persistent = new List<System.Delegate>();

        // The component whose field holds this event. The core's Instantiate gives a clone a Copy (runtime listeners
        // are not copied, as in Unity); Own makes the event at its first use.
        internal object owner;

        internal static T Own<T>(ref T e, object holder) where T : UnityEventBase, new()
        {
            if (e == null || e.owner != holder) e = new T { owner = holder };
            return e;
        }

        public void RemoveAllListeners() => listeners.Clear();

        // A copy's event (Instantiate): the persistent listeners, each on the copy's counterpart of its target.
        internal UnityEventBase Copy(object holder, Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)System.Activator.CreateInstance(GetType());
            copy.owner = holder;
            foreach (var d in persistent)
                copy.persistent.Add(d.Target is IArgumentCall call ? call.Copy(map) : Remap(d, map));
            return copy;
        }

        static System.Delegate Remap(System.Delegate d, Dictionary<Object, Object> map)
        {
            return d.Target is Object t && map.TryGetValue(t, out var m) ? System.Delegate.CreateDelegate(d.GetType(), m, d.Method) : d;
        }

        interface IArgumentCall { UnityAction Copy(Dictionary<Object, Object> map); }

        // A persistent listener with the argument the scene gives it; a copy's points at the copy's objects.
        protected sealed class ArgumentCall<T> : IArgumentCall
        {
            internal UnityAction<T> call;
            internal T argument;
            internal void Invoke() { call(argument); }
            public UnityAction Copy(Dictionary<Object, Object> map)
            {
                var copied = argument is Object a && map.TryGetValue(a, out var m) ? (T)(object)m : argument;
                return new ArgumentCall<T> { call = (UnityAction<T>)Remap(call, map), argument = copied }.Invoke;
            }
        }

        protected System.Delegate[] Calls() { return persistent.Concat(listeners).ToArray(); }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }
        /// <summary>Stand-in only: what the editor's UnityEventTools.AddPersistentListener does (the host's prefab table).</summary>
        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }
        /// <summary>Stand-in only: UnityEventTools' Add{Int|String|Object}PersistentListener (a listener with an argument).</summary>
        public void AddPersistentListener<T>(UnityAction<T> call, T argument) { persistent.Add((UnityAction)new ArgumentCall<T> { call = call, argument = argument }.Invoke); }
        public void Invoke() { foreach (var d in Calls()) ((UnityAction)d)(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }
        /// <summary>Stand-in only: a persistent listener that takes no argument (the editor's "static" call).</summary>
        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }
        public void Invoke(T0 arg0) { foreach (var d in Calls()) if (d is UnityAction<T0> a) a(arg0); else ((UnityAction)d)(); }
    }
}
