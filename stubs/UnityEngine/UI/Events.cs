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
                copy.persistent.Add(d.Target is Object t && map.TryGetValue(t, out var m) ? System.Delegate.CreateDelegate(d.GetType(), m, d.Method) : d);
            return copy;
        }

        protected System.Delegate[] Calls() { return persistent.Concat(listeners).ToArray(); }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }
        /// <summary>Stand-in only: what the editor's UnityEventTools.AddPersistentListener does (the host's prefab table).</summary>
        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }
        public void Invoke() { foreach (var d in Calls()) ((UnityAction)d)(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var d in Calls()) ((UnityAction<T0>)d)(arg0); }
    }
}
