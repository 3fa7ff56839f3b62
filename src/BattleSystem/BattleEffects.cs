using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>The camera's monochrome effect (time stop): the picture is drawn in grey while it is enabled.</summary>
    public class PostEffectMonoTone : MonoBehaviour
    {
    }

    /// <summary>
    /// Scrolls the texture of a cut-in background (the graphic's material "_OffsetX") while playing:
    /// right to left for a player division (0-2), left to right for an enemy one.
    /// </summary>
    public class UVScroll : MonoBehaviour
    {
        [SerializeField]
        private float speed = 0.5f;

        private float _direction;
        private float _offset;
        private bool _play;

        public void Play(int division)
        {
            _direction = division < 3 ? -1f : 1f;
            _play = true;
        }

        public void Stop()
        {
            _play = false;
            _offset = 0f;
            Apply();
        }

        private void Update()
        {
            if (!_play)
            {
                return;
            }
            _offset += _direction * speed * Time.deltaTime;
            _offset -= Mathf.Floor(_offset);
            Apply();
        }

        private void Apply()
        {
            Graphic graphic = GetComponent<Graphic>();
            if (graphic != null)
            {
                graphic.material.SetFloat("_OffsetX", _offset);
            }
        }
    }

    /// <summary>Sorting of the effects played on a unit.</summary>
    public static class EffectData
    {
        /// <summary>The sorting order of an acting unit by its slot (UnitMotionControl's battle order).</summary>
        private static readonly int[] UnitOrder = { -60, -40, -20, -50, -30, -10 };

        /// <summary>Draws the effect's renderers at order, or just over the acting unit of slot unit.</summary>
        public static void SetSortingOrder(int unit, GameObject effect, int? order = null)
        {
            int value = order ?? UnitOrder[(unit % 6 + 6) % 6] + 5;
            foreach (Renderer r in effect.GetComponentsInChildren<Renderer>(true))
            {
                r.sortingOrder = value;
            }
        }
    }
}
