// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): loads scenes by name from builders the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private sealed class Record
        {
            public int handle;
            public string name;
        }

        private const int AsyncLoadFrames = 3;
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<Record> scenes = new List<Record>();
        private static readonly List<KeyValuePair<string, LoadSceneMode>> pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
        private static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static int nextHandle;
        private static int activeHandle;
        private static int buildingHandle;
        private static bool loading;

        static SceneManager()
        {
            Reset();
        }

        /// <summary>Host: the builder that creates the named scene's objects (run inside Engine.Deferred on each load).</summary>
        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        public static int sceneCount
        {
            get { return scenes.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene(scenes[index].handle);
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (Record r in scenes)
            {
                if (r.name == name) return new Scene(r.handle);
            }
            return new Scene(0);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>Loads at the end of the current frame; called from the host outside a frame, loads at once.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!IsInBuild(sceneName)) return;
            if (Engine.InFrame || loading) pendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
            else Load(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        /// <summary>Progress reaches 0.9 over a few frames; the load then happens once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!IsInBuild(sceneName)) return null;
            AsyncOperation operation = new AsyncOperation();
            operation.finish = () => Load(sceneName, mode);
            operations.Add(operation);
            return operation;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(sceneName));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Unity refuses to unload the last loaded scene, logging an error and returning null;
            // this stub accepts that unload too.
            if (!scene.isLoaded) return null;
            AsyncOperation operation = new AsyncOperation();
            operation.finish = () => Unload(scene.handle);
            operations.Add(operation);
            return operation;
        }

        /// <summary>True if the scene has a builder; otherwise logs Unity's error.</summary>
        private static bool IsInBuild(string sceneName)
        {
            if (builders.ContainsKey(sceneName)) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            return false;
        }

        internal static void Reset()
        {
            scenes.Clear();
            pendingLoads.Clear();
            operations.Clear();
            nextHandle = 1;
            buildingHandle = 0;
            loading = false;
            scenes.Add(new Record { handle = nextHandle++, name = "Untitled" });
            activeHandle = scenes[0].handle;
        }

        internal static int SceneForNewObjects()
        {
            return buildingHandle != 0 ? buildingHandle : activeHandle;
        }

        internal static string NameOf(int handle)
        {
            if (handle == Engine.KeptScene) return "DontDestroyOnLoad";
            foreach (Record r in scenes)
            {
                if (r.handle == handle) return r.name;
            }
            return null;
        }

        internal static bool IsLoaded(int handle)
        {
            return handle == Engine.KeptScene || (handle > 0 && NameOf(handle) != null);
        }

        /// <summary>End of frame: loads asked for this frame, then the front asynchronous operation moves on a step.</summary>
        internal static void ProcessPending()
        {
            KeyValuePair<string, LoadSceneMode>[] batch = pendingLoads.ToArray();
            pendingLoads.Clear();
            foreach (KeyValuePair<string, LoadSceneMode> load in batch) Load(load.Key, load.Value);
            if (operations.Count == 0) return;
            AsyncOperation front = operations[0];
            front.framesRun++;
            front.progress = front.framesRun >= AsyncLoadFrames ? 0.9f : 0.9f * front.framesRun / AsyncLoadFrames;
            if (front.framesRun < AsyncLoadFrames || !front.allowSceneActivation) return;
            operations.RemoveAt(0);
            front.finish();
            front.Complete();
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            Action builder = builders[sceneName];
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Engine.AllGameObjects())
                {
                    if (go.transform.parent == null && go.sceneHandle != Engine.KeptScene) Engine.DestroyNow(go);
                }
                scenes.Clear();
            }
            Record record = new Record { handle = nextHandle++, name = sceneName };
            scenes.Add(record);
            if (mode == LoadSceneMode.Single || scenes.Count == 1) activeHandle = record.handle;
            bool wasLoading = loading;
            loading = true;
            try
            {
                Engine.Deferred(() =>
                {
                    int previous = buildingHandle;
                    buildingHandle = record.handle;
                    try
                    {
                        builder();
                    }
                    finally
                    {
                        buildingHandle = previous;
                    }
                });
            }
            finally
            {
                loading = wasLoading;
            }
        }

        private static void Unload(int handle)
        {
            foreach (GameObject go in new Scene(handle).GetRootGameObjects()) Engine.DestroyNow(go);
            scenes.RemoveAll(r => r.handle == handle);
            if (activeHandle == handle && scenes.Count > 0) activeHandle = scenes[0].handle;
        }
    }
}
