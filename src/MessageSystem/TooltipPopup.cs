using UnityEngine;

namespace MessageSystem
{
    /// <summary>The popup that shows a help text next to what the pointer is over.</summary>
    public class TooltipPopup : MonoBehaviour
    {
    }
}
