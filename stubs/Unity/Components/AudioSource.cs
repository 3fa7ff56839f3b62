// Stand-in for UnityEngine.AudioSource (Unity engine): holds its clip, volume and loop; Play/Stop flip isPlaying (a clip that does not loop ends after its length of game time) and no sound is made.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float elapsed;
        bool playing;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool isPlaying => playing;

        public void Play()
        {
            elapsed = 0f;
            if (playing) return;
            playing = true;
            Engine.OnFrame += Advance;
        }

        public void Stop()
        {
            if (!playing) return;
            playing = false;
            Engine.OnFrame -= Advance;
        }

        void Advance()
        {
            if (this == null) { Stop(); return; }
            elapsed += Time.deltaTime;
            if (!loop && elapsed >= (clip != null ? clip.length : 0f)) Stop();
        }
    }
}
