// Stand-in for UnityEngine.UI.Slider (Unity engine): holds a value kept within its range and raises onValueChanged when it changes.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Slider, which also moves on pointer presses and drags, this one changes only
    /// through value and the range setters, and has no handle or fill to update.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float _minValue;
        private float _maxValue = 1f;
        private bool _wholeNumbers;
        private float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get { return _minValue; }
            set { _minValue = value; Set(_value); }
        }

        public float maxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; Set(_value); }
        }

        public bool wholeNumbers
        {
            get { return _wholeNumbers; }
            set { _wholeNumbers = value; Set(_value); }
        }

        public float value
        {
            get { return _value; }
            set { Set(value); }
        }

        private void Set(float v)
        {
            float next = Mathf.Clamp(v, _minValue, _maxValue);
            if (_wholeNumbers)
            {
                next = Mathf.Round(next);
            }
            if (next == _value)
            {
                return;
            }
            _value = next;
            onValueChanged.Invoke(_value);
        }
    }
}
