// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): tweens of Transform, Material and Camera members, and kill/complete by target.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- by target ----

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);

        // ---- Transform ----

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration)
            => Values.OfVector3(target, () => target.position, v => target.position = v, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Values.OfAxis(target, () => target.position.x,
                x => { Vector3 p = target.position; p.x = Values.Snap(x, snapping); target.position = p; }, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration)
            => Values.OfAxis(target, () => target.position.y,
                y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Values.OfAxis(target, () => target.localPosition.y,
                y => { Vector3 p = target.localPosition; p.y = Values.Snap(y, snapping); target.localPosition = p; }, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => Values.OfVector3(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
            => Values.OfAxis(target, () => target.localScale.x,
                x => { Vector3 s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
            => Values.OfAxis(target, () => target.localScale.y,
                y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);

        /// <summary>Turns the local Euler angles to endValue; Fast takes the shortest way on each axis.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Func<Vector3, Vector3, Vector3> shortest = null;
            if (mode == RotateMode.Fast)
                shortest = (from, to) => new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
            return Tweener.Make(new Tweener(), target, () => target.localEulerAngles, v => target.localEulerAngles = v,
                endValue, duration, Values.Lerp, Values.Add, shortest);
        }

        static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return from + d;
        }

        /// <summary>Shakes the local position around where it was, vibrato shakes a second, back to it at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness,
            bool snapping = false, bool fadeOut = true)
            => Shake(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
            => Shake(target, duration, strength, vibrato, randomness, false, true);

        static Tweener Shake(Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            var tw = new Tweener { target = target, duration = duration };
            int shakes = Math.Max(1, (int)Math.Round(vibrato * duration));
            Vector3 start = default;
            tw.startup = () => start = target.localPosition;
            tw.apply = e =>
            {
                if (e >= 1f || e <= 0f)
                {
                    target.localPosition = start;
                    return;
                }
                int step = Math.Min((int)(e * shakes), shakes - 1);
                // Each shake turns about half a circle from the last, give or take randomness degrees.
                float angle = (step * 180f + (Noise(step) * 2f - 1f) * randomness) * MathF.PI / 180f;
                float amount = fadeOut ? 1f - e : 1f;
                var offset = new Vector3(strength.x * MathF.Cos(angle), strength.y * MathF.Sin(angle),
                    strength.z * MathF.Sin(angle) * MathF.Cos(angle));
                var p = new Vector3(start.x + offset.x * amount, start.y + offset.y * amount, start.z + offset.z * amount);
                target.localPosition = snapping ? new Vector3(MathF.Round(p.x), MathF.Round(p.y), MathF.Round(p.z)) : p;
            };
            DOTween.Add(tw);
            return tw;
        }

        static float Noise(int n)
        {
            float v = MathF.Sin(n * 12.9898f + 78.233f) * 43758.547f;
            return v - MathF.Floor(v);
        }

        /// <summary>Moves the position to endValue in numJumps hops of jumpPower height, as a Sequence.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            int jumps = Math.Max(1, numJumps);
            var tw = new Tweener { target = target, duration = duration, ease = Ease.Linear };
            Vector3 start = default;
            tw.startup = () => start = target.position;
            tw.apply = e =>
            {
                if (e >= 1f)
                {
                    target.position = endValue;
                    return;
                }
                Vector3 p = Values.Lerp(start, endValue, e);
                float hop = e * jumps - MathF.Floor(e * jumps);
                // Each hop here is one parabola added to a straight line from start to end.
                // DOTween instead builds the returned Sequence from linear X and Z moves joined
                // with a Y tween that eases up with OutQuad and down with InQuad in yoyo loops.
                p.y += jumpPower * 4f * hop * (1f - hop);
                target.position = p;
            };
            Sequence s = DOTween.Sequence().Append(tw);
            s.target = target;
            return s;
        }

        // ---- Material, Camera ----

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
            => Values.OfFloat(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
            => Values.OfFloat(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration);
    }
}
