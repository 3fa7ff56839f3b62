// Stand-in for UnityEngine.UI.Image and RawImage (Unity engine): hold sprite, fill amount and color; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        private float _fillAmount = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp01(value); }
        }

        // Sizes the RectTransform to the sprite's pixel size.
        public void SetNativeSize()
        {
            RectTransform rt = transform as RectTransform;
            if (sprite != null && rt != null)
            {
                rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
    }
}
