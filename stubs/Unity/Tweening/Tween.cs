// Stand-in for DG.Tweening.Tween (DOTween): a timed animation (delay, loops, ease, callbacks) moved by the stand-in's frames.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal bool isRelative;
        internal TweenCallback onStart;
        internal TweenCallback onComplete;

        internal bool active = true;   // false once killed
        internal bool nested;          // owned by a Sequence, which moves it
        internal bool started;         // start values read, OnStart sent
        internal bool completed;       // end reached, OnComplete sent
        internal float position;       // seconds since it began, delay included

        internal Tween(Ease ease)
        {
            this.ease = ease;
        }

        /// <summary>Length of the delay and all loops (an endless tween counts one loop).</summary>
        internal float FullDuration => delay + duration * (loops < 0 ? 1 : loops);

        /// <summary>Reads what the tween starts from, when its delay is over.</summary>
        internal abstract void Startup();

        /// <summary>Shows the tween at t (0..1) of one loop; callbacks false skips a Sequence's own callbacks.</summary>
        internal abstract void Render(float t, bool callbacks);

        internal virtual void Killed() { }

        /// <summary>Moves the tween to pos seconds since it began, sending its callbacks on the way.</summary>
        internal void Goto(float pos, bool callbacks)
        {
            if (!active || completed || pos < 0f) return;
            position = pos;
            if (pos < delay) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
                if (!active) return;
            }
            float local = pos - delay;
            if (loops >= 0 && local >= duration * loops)
            {
                Render(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f, callbacks);
                if (!active) return;
                completed = true;
                onComplete?.Invoke();
                return;
            }
            if (duration <= 0f)
            {
                Render(1f, callbacks);
                return;
            }
            int loop = (int)(local / duration);
            float t = (local - loop * duration) / duration;
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t, callbacks);
        }

        /// <summary>Jumps a running top-level tween to its end; endless tweens are left alone.</summary>
        internal bool Complete(bool withCallbacks)
        {
            if (!active || nested || loops < 0) return false;
            Goto(float.PositiveInfinity, withCallbacks);
            Kill();
            return true;
        }

        internal void Kill()
        {
            if (!active) return;
            active = false;
            DOTween.Remove(this);
            Killed();
        }
    }
}
