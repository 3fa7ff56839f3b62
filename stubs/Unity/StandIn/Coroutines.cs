// Unity engine stand-in: runs coroutines. A coroutine runs to its first yield when started, then resumes
// each frame after Update: `null` and other objects wait one frame, WaitForSeconds waits game time,
// a nested IEnumerator (CustomYieldInstruction included) runs inside it, a Coroutine or AsyncOperation is
// waited for until it is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method = null)
        {
            var co = new Coroutine(owner, routine) { method = method };
            running.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co == null) return;
            co.Finish();
            running.Remove(co);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in running.Where(c => c.owner == (object)owner && c.method == methodName).ToList()) Stop(owner, co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.Where(c => c.owner == (object)owner).ToList()) Stop(owner, co);
        }

        internal static void Clear() => running.Clear();

        internal static void StepAll()
        {
            foreach (Coroutine co in running.ToList())
            {
                if (co.done) continue;
                // Only destruction stops a coroutine here; Unity also stops a behaviour's
                // coroutines when its GameObject is deactivated.
                if (co.owner.destroyed) { Stop(co.owner, co); continue; }
                Step(co);
            }
            running.RemoveAll(c => c.done);
        }

        static bool Waiting(Coroutine co)
        {
            switch (co.wait)
            {
                case null: return false;
                case NextFrame nf: return Time.frameCount < nf.frame;
                case WaitForSeconds ws: return Time.time < co.waitUntil;
                case Coroutine other: return !other.done;
                case AsyncOperation op: return !op.isDone;
                default: return false;
            }
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (Waiting(co)) return;
                co.wait = null;
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    co.Finish();
                    return;
                }
                if (co.done) return;   // it stopped itself inside its step
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.Finish();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case WaitForSeconds ws:
                        co.wait = ws;
                        co.waitUntil = Time.time + ws.seconds;
                        return;
                    case Coroutine other:
                        co.wait = other;
                        if (other.done) continue;
                        return;
                    case AsyncOperation op:
                        co.wait = op;
                        if (op.isDone) continue;
                        return;
                    default:
                        // Any yielded object not matched above waits for the next frame; in Unity
                        // a yielded WaitForEndOfFrame resumes at the end of the same frame
                        // instead.
                        co.wait = new NextFrame { frame = Time.frameCount + 1 };
                        return;
                }
            }
        }

        sealed class NextFrame
        {
            public int frame;
        }
    }
}
