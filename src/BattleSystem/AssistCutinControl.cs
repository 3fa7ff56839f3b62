using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The assist cut-in of the assist units gathered from the "assist" tags: their pictures and assist
    /// names show together for a while (a click ends it early), the first voice plays. BattleView waits on
    /// the main cut-in, not on this one, so SetPlay holds nothing.
    /// </summary>
    public class AssistCutinControl : MonoBehaviour
    {
        [SerializeField]
        private BattleView view;

        public void SetPlay()
        {
        }

        public void CutinUnit(List<CutinCode> codes)
        {
            var images = new List<string>();
            var voices = new List<string>();
            var texts = new List<string>();
            foreach (CutinCode c in codes)
            {
                images.Add(c.image);
                voices.Add(c.voice);
                texts.Add(c.text);
            }
            StartCoroutine(AssistCutinPanel.Play(this, images, voices, texts, view, null));
        }
    }

    /// <summary>
    /// The assist cut-in of one side ("assist2"; one control per side): isPlay holds from SetPlay until the
    /// side's assist units (pictures and assist names) have shown; a click ends it early.
    /// </summary>
    public class AssistCutinControl2 : MonoBehaviour
    {
        [SerializeField]
        private BattleView view;

        public bool isPlay;

        public void SetPlay()
        {
            isPlay = true;
        }

        public void CutinUnit(AssistCutinCode code)
        {
            StartCoroutine(AssistCutinPanel.Play(this, code.image, code.voice, code.text, view, () => isPlay = false));
        }
    }

    internal static class AssistCutinPanel
    {
        /// <summary>Shows the units on the owner's "Window" (a picture and a text per unit) and hides it again.</summary>
        internal static IEnumerator Play(MonoBehaviour owner, List<string> images, List<string> voices, List<string> texts, BattleView view, System.Action onEnd)
        {
            Transform window = PanelParts.Child(owner.transform, "Window");
            window.gameObject.SetActive(true);
            for (int i = 0; i < window.childCount; i++)
            {
                window.GetChild(i).gameObject.SetActive(i < texts.Count);
            }
            for (int i = 0; i < texts.Count; i++)
            {
                Transform unit = PanelParts.Child(window, "Unit" + i);
                unit.gameObject.SetActive(true);
                Image picture = PanelParts.Part<Image>(unit, null, "Image");
                picture.sprite = i < images.Count && !string.IsNullOrEmpty(images[i]) ? AssetLoad.Load<Sprite>(images[i]) : null;
                PanelParts.Part<TextMeshProUGUI>(unit, null, "Text").text = texts[i];
            }
            string voice = voices.Find(v => !string.IsNullOrEmpty(v));
            if (voice != null)
            {
                SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>("voiceaudio/" + voice), voice);
            }
            float time = 2f * (view != null ? view.xWait : 1f);
            for (float t = 0f; t < time; t += Time.deltaTime)
            {
                yield return null;
                if (Input.GetMouseButtonUp(0))
                {
                    break;
                }
            }
            window.gameObject.SetActive(false);
            onEnd?.Invoke();
        }
    }
}
