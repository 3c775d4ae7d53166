// Stand-in for the engine's scene management: scenes are builders the host registered by name and
// build index; a load (deferred to the end of the frame) replaces every object not kept on load.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal class Entry
        {
            internal string name;
            internal int buildIndex;
            internal Action build;
        }

        internal static readonly List<Entry> scenes = new List<Entry>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static Entry pending;
        static AsyncOperation pendingOperation;

        public static Scene GetActiveScene()
        {
            return active;
        }

        static Entry Find(string name, int index)
        {
            Entry e = scenes.Find(s => name != null ? s.name == name : s.buildIndex == index);
            if (e == null) Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return e;
        }

        public static void LoadScene(string sceneName)
        {
            Request(Find(sceneName, -1), null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Request(Find(null, sceneBuildIndex), null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // In Unity the load runs over several frames while progress climbs; here nothing
            // happens until the end of the frame, when the load runs in one step and isDone turns
            // true.
            AsyncOperation op = new AsyncOperation { allowSceneActivation = true };
            Request(Find(sceneName, -1), op);
            return op;
        }

        static void Request(Entry e, AsyncOperation op)
        {
            if (e == null) return;
            pending = e;
            pendingOperation = op;
        }

        // Called by the frame loop at the end of each frame.
        internal static void ProcessPendingLoad()
        {
            if (pending == null || (pendingOperation != null && !pendingOperation.allowSceneActivation)) return;
            Entry e = pending;
            AsyncOperation op = pendingOperation;
            pending = null;
            pendingOperation = null;
            Load(e);
            if (op != null) op.isDone = true;
        }

        internal static void Load(Entry e)
        {
            active = new Scene { name = e.name, buildIndex = e.buildIndex };
            Engine.LoadScene(e.build);
        }
    }
}
