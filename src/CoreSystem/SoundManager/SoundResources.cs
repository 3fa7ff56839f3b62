using UnityEngine;

namespace CoreSystem.SoundManager
{
    /// <summary>The shared UI sounds (the asset "SoundResources" in Resources).</summary>
    public class SoundResources : ScriptableObject
    {
        public AudioClip Close;
        public AudioClip Click;
        public AudioClip Sets;
        public AudioClip Tick;
        public AudioClip Check;
    }
}
