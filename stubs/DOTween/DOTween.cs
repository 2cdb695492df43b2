// Stand-in for DOTween's DOTween class, Ease, RotateMode and the getter/setter delegates (DOTween not available here).
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public enum Ease
    {
        // Unset (an inspector field nobody set) plays the default curve, OutQuad.
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad,
        OutCubic,
        InQuart,
        OutQuart,
        OutSine,
        OutBack,
        OutBounce
    }

    public enum RotateMode
    {
        Fast
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(null, () => from = getter(), e => setter(Lerp(from, endValue, e)), duration);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return new Tweener(null, () => from = getter(), e => setter((int)Math.Round(from + (endValue - from) * (double)e)), duration);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(null, () => from = getter(), e => setter(Lerp(from, endValue, e)), duration);
        }

        // e == 1 gives exactly b, so a finished tween sits on its end value.
        internal static float Lerp(float a, float b, float e) => e == 1f ? b : a + (b - a) * e;

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float e) => new Vector3(Lerp(a.x, b.x, e), Lerp(a.y, b.y, e), Lerp(a.z, b.z, e));
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // The hidden object whose Update advances every live tween by scaled time.
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            // A copy: OnComplete callbacks start and kill tweens while this runs.
            foreach (Tween tween in tweens.ToArray())
            {
                tween.Step(dt);
            }
            tweens.RemoveAll(t => !t.IsActive());
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    // The game names this namespace in a using directive; a namespace needs a type to exist in the assembly.
    internal static class OptionsNamespace
    {
    }
}
