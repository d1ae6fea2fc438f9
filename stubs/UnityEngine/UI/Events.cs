// Stand-in for Unity's UnityEngine.Events (UnityAction delegates, UnityEvent with working runtime listeners): not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Keeps the runtime listeners in the order they were added; Invoke calls a snapshot,
    // so a listener may add or remove listeners while the event runs.
    public class UnityEventBase
    {
        internal readonly List<System.Delegate> listeners = new List<System.Delegate>();

        // The component whose field holds this event. The core's Instantiate copies fields as they are, so a clone
        // first sees its original's event; Own gives it a fresh one (runtime listeners are not copied, as in Unity).
        internal object owner;

        internal static T Own<T>(ref T e, object holder) where T : UnityEventBase, new()
        {
            if (e == null || e.owner != holder) e = new T { owner = holder };
            return e;
        }

        public void RemoveAllListeners() => listeners.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }
        public void Invoke() { foreach (var d in listeners.ToArray()) ((UnityAction)d)(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var d in listeners.ToArray()) ((UnityAction<T0>)d)(arg0); }
    }
}
