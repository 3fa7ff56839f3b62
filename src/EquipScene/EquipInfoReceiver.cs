/*
 * Receives clicks on equipment list entries and forwards each clicked item's expander data to
 * EquipControl.OnSetEquipData, where the active mode decides what happens. Update runs the base
 * UpdateCheck every frame, and CheckEqualsStack tells it that two items are the same when their
 * ids match.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using CoreSystem.Expander;
using DataSet;

namespace EquipScene
{
    public class EquipInfoReceiver : InfoReceiverBase
    {
        [SerializeField]
        protected EquipControl _EquipControl;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
            UpdateCheck();
        }

        public override bool CheckEqualsStack(object stack,object data)
        {
            bool r = false;
            ItemData m = (ItemData)stack;
            ItemData d = (ItemData)data;

            // Returns false when either side is null; otherwise two items are equal only when
            // their ids match.
            if(m != null && d != null)
            {
                r = m.id == d.id ? true : false;
            }

            return r;
        }

        protected override void OnPointerClickData(PointerEventData ev)
        {
            if(_EquipControl != null)
            {
                _EquipControl.OnSetEquipData(_ExpanderData);
            }
        }
    }
}
