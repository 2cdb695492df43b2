// Stand-in for the Unity player itself: the host API, the frame loop, the life cycle messages,
// destruction and scene loading (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal const double FrameTime = 1.0 / 60;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Every scene object and component, in creation order (destroyed ones dropped at frame end).
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool buildingAsset;
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static AsyncOperation pendingAsync;

        static int s_Frame;
        static readonly List<Component> s_StartQueue = new List<Component>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> s_Prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly List<string> s_PrefabOrder = new List<string>();
        static readonly Dictionary<string, GameObject> s_Built = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void RegisterScene(string name, Action build) => s_Scenes[name] = build;

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            if (!s_Prefabs.ContainsKey(path))
            {
                s_PrefabOrder.Add(path);
            }
            s_Prefabs[path] = build;
        }

        public static void LoadFirstScene(string name) => LoadNow(name);

        // One frame of 1/60 s times Time.timeScale.
        public static void Frame()
        {
            s_Frame++;
            // Each frame here advances by exactly 1/60 s of real time, however long the frame's
            // work takes, whereas Unity measures the real length of each frame.
            double dt = FrameTime * Time.timeScale;
            Time.s_Time += dt;
            Time.s_Real += FrameTime;
            Input.BeginFrame();
            RunStarts();
            Time.s_FixedLeft += dt;
            while (Time.s_FixedLeft >= Time.fixedDeltaTime - 1e-6)
            {
                Time.s_FixedLeft -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                RunStarts();
            }
            Time.deltaTime = (float)dt;
            Broadcast("Update");
            RunCoroutines();
            // Sent once per frame here, whereas Unity calls OnGUI several times per frame, at
            // least once for layout and once for repaint.
            Broadcast("OnGUI");
            EndOfFrame();
            Input.EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 1e-6); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Quit() => Notify("OnApplicationQuit", null);

        public static void Pause(bool paused) => Notify("OnApplicationPause", paused);

        public static void MouseDown(Vector3 pos)
        {
            Input.mousePosition = pos;
            Input.s_DownNext = true;
        }

        public static void MouseMove(Vector3 pos) => Input.mousePosition = pos;

        public static void MouseUp() => Input.s_UpNext = true;

        public static void KeyDown(KeyCode key) => Input.s_KeysNext.Add(key);

        // For tests: drops every object without messages and starts the clocks again.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                Kill(go, false);
            }
            foreach (GameObject go in s_Built.Values)
            {
                Kill(go, false);
            }
            objects.Clear();
            components.Clear();
            s_StartQueue.Clear();
            s_DestroyQueue.Clear();
            s_Routines.Clear();
            s_Scenes.Clear();
            s_Prefabs.Clear();
            s_PrefabOrder.Clear();
            s_Built.Clear();
            Resources.s_Cache.Clear();
            Physics.s_Touching.Clear();
            pendingScene = null;
            pendingAsync = null;
            sceneName = "";
            s_Frame = 0;
            Time.Reset();
            Input.Reset();
            GUILayout.LastLabel = null;
        }

        // A registered prefab, built on first use; kept out of every scene.
        internal static GameObject Prefab(string path)
        {
            if (s_Built.TryGetValue(path, out GameObject go) || !s_Prefabs.TryGetValue(path, out Func<GameObject> build))
            {
                return go;
            }
            bool was = buildingAsset;
            buildingAsset = true;
            try
            {
                go = build();
            }
            finally
            {
                buildingAsset = was;
            }
            go.name = path.Substring(path.LastIndexOf('/') + 1);
            s_Built[path] = go;
            return go;
        }

        internal static List<GameObject> PrefabsUnder(string folder)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (string path in s_PrefabOrder.ToArray())
            {
                if (path.StartsWith(folder.TrimEnd('/') + "/"))
                {
                    found.Add(Prefab(path));
                }
            }
            return found;
        }

        // The message method of that name: the most derived declaration, private ones included.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo m))
            {
                return m;
            }
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = Array.Find(t.GetMethods(Members), x => x.Name == name);
            }
            return s_Methods[(type, name)] = m;
        }

        // Sends a message; an exception in the script is logged and the frame goes on.
        internal static void Send(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message that returns IEnumerator starts a coroutine here, whereas Unity
                // refuses coroutines for per-frame messages such as Update.
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                {
                    StartRoutine(mb, routine, null);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        static void Broadcast(string message)
        {
            foreach (Component c in components.ToArray())
            {
                if (c.started && c.enabledCalled && !c.destroyed && FindMethod(c.GetType(), message) != null)
                {
                    Send(c, message);
                }
            }
        }

        static void Notify(string message, object arg)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && c.gameObject.Running)
                {
                    Send(c, message, arg);
                }
            }
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                Component[] queue = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (Component c in queue)
                {
                    if (!c.started && c.enabledCalled && !c.destroyed)
                    {
                        c.started = true;
                        Send(c, "Start");
                    }
                }
            }
        }

        // Awake once, then OnEnable if enabled; Start is queued for the next update.
        internal static void Wake(Component c)
        {
            if (c.destroyed || !c.gameObject.Running)
            {
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c.IsOn && !c.enabledCalled && !c.destroyed && c.gameObject.Running)
            {
                c.enabledCalled = true;
                Send(c, "OnEnable");
                if (!c.started)
                {
                    s_StartQueue.Add(c);
                }
            }
        }

        static void Disable(Component c)
        {
            if (c.enabledCalled)
            {
                c.enabledCalled = false;
                Send(c, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || !b.m_GameObject.Running || !b.awoken)
            {
                return;
            }
            if (b.enabled)
            {
                Wake(b);
            }
            else
            {
                Disable(b);
            }
        }

        // Sends the activation messages when an object starts or stops running in its scene.
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.Running;
            if (now && !was)
            {
                Activate(go);
            }
            else if (was && !now)
            {
                Deactivate(go);
            }
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.Running)
                {
                    Activate(child.gameObject);
                }
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Disable(c);
                if (c is MonoBehaviour mb)
                {
                    StopRoutines(mb, r => true);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        // Brings a finished copy into the scene.
        internal static void Adopt(GameObject go)
        {
            go.asset = false;
            objects.Add(go);
            components.AddRange(go.components);
            foreach (Transform child in go.transform.children)
            {
                Adopt(child.gameObject);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !s_DestroyQueue.Contains(obj))
            {
                s_DestroyQueue.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.Running)
                {
                    Deactivate(go);
                }
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                Kill(go, true);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    // A Transform is left in place without any message, whereas Unity logs an
                    // error when asked to destroy one.
                    return;
                }
                Disable(c);
                if (c is MonoBehaviour mb)
                {
                    StopRoutines(mb, r => true);
                }
                if (c.awoken)
                {
                    Send(c, "OnDestroy");
                }
                c.destroyed = true;
                c.m_GameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        // Marks a hierarchy destroyed, sending OnDestroy to the awoken components when asked.
        static void Kill(GameObject go, bool messages)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                Kill(child.m_GameObject, messages);
            }
            foreach (Component c in go.components.ToArray())
            {
                if (messages && c.awoken && !c.destroyed)
                {
                    Send(c, "OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        // Destroys, then loads a scene the game asked for.
        static void EndOfFrame()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object[] queue = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object obj in queue)
                {
                    DestroyNow(obj);
                }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }
            else if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                AsyncOperation op = pendingAsync;
                pendingAsync = null;
                // The whole scene loads at this one frame end and isDone is set at once, whereas
                // Unity's asynchronous load can take several frames.
                LoadNow(op.scene);
                op.progress = 1;
                op.isDone = true;
            }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        // Destroys every root not kept by DontDestroyOnLoad, then builds the scene.
        static void LoadNow(string name)
        {
            if (!s_Scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            sceneName = name;
            build();
        }
    }
}
