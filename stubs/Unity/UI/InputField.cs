// Stand-in for UnityEngine.UI.InputField (Unity engine): holds its text, raises onValueChanged when it changes; onEndEdit is raised by whoever ends the edit.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string _text = "";

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        public Color caretColor { get; set; } = Color.white;

        public string text
        {
            get { return _text; }
            set
            {
                string next = value ?? "";
                if (next == _text)
                {
                    return;
                }
                _text = next;
                onValueChanged.Invoke(_text);
            }
        }
    }
}
