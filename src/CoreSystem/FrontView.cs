using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// The full-screen curtain of a screen (ControlBase._FrontView): OpenMotion fades it out to show the
    /// screen, CloseMotion fades it in to hide it. The type picks the curtain colour (0 black, 1 white).
    /// </summary>
    public class FrontView : MonoBehaviour
    {
        private static readonly Color[] Colors = { Color.black, Color.white };

        private Image Curtain
        {
            get
            {
                Image image = GetComponent<Image>();
                if (image == null)
                {
                    image = gameObject.AddComponent<Image>();
                }
                return image;
            }
        }

        public IEnumerator OpenMotion()
        {
            Image image = Curtain;
            Color c = image.color;
            c.a = 1f;
            image.color = c;
            image.enabled = true;
            yield return image.DOFade(0f, 0.5f).WaitForCompletion();
            image.enabled = false;
        }

        public IEnumerator CloseMotion(float time = 0.5f, int type = 0)
        {
            return CloseMotionAdd(type, time, 0f);
        }

        /// <summary>Closes over what is shown (from transparent), after delay seconds.</summary>
        public IEnumerator CloseMotionAdd(int type, float time, float delay)
        {
            Image image = Curtain;
            Color c = Colors[Mathf.Clamp(type, 0, Colors.Length - 1)];
            c.a = 0f;
            image.color = c;
            image.enabled = true;
            yield return image.DOFade(1f, time).SetDelay(delay).WaitForCompletion();
        }
    }
}
