// Stand-in for UnityEngine.ParticleSystem (Unity engine): Play/Stop flip isPlaying, and a system does not loop: it stops by itself after its main duration (Unity's default 5 s) of game time; no particles are made.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        const float Duration = 5f;
        float elapsed;
        bool playing;

        public struct MainModule
        {
            public float duration => Duration;
        }

        public MainModule main => new MainModule();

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
            if (elapsed >= Duration) Stop();
        }
    }
}
