// Stand-in for Unity's UnityEngine.RectTransformUtility (engine not available here).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // The rectangle is taken to fill the screen with its pivot at the centre, unscaled: the
        // local point is the screen point less the screen centre. Camera and rect are not used.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f);
            return true;
        }
    }
}
