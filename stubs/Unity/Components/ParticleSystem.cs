// Stand-in for UnityEngine.ParticleSystem (Unity engine): Play/Stop flip isPlaying, and a non-looping system stops by itself after its main duration of game time; no particles are made.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        float mainDuration = 5f;
        bool mainLoop;
        float elapsed;
        bool playing;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration => system.mainDuration;
        }

        public MainModule main => new MainModule(this);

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
            if (!mainLoop && elapsed >= mainDuration) Stop();
        }
    }
}
