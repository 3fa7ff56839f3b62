// Stand-in for DG.Tweening.Tweener (DOTween): a tween of one value of a target, read at start and set each frame.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Action startup;      // reads the start value
        internal Action<float> apply; // sets the value at eased progress e (Back eases overshoot); 0 and 1 give the start and end exactly
        internal Action from;         // swaps start and end, then sets the start

        internal Tweener() : base(Ease.OutQuad)
        {
        }

        internal override void Startup() => startup?.Invoke();

        internal override void Render(float t, bool callbacks) => apply?.Invoke(Easing.Evaluate(ease, t));

        /// <summary>Sets up tw to move a value from its current one to end over duration, and starts it;
        /// atStart (optional) rewrites the end once the start is known.</summary>
        internal static TT Make<TT, V>(TT tw, object target, Func<V> get, Action<V> set, V end, float duration,
            Func<V, V, float, V> lerp, Func<V, V, V> add, Func<V, V, V> atStart = null) where TT : Tweener
        {
            V start = default;
            bool fromSet = false;
            tw.target = target;
            tw.duration = duration;
            tw.startup = () =>
            {
                if (fromSet) return;
                start = get();
                if (tw.isRelative) end = add(start, end);
                if (atStart != null) end = atStart(start, end);
            };
            tw.apply = e => set(e == 1f ? end : e == 0f ? start : lerp(start, end, e));
            tw.from = () =>
            {
                fromSet = true;
                start = end;
                end = get();
                set(start);
            };
            DOTween.Add(tw);
            return tw;
        }
    }
}
