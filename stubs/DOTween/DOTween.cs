// Stand-in for DOTween (DG.Tweening): tweens of a float, a position or a scale, played frame by frame on
// scaled time by the engine stand-in, with the eases the game uses, delay, relative values and OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only six eases exist in this stub, a small part of DOTween's Ease list; OutQuad is the
    /// default, as in DOTween.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, InBack, OutBack, OutExpo }

    public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public class Tweener
    {
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 endValue, start, end;
        internal float duration, delay, elapsed;
        internal bool relative, started;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetRelative() { relative = true; return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return -t * (t - 2);
            }
        }

        /// <summary>Advances by dt seconds; true when finished.</summary>
        internal bool Tick(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started)
            {
                started = true;
                start = getter();
                end = relative ? start + endValue : endValue;
            }
            float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            setter(start + (end - start) * Evaluate(ease, t));
            return t >= 1;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Tweener t = new Tweener { getter = getter, setter = setter, endValue = endValue, duration = duration };
            tweens.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Add(() => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0), duration);

        /// <summary>
        /// KillAll in this stub drops every tween without completing it and returns nothing,
        /// whereas DOTween's KillAll returns the number of tweens killed.
        /// </summary>
        public static void KillAll() => tweens.Clear();

        /// <summary>Plays every tween by dt seconds; called once a frame by the engine.</summary>
        public static void Tick(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                bool done;
                try { done = t.Tick(dt); }
                catch (Exception e) { Debug.LogException(e); done = true; t.onComplete = null; }
                if (!done) continue;
                tweens.Remove(t);
                try { t.onComplete?.Invoke(); }
                catch (Exception e) { Engine.exceptions++; Debug.LogException(e); }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Add(() => new Vector3(target.localPosition.y, 0, 0),
                v => target.localPosition = new Vector3(target.localPosition.x, v.x, target.localPosition.z),
                new Vector3(endValue, 0, 0), duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOTween.Add(() => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(() => target.position, v => target.position = v, endValue, duration);
    }
}
