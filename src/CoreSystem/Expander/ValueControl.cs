/*
 * Turns up to four integers into the text of one label. Each value setter stores its number and
 * redraws at once, and min1, value2 and max1 also switch on their part of the default layout. The
 * text and image components are found on first use and then kept.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// A labelled value: shows text, or value1/value2/max1/min1 through a format, on its text part
    /// (its own text, else the child "text"), with an icon on the child "image".
    /// </summary>
    [AddComponentMenu("Core/Expander/ValueControl")]
    public class ValueControl : MonoBehaviour
    {
        /// <summary>
        /// {0} value1, {1} value2, {2} max1, {3} min1. Empty: value1, then "-min1", "/value2" and
        /// "/max1" for those that have been set (e.g. hp "80/120").
        /// </summary>
        [SerializeField]
        private string _format = "";

        /// <summary>
        /// The _use flags are set by the first assignment of value2, max1 or min1, and nothing here
        /// clears them, so a part once shown stays in the default layout.
        /// </summary>
        private int _value1;
        private int _value2;
        private int _max1;
        private int _min1;
        private bool _useValue2;
        private bool _useMax1;
        private bool _useMin1;

        private TextMeshProUGUI _text;
        private Image _image;

        public TextMeshProUGUI TextTarget
        {
            get
            {
                // Unity's == treats a destroyed component as null, so a lost text part is looked
                // up again.
                if (_text == null)
                {
                    TextMeshProUGUI own;
                    _text = TryGetComponent(out own) ? own : ExpanderParts.Part<TextMeshProUGUI>(this, "text");
                }
                return _text;
            }
        }

        public Image targetImage
        {
            get
            {
                if (_image == null)
                {
                    _image = ExpanderParts.Part<Image>(this, "image");
                }
                return _image;
            }
        }

        public string text
        {
            get { return TextTarget.text; }
            set { TextTarget.text = value; }
        }

        public int value1
        {
            set
            {
                // value1 needs no flag because the default layout always starts with it.
                _value1 = value;
                Draw();
            }
        }

        public int value2
        {
            set
            {
                _value2 = value;
                _useValue2 = true;
                Draw();
            }
        }

        public int max1
        {
            set
            {
                _max1 = value;
                _useMax1 = true;
                Draw();
            }
        }

        public int min1
        {
            set
            {
                _min1 = value;
                _useMin1 = true;
                Draw();
            }
        }

        public Color color
        {
            set { TextTarget.color = value; }
        }

        public void SetActive(bool b)
        {
            gameObject.SetActive(b);
        }

        private void Draw()
        {
            string format = _format;
            if (string.IsNullOrEmpty(format))
            {
                // With no format, value1 10, min1 5, value2 80 and max1 120 build
                // "{0}-{3}/{1}/{2}" and show "10-5/80/120".
                format = "{0}";
                if (_useMin1) format += "-{3}";
                if (_useValue2) format += "/{1}";
                if (_useMax1) format += "/{2}";
            }
            // All four numbers are always passed, so a custom format may use any of them or none.
            TextTarget.text = string.Format(format, _value1, _value2, _max1, _min1);
        }
    }
}
