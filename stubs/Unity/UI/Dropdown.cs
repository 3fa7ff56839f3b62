// Stand-in for UnityEngine.UI.Dropdown (Unity engine): holds its options and selected value, raises onValueChanged; a click opens an empty list object.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public OptionData(string text, Sprite image)
            {
                this.text = text;
                this.image = image;
            }

            public string text { get; set; }

            public Sprite image { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        private List<OptionData> _options = new List<OptionData>();
        private int _value;

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public List<OptionData> options
        {
            get { return _options; }
            set { _options = value ?? new List<OptionData>(); RefreshShownValue(); }
        }

        // Kept within the options; setting a different value raises onValueChanged.
        public int value
        {
            get { return _value; }
            set
            {
                int next = Clamp(value);
                if (next == _value)
                {
                    return;
                }
                _value = next;
                onValueChanged.Invoke(_value);
            }
        }

        // The shown value follows the options: a value past the end is pulled back without an event.
        public void RefreshShownValue()
        {
            _value = Clamp(_value);
        }

        // A left click on an active, interactable dropdown opens its list ("Dropdown List/Viewport/Content").
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && isActiveAndEnabled && interactable)
            {
                Show();
            }
        }

        // Makes the list's objects that are not there yet (Find would make scene placeholders instead).
        private void Show()
        {
            Transform parent = transform;
            foreach (string name in new[] { "Dropdown List", "Viewport", "Content" })
            {
                Transform next = null;
                foreach (Transform child in parent)
                {
                    if (child.gameObject.name == name)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    next = new GameObject(name).transform;
                    next.SetParent(parent, false);
                }
                parent = next;
            }
        }

        private int Clamp(int v)
        {
            return Mathf.Clamp(v, 0, Mathf.Max(0, _options.Count - 1));
        }
    }
}
