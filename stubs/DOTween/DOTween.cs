// Stand-in for the DOTween library: a small working replacement with the calls the scripts make.
// Its tweens run on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Numbering starts at 1, so default(Ease), which is 0, names no ease.
    /// </summary>
    public enum Ease
    {
        Linear = 1,
        OutQuint
    }

    /// <summary>
    /// Moves a value from where it was to its end value over the duration, with the ease; then sets
    /// the end value and calls OnComplete. A tween whose target is destroyed is dropped.
    /// </summary>
    public class Tween
    {
        private static readonly List<Tween> _running = new List<Tween>();

        private readonly Transform _target;
        private readonly Vector3 _from, _to;
        private readonly float _duration;
        private readonly Action<Vector3> _setter;
        private float _elapsed;
        private Ease _ease = Ease.Linear;
        private TweenCallback _onComplete;

        static Tween()
        {
            Engine.Updated += Step;
        }

        internal Tween(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> setter)
        {
            _target = target;
            _from = from;
            _to = to;
            _duration = duration;
            _setter = setter;
            _running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        internal static int Kill(Transform target)
        {
            return _running.RemoveAll(x => x._target == target);
        }

        private static void Step()
        {
            foreach (var tween in _running.ToArray())
            {
                // A tween killed earlier in this step is not run.
                if (!_running.Contains(tween))
                    continue;

                if (!tween._target)
                {
                    _running.Remove(tween);
                    continue;
                }

                tween._elapsed += Time.deltaTime;
                float t = Math.Min(tween._elapsed / tween._duration, 1f);
                if (tween._ease == Ease.OutQuint)
                    t = 1f - (float)Math.Pow(1f - t, 5);

                if (tween._elapsed < tween._duration)
                {
                    tween._setter(tween._from + (tween._to - tween._from) * t);
                    continue;
                }

                tween._setter(tween._to);
                _running.Remove(tween);
                tween._onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tween(target, target.localPosition, endValue, duration, v => target.localPosition = v);
        }

        /// <summary>
        /// Stops the target's running tweens where they are, without calling OnComplete.
        /// </summary>
        public static int DOKill(this Transform target)
        {
            return Tween.Kill(target);
        }

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tween(target, target.localEulerAngles, endValue, duration, v => target.localEulerAngles = v);
        }
    }
}
