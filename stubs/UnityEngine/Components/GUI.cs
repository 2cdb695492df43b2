// Stand-in for Unity's UnityEngine.GUILayout, GUIStyle, GUIStyleState, Gizmos and GL
// (engine not available here). Nothing is drawn.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public static class GUILayout
    {
        // The last label's text, for the host to print.
        public static string LastLabel;

        public static void Label(string text, GUIStyle style)
        {
            LastLabel = text;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }
    }
}
