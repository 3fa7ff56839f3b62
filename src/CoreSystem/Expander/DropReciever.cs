using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    /// <summary>
    /// A drop target: while enabled, a drag from a DrugExpander ending here raises the drop event
    /// with expanderData [0] this object's data and [1] the dragged object's data.
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DropReciever")]
    public class DropReciever : MonoBehaviour, IDropHandler
    {
        [SerializeField]
        private ExpanderButtonEvent _OnDrop = new ExpanderButtonEvent();

        public void OnDrop(PointerEventData ev)
        {
            if (!enabled || ev.pointerDrag == null || ev.pointerDrag == gameObject)
            {
                return;
            }
            DrugExpander source;
            if (!ev.pointerDrag.TryGetComponent(out source) || !source.IsDrug)
            {
                return;
            }
            _OnDrop.Invoke(ButtonEventData.Create(gameObject, GetComponentInChildren<ExpanderData>(true), source.Data));
        }
    }
}
