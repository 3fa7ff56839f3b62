/*
 * Relays pointer events on an equip list entry to MedalCanvasHandler. Hovering previews the titles
 * of the entry's item, and a left click sets that item as the medal of the selected slot. Entries
 * without ItemData are ignored.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace EmployScene
{
    public class TitlelistsReceiver : CoreMonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerClickHandler, IPointerExitHandler
    {
        [SerializeField]
        protected ExpanderData _ExpanderData;

        [SerializeField]
        private MedalCanvasHandler _medalCanvas;

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void OnPointerEnter(PointerEventData ev)
        {
            ItemData data = _ExpanderData.Get<ItemData>();
            if (data != null)
            {
                _medalCanvas.OnViewMedal(data);
            }
        }

        public void OnPointerClick(PointerEventData ev)
        {
            ItemData data = _ExpanderData.Get<ItemData>();
            // A click is ignored whenever the event carries a pointerDrag object, and also for any
            // button other than the left one.
            if (data != null && !ev.pointerDrag && ev.button == PointerEventData.InputButton.Left)
            {
                _medalCanvas.OnSetMedal(data);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
        }
    }
}
