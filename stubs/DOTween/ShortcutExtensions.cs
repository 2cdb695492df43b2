// Stand-in for DOTween's Transform and UI shortcuts (DOTween not available here).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(transform, () => from = transform.localPosition, e =>
            {
                Vector3 v = DOTween.Lerp(from, endValue, e);
                transform.localPosition = snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
            }, duration);
        }

        public static Tweener DOLocalMoveX(this Transform transform, float endValue, float duration) => LocalMoveAxis(transform, 0, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform transform, float endValue, float duration) => LocalMoveAxis(transform, 1, endValue, duration);

        public static Tweener DOLocalMoveZ(this Transform transform, float endValue, float duration) => LocalMoveAxis(transform, 2, endValue, duration);

        /// <summary>
        /// DOTween's DOLocalRotate also takes an optional RotateMode, while this one always rotates
        /// the Fast way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(transform, () => from = Nearest(transform.localEulerAngles, endValue),
                e => transform.localEulerAngles = DOTween.Lerp(from, endValue, e), duration);
        }

        /// <summary>
        /// Here mode is required and ignored, so every call rotates the Fast way. In DOTween it
        /// defaults to RotateMode.Fast, and other modes change the path.
        /// </summary>
        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(transform, () => from = Nearest(transform.eulerAngles, endValue),
                e => transform.eulerAngles = DOTween.Lerp(from, endValue, e), duration);
        }

        public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(transform, () => from = transform.localScale, e => transform.localScale = DOTween.Lerp(from, endValue, e), duration);
        }

        public static Tweener DOFade(this Graphic graphic, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(graphic, () => from = graphic.color.a, e =>
            {
                Color c = graphic.color;
                c.a = DOTween.Lerp(from, endValue, e);
                graphic.color = c;
            }, duration);
        }

        public static Tweener DOColor(this Image image, Color endValue, float duration)
        {
            Color from = Color.white;
            return new Tweener(image, () => from = image.color, e => image.color = new Color(DOTween.Lerp(from.r, endValue.r, e),
                DOTween.Lerp(from.g, endValue.g, e), DOTween.Lerp(from.b, endValue.b, e), DOTween.Lerp(from.a, endValue.a, e)), duration);
        }

        static Tweener LocalMoveAxis(Transform transform, int axis, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(transform, () => from = Axis(transform.localPosition, axis), e =>
            {
                Vector3 p = transform.localPosition;
                float v = DOTween.Lerp(from, endValue, e);
                transform.localPosition = new Vector3(axis == 0 ? v : p.x, axis == 1 ? v : p.y, axis == 2 ? v : p.z);
            }, duration);
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        // RotateMode.Fast: moves each start angle by whole turns so no axis turns more than 180 degrees.
        static Vector3 Nearest(Vector3 from, Vector3 to) => new Vector3(Nearest(from.x, to.x), Nearest(from.y, to.y), Nearest(from.z, to.z));

        static float Nearest(float from, float to)
        {
            float d = (to - from) % 360;
            d = d > 180 ? d - 360 : d < -180 ? d + 360 : d;
            return to - d;
        }
    }
}
