// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions (DG.Tweening): the chained settings and controls the game calls.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>loops -1 repeats for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t.started) return t;
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t.started) return t;
            t.delay = delay;
            return t;
        }

        /// <summary>The end value is taken as an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t.started) return t;
            t.isRelative = true;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>Plays from the given value to the current one; the target takes the given value at once.</summary>
        public static T From<T>(this T t) where T : Tweener
        {
            if (t.started) return t;
            t.from?.Invoke();
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Tweens play as soon as they are made; this resumes nothing more.</summary>
        public static T Play<T>(this T t) where T : Tween => t;

        /// <summary>A coroutine yield that waits until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new Completion(t);

        sealed class Completion : CustomYieldInstruction
        {
            readonly Tween tween;

            public Completion(Tween tween)
            {
                this.tween = tween;
            }

            public override bool keepWaiting => tween.active && !tween.completed;
        }
    }
}
