using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.SoundManager
{
    /// <summary>
    /// The game's sound player (kept across scenes). Channels: one music track, one looping ambient track
    /// ("atoms"), voices, and a pool for effects and system sounds. A clip is given directly, or by a
    /// Resources path, or else by an asset path ("effectaudio/name", read through AssetLoad).
    /// </summary>
    public class SoundManager5 : MonoBehaviour
    {
        private const int SoundChannels = 8;

        private static SoundManager5 _instance;

        private AudioSource _bgm;
        private AudioSource _atoms;
        private readonly List<AudioSource> _voices = new List<AudioSource>();
        private readonly List<AudioSource> _sounds = new List<AudioSource>();
        private string _bgmName = "";
        private Coroutine _bgmFade;

        public static SoundManager5 Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("SoundManager5");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SoundManager5>();
                    _instance.Init();
                }
                return _instance;
            }
        }

        private void Init()
        {
            _bgm = Channel("bgm");
            _bgm.loop = true;
            _atoms = Channel("atoms");
            _atoms.loop = true;
            for (int i = 0; i < SoundChannels; i++)
            {
                _sounds.Add(Channel("sound" + i));
            }
        }

        private AudioSource Channel(string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(transform, false);
            return go.AddComponent<AudioSource>();
        }

        private static AudioClip LoadClip(string resourcesPath, string assetPath)
        {
            if (!string.IsNullOrEmpty(resourcesPath))
            {
                return Resources.Load<AudioClip>(resourcesPath);
            }
            return AssetLoad.Load<AudioClip>(assetPath);
        }

        private void PlayOn(AudioSource source, AudioClip clip, float fades)
        {
            source.Stop();
            source.clip = clip;
            if (clip == null)
            {
                return;
            }
            source.volume = fades > 0f ? 0f : 1f;
            source.Play();
            if (fades > 0f)
            {
                StartCoroutine(Fade(source, 1f, fades, false));
            }
        }

        private AudioSource FreeSound()
        {
            foreach (AudioSource s in _sounds)
            {
                if (!s.isPlaying)
                {
                    return s;
                }
            }
            return _sounds[0];
        }

        private IEnumerator Fade(AudioSource source, float to, float time, bool stop)
        {
            float from = source.volume;
            for (float t = 0f; t < time; t += Time.unscaledDeltaTime)
            {
                source.volume = Mathf.Lerp(from, to, t / time);
                yield return null;
            }
            source.volume = to;
            if (stop)
            {
                source.Stop();
            }
        }

        /// <summary>Plays the music, looping or once; the name of what plays is forgotten.</summary>
        public void PlayBgm(AudioClip clip, bool loop)
        {
            StopBgmFade();
            _bgmName = "";
            _bgm.loop = loop;
            PlayOn(_bgm, clip, 0f);
        }

        /// <summary>Plays the named music track; mode 2 keeps it playing when that track already plays.</summary>
        public void PlayBgm(AudioClip clip, string name, int mode)
        {
            if (mode == 2 && _bgmName == name && _bgm.isPlaying)
            {
                return;
            }
            StopBgmFade();
            _bgmName = name;
            _bgm.loop = true;
            PlayOn(_bgm, clip, 0f);
        }

        /// <summary>Fades the music out over fades seconds.</summary>
        public void StopBgm(float fades)
        {
            StopBgmFade();
            _bgmName = "";
            if (fades > 0f && _bgm.isPlaying)
            {
                _bgmFade = StartCoroutine(Fade(_bgm, 0f, fades, true));
            }
            else
            {
                _bgm.Stop();
            }
        }

        private void StopBgmFade()
        {
            if (_bgmFade != null)
            {
                StopCoroutine(_bgmFade);
                _bgmFade = null;
            }
        }

        /// <summary>Plays the looping ambient sound at the asset path.</summary>
        public void PlayAtoms(string path)
        {
            _atoms.loop = true;
            PlayOn(_atoms, AssetLoad.Load<AudioClip>(path), 0f);
        }

        public void StopAtoms()
        {
            _atoms.Stop();
        }

        public void PlaySound(string resPath, string assetPath, float fades = 0f)
        {
            PlayOn(FreeSound(), LoadClip(resPath, assetPath), fades);
        }

        public void PlaySound(string resPath, AudioClip clip)
        {
            PlayOn(FreeSound(), clip ?? LoadClip(resPath, null), 0f);
        }

        public void PlaySystem(AudioClip clip)
        {
            PlayOn(FreeSound(), clip, 0f);
        }

        public void PlaySystem(string ResourcesPath, AudioClip AudioClip, float fades = 0f)
        {
            PlayOn(FreeSound(), AudioClip ?? LoadClip(ResourcesPath, null), fades);
        }

        /// <summary>Plays the system sound at the asset path; pan is the stereo position (no panning on this player).</summary>
        public void PlaySystem(string ResourcesPath, string assetPath, float pan)
        {
            PlayOn(FreeSound(), LoadClip(ResourcesPath, assetPath), 0f);
        }

        /// <summary>Plays a voice on channel 0, stopping the voices that play.</summary>
        public void PlayVoice(AudioClip clip, string name)
        {
            PlayVoice(clip, name, true, 0);
        }

        /// <summary>Plays a voice on the channel; with stop the voices of every channel are stopped first.</summary>
        public void PlayVoice(AudioClip clip, string name, bool stop, int channel)
        {
            if (stop)
            {
                foreach (AudioSource v in _voices)
                {
                    v.Stop();
                }
            }
            while (_voices.Count <= channel)
            {
                _voices.Add(Channel("voice" + _voices.Count));
            }
            PlayOn(_voices[channel], clip, 0f);
        }
    }
}
