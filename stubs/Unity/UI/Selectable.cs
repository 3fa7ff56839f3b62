// Stand-in for UnityEngine.UI.Selectable (Unity engine): the base of the controls; holds interactable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
