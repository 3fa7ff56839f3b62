// Stand-in for DOTween's UI, sprite and TextMeshPro modules (DG.Tweening): tweens of RectTransform, Image, Text, TextMeshProUGUI and SpriteRenderer members.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        // ---- RectTransform ----

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
            => Values.OfVector2(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
            => Values.OfFloat(target, () => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
            => Values.OfFloat(target, () => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);

        /// <summary>Anchored position and local z together.</summary>
        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
            => Values.OfVector3(target,
                () => new Vector3(target.anchoredPosition.x, target.anchoredPosition.y, target.localPosition.z),
                v =>
                {
                    Vector3 p = target.localPosition;
                    target.localPosition = new Vector3(p.x, p.y, v.z);
                    target.anchoredPosition = new Vector2(v.x, v.y);
                },
                endValue, duration);

        // ---- Graphics: the alpha or the whole colour ----

        public static Tweener DOFade(this Image target, float endValue, float duration)
            => Values.OfFloat(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);

        public static Tweener DOFade(this Text target, float endValue, float duration)
            => Values.OfFloat(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);

        public static Tweener DOFade(this TextMeshProUGUI target, float endValue, float duration)
            => Values.OfFloat(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);

        public static Tweener DOColor(this Text target, Color endValue, float duration)
            => Values.OfColor(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
            => Values.OfColor(target, () => target.color, c => target.color = c, endValue, duration);

        static Color WithAlpha(Color c, float a) => new Color(c.r, c.g, c.b, a);
    }
}
