using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Wraps the Slider on the same object.
    /// </summary>
    [AddComponentMenu("Core/Expander/SliderExpander")]
    public class SliderExpander : MonoBehaviour
    {
        public Slider ButtonTarget
        {
            get { return ExpanderParts.Own<Slider>(this); }
        }
    }
}
