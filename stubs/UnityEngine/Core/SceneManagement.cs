// Stand-in for Unity's UnityEngine.SceneManagement: builds scenes from a table the host registers. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> table = new List<KeyValuePair<string, Action>>();
        static List<Action> pending = new List<Action>();
        static Scene active;
        internal static int BuildingHandle;

        /// <summary>Stand-in only: what a scene holds, built in code (the host's scene table). Order gives the build index.</summary>
        public static void Register(string name, Action build)
        {
            table.RemoveAll(e => e.Key == name);
            table.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(table[sceneBuildIndex].Key, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { pending.Add(() => Load(sceneName, mode)); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new SceneLoad();
            pending.Add(() => { Load(sceneName, mode); op.done = true; op.InvokeCompleted(); });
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
            int index = table.FindIndex(e => e.Key == sceneName);
            if (mode == LoadSceneMode.Single)
                foreach (var go in Engine.AllGameObjects().Where(g => g.transform.parent == null && !g.dontDestroy).ToList())
                    go.DestroyNow();
            var scene = new Scene { name = sceneName, buildIndex = index, isLoaded = true };
            if (mode == LoadSceneMode.Single) { active = scene; Time.LevelLoaded(); }
            BuildingHandle++;
            Debug.Log("Scene loaded: " + sceneName);
            if (index >= 0) Engine.BuildScene(table[index].Value);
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
            active = default(Scene);
        }
    }
}
