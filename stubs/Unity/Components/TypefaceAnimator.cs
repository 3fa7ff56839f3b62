// Stand-in for the Typeface Animator asset's TypefaceAnimator (text animation component): Play runs progress from 0 to 1 over duration after delay, in game time; the text itself is not changed.
using UnityEngine;

public class TypefaceAnimator : MonoBehaviour
{
    public float duration = 1f;
    public float delay;

    float elapsed;
    bool playing;

    /// <summary>How far the animation has run, 0 to 1.</summary>
    public float progress { get; set; }

    public bool isPlaying => playing;

    public void Play()
    {
        elapsed = 0f;
        progress = 0f;
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        progress = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
        if (progress >= 1f) playing = false;
    }
}
