using UnityEngine.Events;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Serializable so the Inspector can bind handlers taking ButtonEventData.
    /// </summary>
    [System.Serializable]
    public class ExpanderButtonEvent : UnityEvent<ButtonEventData>
    {
    }

    /// <summary>
    /// Raised by the option selectors with the setting's key and its new value.
    /// </summary>
    [System.Serializable]
    public class ButtonSelectorEvent : UnityEvent<string, float>
    {
    }
}
