using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Picks a page 0..max with the Slider on the same object (or page buttons); a change of page
    /// raises the changed event so the list can redraw.
    /// </summary>
    [AddComponentMenu("Core/Expander/ValuePagesSlider2Control")]
    public class ValuePagesSlider2Control : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent _OnChanged = new UnityEvent();

        private int _max;
        private int _page;

        public int page
        {
            get { return _page; }
            set
            {
                _page = Mathf.Clamp(value, 0, _max);
                Slider slider = ExpanderParts.Own<Slider>(this);
                slider.wholeNumbers = true;
                slider.value = _page;
            }
        }

        public void SetMax(int max)
        {
            _max = Mathf.Max(0, max);
            Slider slider = ExpanderParts.Own<Slider>(this);
            slider.minValue = 0;
            slider.maxValue = _max;
            page = _page;
        }

        /// <summary>
        /// For the Slider's value-changed event.
        /// </summary>
        public void OnValueChanged(float f)
        {
            SetPage((int)Mathf.Round(f));
        }

        public void OnPageAdd(ButtonEventData e)
        {
            SetPage(_page + 1);
        }

        public void OnPageSub(ButtonEventData e)
        {
            SetPage(_page - 1);
        }

        private void SetPage(int p)
        {
            int before = _page;
            page = p;
            if (_page != before)
            {
                _OnChanged.Invoke();
            }
        }
    }
}
