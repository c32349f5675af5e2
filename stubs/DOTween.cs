// Stand-in for DOTween, which is not on NuGet: the tweens the game calls, moved linearly over the frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public enum LoopType { Yoyo }

    public class Tween
    {
        internal object target;
        internal Action<float> apply;
        internal float duration, delay, time;
        internal int loops = 1;
        internal bool yoyo;

        public Tween SetUpdate(bool isIndependentUpdate) => this;
        public Tween SetEase(Ease ease) => this;
        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        public Tween SetLoops(int count, LoopType type) { loops = count; yoyo = type == LoopType.Yoyo; return this; }

        internal bool Step(float dt)
        {
            float t = (time += dt) - delay;
            if (t < 0) return true;
            int loop = Math.Min((int)(t / duration), loops - 1);
            float p = Math.Min(1, t / duration - loop);
            apply(yoyo && loop % 2 == 1 ? 1 - p : p);
            return t < duration * loops;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        public static bool IsTweening(object target) => tweens.Exists(t => t.target == target);
        internal static void Update(float dt) => tweens.RemoveAll(t => !t.Step(dt));

        internal static Tween Add(object target, float duration, Action<float> apply)
        {
            var tween = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static void DOKill(this Component target) => DOTween.tweens.RemoveAll(t => t.target == target);

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = target.alpha;
            return DOTween.Add(target, duration, p => target.alpha = from + (endValue - from) * p);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return DOTween.Add(target, duration, p => target.localScale = from + (endValue - from) * p);
        }
    }
}
