// Stand-in for Unity's UnityEngine.Time, Input and KeyCode (engine not available here).
// The clocks are simulated: the host's frames advance them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_Real, s_FixedLeft;

        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float time => (float)s_Time;
        public static float realtimeSinceStartup => (float)s_Real;

        internal static void Reset()
        {
            s_Time = s_Real = s_FixedLeft = 0;
            deltaTime = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1;
        }
    }

    /// <summary>
    /// Only four key codes are defined in this stub, unlike Unity's KeyCode, which has a member for
    /// every key; the four shown carry the same values as in Unity.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        A = 97
    }

    // Button 0 only. A press, release or key set by the host counts during the next frame only.
    public static class Input
    {
        internal static bool s_DownNext, s_UpNext;
        internal static readonly HashSet<KeyCode> s_KeysNext = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static bool s_Down, s_Up, s_Held;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && s_Down;

        public static bool GetMouseButtonUp(int button) => button == 0 && s_Up;

        public static bool GetMouseButton(int button) => button == 0 && s_Held;

        public static bool GetKeyDown(KeyCode key) => s_Keys.Contains(key);

        internal static void BeginFrame()
        {
            s_Down = s_DownNext;
            s_Up = s_UpNext;
            s_DownNext = s_UpNext = false;
            s_Held = (s_Held || s_Down) && !s_Up;
            s_Keys.UnionWith(s_KeysNext);
            s_KeysNext.Clear();
        }

        internal static void EndFrame()
        {
            s_Down = s_Up = false;
            s_Keys.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_DownNext = s_UpNext = s_Held = false;
            s_KeysNext.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
