/*
 * Shows one battle talk line at a time in a window found or created under this object. ViewScript
 * fills the texts, face and voice, then waits on a predicate that turns false once OnNext sets
 * _advance; a click, Return or Space calls OnNext. HideScript clears the line, and if that line
 * carried end, it also hides the window and restores the modal.
 */
using System.Collections;
using CoreSystem;
using CoreSystem.SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The battle talk window (made modal by BattleView). ViewScript shows one line (speaker, face on the
    /// speaking side, voice) and ends on a click (or OnNext), or after the click wait when click advance is
    /// off. HideScript clears the line; after the last line (ScriptCode.end) it closes the window.
    /// </summary>
    public class ScriptControl : ControlBase
    {
        [SerializeField]
        private BattleView view;

        private GameObject _window;
        private TextMeshProUGUI _name;
        private TextMeshProUGUI _lines;
        private Image _face;
        private TextMeshProUGUI _next;
        /// <summary>
        /// Reset at the start of each line, so a press made before the line begins does not skip
        /// it.
        /// </summary>
        private bool _advance;
        /// <summary>
        /// The end flag of the line shown, which HideScript reads after ViewScript has finished.
        /// </summary>
        private bool _end;

        private void Awake()
        {
            Build();
            _window.SetActive(false);
        }

        private void Build()
        {
            if (_window != null)
            {
                return;
            }
            Transform w = PanelParts.Child(transform, "Window");
            _window = w.gameObject;
            _name = PanelParts.Part(w, _name, "Name");
            _lines = PanelParts.Part(w, _lines, "Lines");
            _face = PanelParts.Part(w, _face, "Face");
            _next = PanelParts.Part(w, _next, "Next");
        }

        public IEnumerator ViewScript(ScriptCode code)
        {
            Build();
            _advance = false;
            _end = code.end;
            _window.SetActive(true);
            _name.text = code.name;
            _lines.text = code.lines;
            Sprite face = string.IsNullOrEmpty(code.image) ? null : AssetLoad.Load<Sprite>(code.image);
            _face.sprite = face;
            // The face is shown only for side 0 or 1, and side 1 is mirrored by a negative x
            // scale.
            _face.enabled = face != null && code.side < 2;
            _face.transform.localScale = new Vector3(code.side == 1 ? -1f : 1f, 1f, 1f);
            if (!string.IsNullOrEmpty(code.voice))
            {
                // Voice clips are loaded from under "voiceaudio/", with the voice name passed
                // along as well.
                SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>("voiceaudio/" + code.voice), code.voice);
            }
            // Without a view the line always follows the click rule and never uses zWait.
            bool byClick = view == null || view.isClick;
            _next.text = byClick ? "クリックで次へ" : "";
            yield return new WaitForSecondsSkipFunc(byClick ? -1f : view.zWait, () => !_advance);
            _next.text = "";
        }

        public void HideScript()
        {
            Build();
            _name.text = "";
            _lines.text = "";
            _face.enabled = false;
            if (_end)
            {
                // Cleared so that a later HideScript, without a new end line, leaves the window
                // open.
                _end = false;
                _window.SetActive(false);
                CoreModalControl.Instance.RestorModal(gameObject, false);
            }
        }

        /// <summary>The next button: ends the line shown.</summary>
        public void OnNext()
        {
            _advance = true;
        }

        public override IEnumerator OnOpen()
        {
            IsShow = true;
            OnUnlockInputFirst();
            yield break;
        }

        public override IEnumerator OnClose()
        {
            IsShow = false;
            _window.SetActive(false);
            OnlockInput();
            yield break;
        }

        public override void OnClick()
        {
            OnNext();
        }

        public override void OnKeyUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
            {
                OnNext();
            }
        }
    }
}
