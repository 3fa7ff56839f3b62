using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Cue
{
    /// <summary>
    /// Plays tag cues. AddCue collects tags ("keyword opt=value ..."), ExecCue hands them over as one batch.
    /// UpdateCall plays a batch: its tags go to OnExecCue (split on spaces) in order, and the steps they give
    /// to StartCoroutineSynchronized start at once and run side by side (each waits itself for what it needs:
    /// the stage, a cut-in, the units' actions, its delay). The tag "waitunlock" holds the tags after it until
    /// every step started so far has ended (a talk line is read before the window closes). When the tags are
    /// done and every step has ended, the batch's callback is called and the next batch starts. Nothing starts
    /// while isStandBy is false (e.g. while a dialog is shown). The subclass calls UpdateCall from its Update.
    /// </summary>
    public abstract class ViewCueBase : CoreMonoBehaviour
    {
        private class Batch
        {
            public List<string[]> tags;
            public int next;
            public Action onEnd;
        }

        private readonly List<string[]> _cue = new List<string[]>();
        private readonly Queue<Batch> _batches = new Queue<Batch>();
        private readonly List<WaitForSecondsSkipFunc> _waits = new List<WaitForSecondsSkipFunc>();
        private Batch _current;
        private int _running;

        /// <summary>Whether the cue may go on this frame.</summary>
        public bool isStandBy { get; set; } = true;

        public bool IsShow { get; set; }

        /// <summary>The option settings in use.</summary>
        protected OptionDataSet _optoinData => OptionSaveSet.Save;

        public void ResetCue()
        {
            _cue.Clear();
        }

        public void AddCue(string tag)
        {
            _cue.Add(tag.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Plays the collected tags; onEnd is called once all their steps have ended.</summary>
        public void ExecCue(Action onEnd)
        {
            _batches.Enqueue(new Batch { tags = new List<string[]>(_cue), onEnd = onEnd });
            _cue.Clear();
        }

        /// <summary>Starts the routine as a step of the batch being played (it runs to its first wait now).</summary>
        public void StartCoroutineSynchronized(IEnumerator routine)
        {
            _running++;
            StartCoroutine(RunStep(routine));
        }

        /// <summary>Ends the waits the running steps are in (a click-to-advance wait).</summary>
        public void WaitReleaser()
        {
            foreach (WaitForSecondsSkipFunc wait in _waits.ToArray())
            {
                wait.Release();
            }
        }

        /// <summary>Drives the cue; called by the subclass every frame.</summary>
        public void UpdateCall()
        {
            while (isStandBy && (_current != null || _batches.Count > 0))
            {
                if (_current == null)
                {
                    _current = _batches.Dequeue();
                }
                else if (_current.next < _current.tags.Count)
                {
                    string[] tag = _current.tags[_current.next];
                    if (tag.Length > 0 && tag[0] == "waitunlock" && _running > 0)
                    {
                        break;
                    }
                    _current.next++;
                    if (tag.Length == 0 || tag[0] == "waitunlock")
                    {
                        continue;
                    }
                    try
                    {
                        OnExecCue(tag);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                else if (_running > 0)
                {
                    break;
                }
                else
                {
                    Batch done = _current;
                    _current = null;
                    done.onEnd?.Invoke();
                }
            }
        }

        private IEnumerator RunStep(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is WaitForSecondsSkipFunc wait)
                {
                    _waits.Add(wait);
                    yield return wait;
                    _waits.Remove(wait);
                }
                else if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    stack.Push(nested);
                }
                else
                {
                    yield return current;
                }
            }
            _running--;
        }

        protected virtual void OnDisable()
        {
            _running = 0;
            _waits.Clear();
        }

        /// <summary>Clears every cue and step, then initialises the view.</summary>
        public void SetInitialize()
        {
            _cue.Clear();
            _batches.Clear();
            _current = null;
            SetInitialize(null);
        }

        public virtual void SetInitialize(object obj)
        {
        }

        /// <summary>Plays one tag: tag[0] is the keyword.</summary>
        public abstract void OnExecCue(string[] tag);

        public virtual void DrawUpdate()
        {
        }
    }
}
