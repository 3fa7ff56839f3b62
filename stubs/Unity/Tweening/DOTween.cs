// Stand-in for DG.Tweening.DOTween (DOTween): holds the running tweens and advances them once a stand-in frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        static DOTween()
        {
            Engine.OnFrame += Update;
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>Kills the running tweens of target (completing them first when complete); returns how many.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                if (complete) t.Complete(true);
                t.Kill();
                count++;
            }
            return count;
        }

        /// <summary>Jumps every running tween to its end (endless loops excepted); returns how many.</summary>
        public static int CompleteAll(bool withCallbacks = false)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
                if (t.Complete(withCallbacks)) count++;
            return count;
        }

        internal static int Complete(object target, bool withCallbacks)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
                if (ReferenceEquals(t.target, target) && t.Complete(withCallbacks)) count++;
            return count;
        }

        internal static void Add(Tween t) => running.Add(t);

        internal static void Remove(Tween t) => running.Remove(t);

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in running.ToArray())
            {
                if (!t.active) continue;
                // A tween whose target was destroyed is dropped, as DOTween's safe mode does.
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill();
                    continue;
                }
                try
                {
                    t.Goto(t.position + dt, true);
                }
                catch (Exception e)
                {
                    t.Kill();
                    Engine.Report(e);
                    continue;
                }
                if (t.completed) t.Kill();
            }
        }
    }
}
