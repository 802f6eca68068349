// Stand-in for DOTween (DG.Tweening): the tweens that src/ starts on transforms, sprites and images,
// run by the stand-in player loop on scaled time. Eases are not modelled: every tween is linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutBack }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        internal readonly UnityEngine.Object target;
        internal bool paused;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        int loops = 1;
        TweenCallback onComplete;

        /// <summary>begin reads the start value once the delay is over and gives the step for a fraction.</summary>
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        /// <summary>
        /// The ease is ignored and every tween runs linear here, whereas DOTween shapes the motion
        /// by the ease it is given.
        /// </summary>
        public Tween SetEase(Ease ease) => this;
        /// <summary>-1 repeats without end; each loop starts again from the start value.</summary>
        public Tween SetLoops(int loops) { this.loops = loops; return this; }

        internal static void StepAll(float delta)
        {
            foreach (var tween in running.ToList())
                if (tween.Step(delta)) running.Remove(tween);
        }

        bool Step(float delta)
        {
            if (target == null) return true;
            if (paused) return false;
            elapsed += delta;
            if (elapsed < delay) return false;
            apply ??= begin();
            float part = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(part);
            if (part < 1) return false;
            if (loops < 0 || --loops > 0)
            {
                elapsed = delay;
                return false;
            }
            if (onComplete != null) Engine.Guard(() => onComplete());
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        static float Mix(float from, float to, float part) => from + (to - from) * part;
        static Vector3 Mix(Vector3 from, Vector3 to, float part) => new Vector3(Mix(from.x, to.x, part), Mix(from.y, to.y, part), Mix(from.z, to.z, part));
        static Color Mix(Color from, Color to, float part) => new Color(Mix(from.r, to.r, part), Mix(from.g, to.g, part), Mix(from.b, to.b, part), Mix(from.a, to.a, part));

        /// <summary>
        /// snapping is ignored in these move methods; in DOTween, true rounds the moved values to
        /// whole numbers.
        /// </summary>
        public static Tween DOMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            new Tween(t, duration, () => { var from = t.position; return part => t.position = Mix(from, to, part); });

        public static Tween DOMoveX(this Transform t, float to, float duration, bool snapping = false) =>
            new Tween(t, duration, () => { var from = t.position; return part => t.position = new Vector3(Mix(from.x, to, part), t.position.y, t.position.z); });

        public static Tween DOMoveY(this Transform t, float to, float duration, bool snapping = false) =>
            new Tween(t, duration, () => { var from = t.position; return part => t.position = new Vector3(t.position.x, Mix(from.y, to, part), t.position.z); });

        public static Tween DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            new Tween(t, duration, () => { var from = t.localPosition; return part => t.localPosition = Mix(from, to, part); });

        public static Tween DOLocalMoveX(this Transform t, float to, float duration, bool snapping = false) =>
            new Tween(t, duration, () => { var from = t.localPosition; return part => t.localPosition = new Vector3(Mix(from.x, to, part), t.localPosition.y, t.localPosition.z); });

        public static Tween DOScale(this Transform t, Vector3 to, float duration) =>
            new Tween(t, duration, () => { var from = t.localScale; return part => t.localScale = Mix(from, to, part); });

        public static Tween DOScale(this Transform t, float to, float duration) => t.DOScale(new Vector3(to, to, to), duration);

        public static Tween DOColor(this SpriteRenderer r, Color to, float duration) =>
            new Tween(r, duration, () => { var from = r.color; return part => r.color = Mix(from, to, part); });

        public static Tween DOColor(this Image image, Color to, float duration) =>
            new Tween(image, duration, () => { var from = image.color; return part => image.color = Mix(from, to, part); });

        /// <summary>Pauses the tweens of this target; gives how many.</summary>
        public static int DOPause(this Component target) => SetPaused(target, true);

        public static int DOPlay(this Component target) => SetPaused(target, false);

        static int SetPaused(Component target, bool paused)
        {
            var tweens = Tween.running.Where(t => t.target == target).ToList();
            tweens.ForEach(t => t.paused = paused);
            return tweens.Count;
        }
    }
}
