// Stand-in for DOTween (DG.Tweening): not the library, only the tweens the game's scripts start,
// stepped once a frame by the stand-in engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// Only three eases exist in this stub; DOTween offers many more.
    /// </summary>
    public enum Ease { OutQuad, OutBounce, InOutBack }
    public enum RotateMode { Fast }

    public class Tweener
    {
        readonly Component target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 to;
        readonly bool[] axes;
        readonly float duration;
        float delay, time;
        bool started;
        Vector3 from;
        Ease ease = Ease.OutQuad;
        TweenCallback onStart, onComplete;

        // axes: which of x, y and z the tween writes; the others are left to other tweens.
        internal Tweener(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration, params bool[] axes)
        {
            this.target = target; this.get = get; this.set = set; this.to = to; this.duration = duration;
            this.axes = axes.Length == 0 ? new[] { true, true, true } : axes;
            DOTween.tweens.Add(this);
        }

        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnStart(TweenCallback action) { onStart = action; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        // Moves the tween on by dt; true once it has ended, or once its target is gone, as DOTween kills it then.
        internal bool Step(float dt)
        {
            if (!Engine.objects.Contains(target.gameObject)) return true;
            time += dt;
            if (time < delay - 0.0001f) return false;
            if (!started) { started = true; from = get(); onStart?.Invoke(); }
            float k = duration <= 0 || time - delay >= duration - 0.0001f ? 1 : (time - delay) / duration;
            Vector3 value = k >= 1 ? to : from + (to - from) * Eval(k), now = get();
            set(new Vector3(axes[0] ? value.x : now.x, axes[1] ? value.y : now.y, axes[2] ? value.z : now.z));
            if (k < 1) return false;
            onComplete?.Invoke();
            return true;
        }

        float Eval(float k)
        {
            switch (ease)
            {
                case Ease.OutBounce:
                    if (k < 1 / 2.75f) return 7.5625f * k * k;
                    if (k < 2 / 2.75f) { k -= 1.5f / 2.75f; return 7.5625f * k * k + 0.75f; }
                    if (k < 2.5f / 2.75f) { k -= 2.25f / 2.75f; return 7.5625f * k * k + 0.9375f; }
                    k -= 2.625f / 2.75f; return 7.5625f * k * k + 0.984375f;
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    if (k < 0.5f) return 2 * k * k * ((s + 1) * 2 * k - s);
                    k = 2 * k - 2; return (k * k * ((s + 1) * k + s) + 2) / 2;
                default:
                    return 1 - (1 - k) * (1 - k);
            }
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToList()) if (t.Step(dt)) tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration) { return new Tweener(t, () => t.position, v => t.position = v, to, duration); }
        public static Tweener DOMoveX(this Transform t, float to, float duration) { return new Tweener(t, () => t.position, v => t.position = v, new Vector3(to, 0, 0), duration, true, false, false); }
        public static Tweener DOMoveY(this Transform t, float to, float duration) { return new Tweener(t, () => t.position, v => t.position = v, new Vector3(0, to, 0), duration, false, true, false); }
        public static Tweener DOScale(this Transform t, Vector3 to, float duration) { return new Tweener(t, () => t.localScale, v => t.localScale = v, to, duration); }

        /// <summary>
        /// The mode argument is ignored here and each Euler angle moves in a straight line to its
        /// end value, unlike DOTween's Fast mode, which takes the quickest way to the target
        /// rotation.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(t, () => t.eulerAngles, v => t.eulerAngles = v, to, duration);
        }

        public static Tweener DOFade(this SpriteRenderer r, float to, float duration)
        {
            return new Tweener(r, () => new Vector3(r.color.a, 0, 0), v => r.color = new Color { a = v.x }, new Vector3(to, 0, 0), duration, true, false, false);
        }
    }
}
