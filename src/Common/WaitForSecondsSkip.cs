using System;
using UnityEngine;

/// <summary>
/// Waits while the condition holds, for at most the given seconds (-1: no limit). A release (the click
/// that ViewCueBase.WaitReleaser passes on) ends the wait at once.
/// </summary>
public class WaitForSecondsSkipFunc : CustomYieldInstruction
{
    private readonly float _seconds;
    private readonly Func<bool> _keepWaiting;
    private readonly float _start;
    private bool _released;

    public WaitForSecondsSkipFunc(float seconds, Func<bool> keepWaiting)
    {
        _seconds = seconds;
        _keepWaiting = keepWaiting;
        _start = Time.time;
    }

    public override bool keepWaiting
    {
        get
        {
            if (_released)
            {
                return false;
            }
            if (_seconds >= 0f && Time.time - _start >= _seconds)
            {
                return false;
            }
            return _keepWaiting == null || _keepWaiting();
        }
    }

    internal void Release()
    {
        _released = true;
    }
}

/// <summary>Waits the given seconds, or while the condition holds (at most the seconds; -1: no limit).</summary>
public class WaitForSecondsSkip : WaitForSecondsSkipFunc
{
    public WaitForSecondsSkip(float seconds) : base(seconds, null)
    {
    }

    public WaitForSecondsSkip(float seconds, Func<bool> keepWaiting) : base(seconds, keepWaiting)
    {
    }
}
