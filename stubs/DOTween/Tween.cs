// Stand-in for DOTween's Tween and Tweener (DOTween not available here).
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        internal float delay;
        internal int loops = 1;
        readonly UnityEngine.Object target;
        readonly Action begin;
        readonly Action<float> apply;
        readonly float duration;
        double elapsed;
        bool started, paused, killed;

        internal Tween(UnityEngine.Object target, Action begin, Action<float> apply, float duration)
        {
            this.target = target;
            this.begin = begin;
            this.apply = apply;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        /// <summary>
        /// Pause and PlayForward return nothing here, while DOTween's versions return the tween for
        /// chaining.
        /// </summary>
        public void Pause() => paused = true;

        public void PlayForward() => paused = false;

        // A killed tween stops where it is and never calls OnComplete.
        public void Kill() => killed = true;

        public bool IsPlaying() => !killed && !paused;

        public bool IsActive() => !killed;

        internal void Step(float dt)
        {
            if (killed || paused)
            {
                return;
            }
            elapsed += dt;
            if (elapsed < delay)
            {
                return;
            }
            double t = elapsed - delay;
            bool done = loops >= 0 && t >= (double)duration * Math.Max(loops, 1);
            float e = done || duration <= 0 ? 1f : Evaluate(ease, (float)(t % duration / duration));
            // A tween whose Unity target is gone stops quietly.
            if (!ReferenceEquals(target, null) && target == null)
            {
                killed = true;
                return;
            }
            // Safe mode: an exception in the setter or in OnComplete is logged as a warning and kills this tween alone.
            try
            {
                if (!started)
                {
                    started = true;
                    begin();
                }
                apply(e);
                if (done)
                {
                    killed = true;
                    onComplete?.Invoke();
                }
            }
            catch (Exception x)
            {
                killed = true;
                UnityEngine.Debug.LogWarning("DOTween safe mode: a tween was killed after this error: " + x.Message);
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            float u = 1 - t;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - 2 * u * u;
                case Ease.OutCubic:
                    return 1 - u * u * u;
                case Ease.InQuart:
                    return t * t * t * t;
                case Ease.OutQuart:
                    return 1 - u * u * u * u;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutBack:
                    return 1 - 2.70158f * u * u * u + 1.70158f * u * u;
                case Ease.OutBounce:
                    return OutBounce(t);
                default:
                    return t * (2 - t);
            }
        }

        static float OutBounce(float t)
        {
            const float k = 7.5625f, d = 2.75f;
            if (t < 1 / d)
            {
                return k * t * t;
            }
            if (t < 2 / d)
            {
                t -= 1.5f / d;
                return k * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return k * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return k * t * t + 0.984375f;
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, Action begin, Action<float> apply, float duration)
            : base(target, begin, apply, duration)
        {
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        // -1 repeats for ever (restarting from the start value) and never completes.
        public Tweener SetLoops(int loops)
        {
            // Only restart looping exists here, while DOTween's SetLoops also takes a LoopType
            // such as Yoyo.
            this.loops = loops;
            return this;
        }
    }
}
