using System.Collections;
using CoreSystem.SoundManager;
using DataSet;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// A screen or window run by CoreModalControl: ActiveModal calls OnPreOpen and then the OnOpen
    /// coroutine, RestorModal the OnClose coroutine (and OnOpen again on the screen below). While it is the
    /// active modal and its input is unlocked it receives OnKeyUpdate, OnClick and OnRightClick each frame.
    /// </summary>
    public abstract class ControlBase : CoreMonoBehaviour
    {
        /// <summary>Curtain played by the screen's open and close (may be absent).</summary>
        [SerializeField]
        protected FrontView _FrontView;

        private SoundResources _soundResources;

        private bool _inputLock = true;

        private int _unlockFrame = -1;

        /// <summary>The object that was active when this one was opened.</summary>
        protected GameObject _returnObject;

        /// <summary>True from the first OnOpen until OnClose.</summary>
        public bool IsShow { get; set; }

        /// <summary>The current save.</summary>
        protected UserDataSet Save => UserDataSet.Save;

        /// <summary>The shared UI sounds (Resources "SoundResources").</summary>
        protected SoundResources soundResources
        {
            get
            {
                if (_soundResources == null)
                {
                    _soundResources = Resources.Load<SoundResources>("SoundResources");
                }
                return _soundResources;
            }
        }

        /// <summary>Whether routed input reaches this control this frame.</summary>
        internal bool IsInputEnabled => !_inputLock && Time.frameCount != _unlockFrame;

        internal void SetInputLock(bool b)
        {
            _inputLock = b;
        }

        protected void OnlockInput()
        {
            _inputLock = true;
        }

        protected void OnUnlockInput()
        {
            _inputLock = false;
        }

        /// <summary>Unlocks after the first open; the click of this frame (the one that opened it) is not taken.</summary>
        protected void OnUnlockInputFirst()
        {
            _inputLock = false;
            _unlockFrame = Time.frameCount;
        }

        protected void PlaySound(AudioClip clip)
        {
            if (clip != null)
            {
                SoundManager5.Instance.PlaySystem(clip);
            }
        }

        /// <summary>Called once before OnOpen with the object that was active; null keeps the saved one.</summary>
        public virtual void OnPreOpen(GameObject robj)
        {
            if (robj != null)
            {
                _returnObject = robj;
            }
        }

        /// <summary>Called by CoreModalControl on activation; never call directly.</summary>
        public virtual IEnumerator OnOpen()
        {
            IsShow = true;
            OnUnlockInput();
            yield break;
        }

        /// <summary>Called by CoreModalControl on deactivation; never call directly.</summary>
        public virtual IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            yield break;
        }

        /// <summary>Key input, Update timing.</summary>
        public virtual void OnKeyUpdate()
        {
        }

        /// <summary>Left click, Update timing.</summary>
        public virtual void OnClick()
        {
        }

        /// <summary>Right click, Update timing.</summary>
        public virtual void OnRightClick()
        {
        }
    }

    /// <summary>A screen whose OnOpen waits one frame, until every object of its scene has started.</summary>
    public interface IModalStartDelay
    {
    }
}
