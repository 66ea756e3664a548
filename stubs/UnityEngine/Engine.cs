// Stand-in for Unity's player loop (Unity engine internals): keeps every object, sends messages in Unity's order, runs frames; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const int PrefabScene = -1;
        internal const int KeptScene = -2;

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
        private static int deferDepth;
        private static bool inFrame;

        /// <summary>Frames run since the last Reset.</summary>
        public static int frameCount { get; private set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        /// <summary>Raised at the very end of each Frame (input stand-ins remember this frame's state).</summary>
        public static event Action frameEnded;

        internal static bool InFrame
        {
            get { return inFrame; }
        }

        /// <summary>Wipes every object, scene, coroutine, timer and static engine state (registered scene builders stay).</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects) go.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            gameObjects.Clear();
            components.Clear();
            pendingDestroys.Clear();
            timedDestroys.Clear();
            deferDepth = 0;
            inFrame = false;
            frameCount = 0;
            quitRequested = false;
            Time.Reset();
            Coroutines.Reset();
            Physics2D.Reset();
            SceneManager.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Random.InitState(0);
            Screen.Reset();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            QualitySettings.vSyncCount = 1;
        }

        /// <summary>Runs one frame: time, FixedUpdate and triggers, Start, Update, coroutines, LateUpdate, destroys, scene loads.</summary>
        public static void Frame()
        {
            inFrame = true;
            frameCount++;
            // Each frame here advances by the constant Time.FrameLength rather than measured real
            // time as in Unity, and neither deltaTime nor the fixed-step catch-up below is limited
            // by a maximum delta time as Unity's is.
            Time.unscaledTimeValue += Time.FrameLength;
            Time.deltaValue = Time.FrameLength * Time.timeScale;
            Time.scaledTime += Time.deltaValue;
            while (Time.fixedDeltaTime > 0f && Time.fixedTimeValue + Time.fixedDeltaTime <= Time.scaledTime + 1e-9)
            {
                Time.fixedTimeValue += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                RunStarts();
                Broadcast("FixedUpdate");
                Physics2D.Step();
                Time.inFixedStep = false;
            }
            RunStarts();
            Broadcast("Update");
            Coroutines.Run();
            Broadcast("LateUpdate");
            DestroyPending();
            SceneManager.ProcessPending();
            inFrame = false;
            Input.EndFrame();
            frameEnded?.Invoke();
        }

        /// <summary>The player closes: sends OnApplicationQuit to every active script.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent here, whereas Unity, on quitting, also tears down the
            // loaded objects so OnDisable and OnDestroy follow.
            Broadcast("OnApplicationQuit");
        }

        /// <summary>Runs build with Awake/OnEnable of everything made inside held back until it returns, then sends them in creation order.</summary>
        public static void Deferred(Action build)
        {
            deferDepth++;
            try
            {
                build();
            }
            finally
            {
                deferDepth--;
            }
            if (deferDepth > 0) return;
            foreach (Component c in components.ToArray()) Refresh(c);
        }

        /// <summary>Takes a GameObject out of every scene so it gets no messages: an asset to Instantiate.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            if (prefab.transform.parent != null) prefab.transform.SetParent(null, false);
            prefab.sceneHandle = PrefabScene;
            Refresh(prefab);
        }

        /// <summary>Live GameObjects in loaded scenes and DontDestroyOnLoad, in creation order.</summary>
        public static List<GameObject> AllGameObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in gameObjects)
            {
                if (!go.destroyed && !IsPrefab(go)) list.Add(go);
            }
            return list;
        }

        internal static bool IsPrefab(GameObject go)
        {
            return go.transform.root.gameObject.sceneHandle == PrefabScene;
        }

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Register(Component c)
        {
            components.Add(c);
        }

        internal static void Refresh(GameObject go)
        {
            List<Component> list = new List<Component>();
            go.Collect(list, true);
            foreach (Component c in list) Refresh(c);
        }

        /// <summary>Brings a component's messages up to date with its state: Awake, OnEnable or OnDisable as due.</summary>
        internal static void Refresh(Component c)
        {
            if (c.destroyed || c.owner == null || c.owner.destroyed) return;
            bool active = c.owner.activeInHierarchy && !IsPrefab(c.owner);
            if (active && !c.awoken)
            {
                if (deferDepth > 0) return;
                c.awoken = true;
                Messages.Send(c, "Awake");
                if (c.destroyed) return;
                active = c.owner.activeInHierarchy && !IsPrefab(c.owner);
            }
            bool on = active && c.IsEnabledFlag;
            if (on && !c.isOn)
            {
                if (deferDepth > 0) return;
                c.isOn = true;
                Messages.Send(c, "OnEnable");
            }
            else if (!on && c.isOn)
            {
                c.isOn = false;
                Messages.Send(c, "OnDisable");
            }
            if (!active && c is MonoBehaviour behaviour) Coroutines.StopAll(behaviour);
        }

        private static void RunStarts()
        {
            foreach (Component c in components.ToArray())
            {
                if (c.isOn && !c.started && !c.destroyed)
                {
                    c.started = true;
                    object result = Messages.Send(c, "Start");
                    if (result is IEnumerator routine && c is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (Component c in components.ToArray())
            {
                if (c.isOn && c.started && !c.destroyed) Messages.Send(c, message);
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            if (delay > 0f) timedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.scaledTime + delay));
            else if (!obj.destroyPending)
            {
                obj.destroyPending = true;
                pendingDestroys.Add(obj);
            }
        }

        private static void DestroyPending()
        {
            for (int i = timedDestroys.Count - 1; i >= 0; i--)
            {
                if (timedDestroys[i].Value <= Time.scaledTime + 1e-9)
                {
                    Destroy(timedDestroys[i].Key, 0f);
                    timedDestroys.RemoveAt(i);
                }
            }
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in batch) DestroyNow(obj);
            }
            components.RemoveAll(c => c.destroyed);
            gameObjects.RemoveAll(go => go.destroyed);
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy, coroutines stopped, detached from its parent.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                List<Component> list = new List<Component>();
                go.Collect(list, true);
                foreach (Component c in list) TurnOff(c);
                foreach (Component c in list)
                {
                    if (c.awoken && !c.destroyed) Messages.Send(c, "OnDestroy");
                }
                if (go.destroyed) return;
                Transform parent = go.transform.parentTransform;
                if (parent != null) parent.children.Remove(go.transform);
                go.transform.parentTransform = null;
                List<Transform> tree = new List<Transform>();
                go.Collect(tree, true);
                foreach (Transform t in tree) t.gameObject.destroyed = true;
                foreach (Component c in list) c.destroyed = true;
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                TurnOff(c);
                if (c.awoken) Messages.Send(c, "OnDestroy");
                c.destroyed = true;
                c.owner.components.Remove(c);
            }
            else
            {
                Messages.Send(obj, "OnDisable");
                Messages.Send(obj, "OnDestroy");
                obj.destroyed = true;
            }
        }

        private static void TurnOff(Component c)
        {
            if (c is MonoBehaviour behaviour) Coroutines.StopAll(behaviour);
            if (c.isOn && !c.destroyed)
            {
                c.isOn = false;
                Messages.Send(c, "OnDisable");
            }
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (Object.IsNull(go)) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.sceneHandle = KeptScene;
        }

        internal static IEnumerable<Object> FindActive(Type type)
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.destroyed && type.IsInstanceOfType(c) && c.owner.activeInHierarchy && !IsPrefab(c.owner)) yield return c;
            }
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                foreach (GameObject go in AllGameObjects())
                {
                    if (go.activeInHierarchy) yield return go;
                }
            }
        }
    }
}
