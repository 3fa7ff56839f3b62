using CoreSystem;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// Releases the battle's click wait. From "modal" to "restore" an action plays on the wait canvas; its
    /// plates, its units and the closing "restore" wait until BattleView.isClickSkip is set. With click
    /// advance on, a click (or this button) sets it; otherwise, and in auto battle, it is set once nothing
    /// has moved for the option's click wait (zWait).
    /// </summary>
    public class WaitButtonControl : ControlBase
    {
        [SerializeField]
        private BattleView view;

        private TextMeshProUGUI _label;
        private float _idle;

        private void Awake()
        {
            _label = PanelParts.Part(this, _label, "Label");
            _label.text = "";
        }

        private void Update()
        {
            if (view == null)
            {
                return;
            }
            bool waiting = view.isWaitModal && !view.isClickSkip;
            bool byClick = view.isClick && !view.isAuto;
            _label.text = waiting && byClick ? "クリックで次へ" : "";
            if (!waiting)
            {
                _idle = 0f;
                return;
            }
            if (byClick)
            {
                // the click routed to the wait canvas comes through OnClick
                if (Input.GetMouseButtonUp(0) && !DialogControl.isDialog && CoreModalControl.Instance.avtiveGameObject != gameObject)
                {
                    OnWaitButton();
                }
                return;
            }
            bool still = view.isAction == 0 && !view.IsCutin && !view.isStage && !view.isStandbyMove;
            _idle = still ? _idle + Time.deltaTime : 0f;
            if (_idle >= view.zWait)
            {
                OnWaitButton();
            }
        }

        /// <summary>The wait button: ends the click wait of the action being shown.</summary>
        public void OnWaitButton()
        {
            if (view != null && view.isWaitModal)
            {
                view.isClickSkip = true;
                _idle = 0f;
            }
        }

        public override void OnClick()
        {
            OnWaitButton();
        }
    }
}
