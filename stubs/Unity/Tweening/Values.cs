// Stand-in for DOTween's value plugins (DG.Tweening): how floats, vectors and colours are blended, offset and snapped.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    internal static class Values
    {
        /// <summary>
        /// Returns a plain Tweener, where DOTween types its float tweens as TweenerCore&lt;float,
        /// float, FloatOptions&gt;.
        /// </summary>
        public static Tweener OfFloat(object target, Func<float> get, Action<float> set, float end, float duration)
            => Tweener.Make(new Tweener(), target, get, set, end, duration, Lerp, Add);

        /// <summary>One axis of a vector member, typed as the vector tween it is in DOTween.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> OfAxis(object target, Func<float> get, Action<float> set, float end, float duration)
            => Tweener.Make(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, get, set, end, duration, Lerp, Add);

        public static TweenerCore<Vector3, Vector3, VectorOptions> OfVector3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
            => Tweener.Make(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, get, set, end, duration, Lerp, Add);

        /// <summary>
        /// Also a plain Tweener here, where DOTween gives TweenerCore&lt;Vector2, Vector2,
        /// VectorOptions&gt;, and TweenerCore&lt;Color, Color, ColorOptions&gt; for the colour
        /// tween below.
        /// </summary>
        public static Tweener OfVector2(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration)
            => Tweener.Make(new Tweener(), target, get, set, end, duration, Lerp, Add);

        public static Tweener OfColor(object target, Func<Color> get, Action<Color> set, Color end, float duration)
            => Tweener.Make(new Tweener(), target, get, set, end, duration, Lerp, Add);

        public static float Snap(float v, bool snapping) => snapping ? MathF.Round(v) : v;

        public static float Lerp(float a, float b, float t) => a + (b - a) * t;

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
            => new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));

        public static Color Lerp(Color a, Color b, float t)
            => new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));

        public static float Add(float a, float b) => a + b;

        public static Vector2 Add(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Color Add(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
    }
}
