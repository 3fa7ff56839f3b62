using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Cue
{
    /// <summary>
    /// Plays tag cues. AddCue collects tags ("keyword opt=value ..."), ExecCue hands them over as one batch:
    /// on the next UpdateCall every tag of the batch goes to OnExecCue (split on spaces) in order, and the
    /// steps those calls give to StartCoroutineSynchronized then run one after another. When the last step
    /// has ended, the batch's callback is called and the next batch starts. Nothing starts while isStandBy
    /// is false (e.g. while a dialog is shown). The subclass calls UpdateCall from its Update.
    /// </summary>
    public abstract class ViewCueBase : CoreMonoBehaviour
    {
        private class Batch
        {
            public List<string[]> tags;
            public Action onEnd;
        }

        private readonly List<string[]> _cue = new List<string[]>();
        private readonly Queue<Batch> _batches = new Queue<Batch>();
        private readonly Queue<IEnumerator> _steps = new Queue<IEnumerator>();
        private Batch _current;
        private bool _stepRunning;
        private WaitForSecondsSkipFunc _stepWait;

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

        /// <summary>Runs the routine after the steps queued before it have ended.</summary>
        public void StartCoroutineSynchronized(IEnumerator routine)
        {
            _steps.Enqueue(routine);
        }

        /// <summary>Ends the wait the running step is in (a click-to-advance wait).</summary>
        public void WaitReleaser()
        {
            _stepWait?.Release();
        }

        /// <summary>Drives the cue; called by the subclass every frame.</summary>
        public void UpdateCall()
        {
            while (isStandBy && !_stepRunning)
            {
                if (_steps.Count > 0)
                {
                    _stepRunning = true;
                    StartCoroutine(RunStep(_steps.Dequeue()));
                }
                else if (_current != null)
                {
                    Batch done = _current;
                    _current = null;
                    done.onEnd?.Invoke();
                }
                else if (_batches.Count > 0)
                {
                    _current = _batches.Dequeue();
                    foreach (string[] tag in _current.tags)
                    {
                        if (tag.Length == 0)
                        {
                            continue;
                        }
                        try
                        {
                            OnExecCue(tag);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e);
                        }
                    }
                }
                else
                {
                    break;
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
                    Debug.LogError(e);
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
                    _stepWait = wait;
                    yield return wait;
                    _stepWait = null;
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
            _stepRunning = false;
        }

        protected virtual void OnDisable()
        {
            _stepRunning = false;
            _stepWait = null;
        }

        /// <summary>Clears every cue and step, then initialises the view.</summary>
        public void SetInitialize()
        {
            _cue.Clear();
            _batches.Clear();
            _steps.Clear();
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

        /// <summary>Prepares the view instances.</summary>
        public virtual void SetControlComponents()
        {
        }

        /// <summary>Binds the view again ([SetComponent] fields), then prepares it.</summary>
        public virtual void ResetControlComponents()
        {
            SetComponents(true);
            SetControlComponents();
        }
    }
}
