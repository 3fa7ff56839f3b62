using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
    /// <summary>
    /// A list entry feeding an info panel with the ExpanderData on its object: pointer over shows
    /// it, pointer out takes it away, a click stacks it. The child "select" marks the entry while
    /// it is the stacked one (UpdateCheck, called each frame).
    /// </summary>
    public class InfoReceiverBase : CoreMonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        [SerializeField]
        protected InfoHandlerBase _InfoHandler;

        private ExpanderData _data;
        private GameObject _select;

        protected ExpanderData _ExpanderData
        {
            get
            {
                if (_data == null)
                {
                    _data = ExpanderParts.Own<ExpanderData>(this);
                }
                return _data;
            }
        }

        protected void UpdateCheck()
        {
            bool on = _InfoHandler != null && _InfoHandler.IsStack
                && CheckEqualsStack(_InfoHandler.GetStackData<object>(), _ExpanderData.Data);
            if (_select == null)
            {
                _select = ExpanderParts.Child(this, "select").gameObject;
            }
            if (_select.activeSelf != on)
            {
                _select.SetActive(on);
            }
        }

        public virtual bool CheckEqualsStack(object stack, object data)
        {
            return stack != null && Equals(stack, data);
        }

        public void OnPointerEnter(PointerEventData ev)
        {
            if (_InfoHandler != null && !_ExpanderData.IsNull)
            {
                _InfoHandler.SetData(_ExpanderData.Data);
            }
        }

        public void OnPointerExit(PointerEventData ev)
        {
            if (_InfoHandler != null)
            {
                _InfoHandler.ClearData();
            }
        }

        /// <summary>
        /// A left click that ends no drag, on an entry holding data, stacks it and then runs
        /// OnPointerClickData.
        /// </summary>
        public void OnPointerClick(PointerEventData ev)
        {
            if (ev.dragging || ev.button != PointerEventData.InputButton.Left || _ExpanderData.IsNull)
            {
                return;
            }
            if (_InfoHandler != null)
            {
                _InfoHandler.SetDataStack(_ExpanderData.Data);
            }
            OnPointerClickData(ev);
        }

        protected virtual void OnPointerClickData(PointerEventData ev)
        {
        }
    }
}
