using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Makes its object a drag source carrying its ExpanderData (on the object or a child). The
    /// drag starts only while the component is enabled and enableDrag is set; begin and end raise
    /// ButtonEventData events, and a DropReciever the drag ends on receives the data.
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DrugExpander")]
    public class DrugExpander : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public bool enableDrag = true;

        [SerializeField]
        private ExpanderButtonEvent _OnBeginDrug = new ExpanderButtonEvent();

        [SerializeField]
        private ExpanderButtonEvent _OnEndDrug = new ExpanderButtonEvent();

        /// <summary>
        /// True from the start of a drag to its end.
        /// </summary>
        public bool IsDrug { get; private set; }

        internal ExpanderData Data
        {
            get { return GetComponentInChildren<ExpanderData>(true); }
        }

        protected virtual bool CanDrug()
        {
            return true;
        }

        public void OnBeginDrag(PointerEventData ev)
        {
            if (!enabled || !enableDrag || !CanDrug())
            {
                return;
            }
            IsDrug = true;
            ev.pointerDrag = gameObject;
            ev.dragging = true;
            _OnBeginDrug.Invoke(ButtonEventData.Create(gameObject, Data));
        }

        // Unity starts a drag only on an object that also takes the drag itself; nothing moves here
        public void OnDrag(PointerEventData ev)
        {
        }

        public void OnEndDrag(PointerEventData ev)
        {
            if (!IsDrug)
            {
                return;
            }
            IsDrug = false;
            ev.dragging = false;
            _OnEndDrug.Invoke(ButtonEventData.Create(gameObject, Data));
        }
    }

    /// <summary>
    /// A drag source that starts only while its TSelectable (next to its TExpander) is
    /// interactable.
    /// </summary>
    public class DrugExpanderBase<TExpander, TSelectable> : DrugExpander
        where TExpander : Component
        where TSelectable : Selectable
    {
        protected override bool CanDrug()
        {
            TSelectable selectable = GetComponent<TSelectable>();
            return selectable == null || selectable.interactable;
        }
    }
}
