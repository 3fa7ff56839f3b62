// Stand-in for DG.Tweening.Sequence (DOTween): a timeline of tweens, intervals and callbacks played in order.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public Tween tween;
            public TweenCallback callback;
            public float at;
            public bool fired;
        }

        readonly List<Item> items = new List<Item>();
        float lastAt;

        internal Sequence() : base(Ease.Linear)
        {
        }

        public Sequence Append(Tween t) => Add(t, duration);

        public Sequence Join(Tween t) => Add(t, lastAt);

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { callback = callback, at = duration });
            return this;
        }

        Sequence Add(Tween t, float at)
        {
            if (t == null || !t.active || t.nested || t == this) return this;
            DOTween.Remove(t);
            t.nested = true;
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { tween = t, at = at });
            lastAt = at;
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Render(float t, bool callbacks)
        {
            // At the end every child is sent past its own end, so each reaches its end value exactly.
            float pos = t >= 1f ? float.PositiveInfinity : Easing.Evaluate(ease, t) * duration;
            foreach (Item item in items)
            {
                if (!active) return;
                if (item.tween != null)
                {
                    item.tween.Goto(pos - item.at, callbacks);
                }
                else if (!item.fired && pos >= item.at)
                {
                    // fired is never reset, so on a looping sequence each callback runs in the
                    // first loop only, unlike DOTween, which runs inserted callbacks again on each
                    // loop.
                    item.fired = true;
                    if (callbacks) item.callback?.Invoke();
                }
            }
        }

        internal override void Killed()
        {
            foreach (Item item in items)
                if (item.tween != null) item.tween.active = false;
        }
    }
}
