// Stand-in for Unity's UnityEngine.SceneManagement: builds scenes from a table the host registers. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> table = new Dictionary<string, Action>();
        static List<Action> pending = new List<Action>();

        /// <summary>Stand-in only: what a scene holds, built in code (the host's scene table).</summary>
        public static void Register(string name, Action build) { table[name] = build; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { pending.Add(() => Load(sceneName, mode)); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new SceneLoad();
            pending.Add(() => { Load(sceneName, mode); op.done = true; op.InvokeCompleted(); });
            return op;
        }

        /// <summary>The scenes the game loads additively (the lane, the arena art) have no entry here and load empty,
        /// so unloading one leaves nothing to destroy.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new SceneLoad();
            pending.Add(() => { Debug.Log("Scene unloaded: " + sceneName); op.done = true; op.InvokeCompleted(); });
            return op;
        }

        class SceneLoad : AsyncOperation
        {
            internal bool done;
            protected internal override bool IsDone() { return done; }
        }

        /// <summary>Builds a scene now: the host's first load, and every load the game asked for, at the end of a frame.</summary>
        public static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var go in Engine.AllGameObjects().Where(g => g.transform.parent == null && !g.dontDestroy).ToList())
                    go.DestroyNow();
            Debug.Log("Scene loaded: " + sceneName);
            if (table.TryGetValue(sceneName, out var build)) Engine.BuildScene(build);
        }

        internal static void LoadPending()
        {
            var now = pending;
            pending = new List<Action>();
            foreach (var load in now) load();
        }

        internal static void Reset()
        {
            pending = new List<Action>();
        }
    }
}
