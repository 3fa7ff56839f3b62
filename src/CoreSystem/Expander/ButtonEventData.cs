using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// What a button, drag or drop hands to its handlers: the button's index, the object that
    /// raised it, and the ExpanderData involved ([0] the object's own data, [1] the dragged
    /// object's data on a drop).
    /// </summary>
    public class ButtonEventData
    {
        public int buttonIndex;

        public GameObject selectTarget;

        private ExpanderData[] _expanderData;

        /// <summary>
        /// When not given, the data of selectTarget (see DataOf).
        /// </summary>
        public ExpanderData[] expanderData
        {
            get
            {
                if (_expanderData == null)
                {
                    _expanderData = selectTarget != null ? DataOf(selectTarget) : new ExpanderData[0];
                }
                return _expanderData;
            }
            set { _expanderData = value; }
        }

        /// <summary>
        /// The ExpanderData on the object, else the nearest one above it (the entry a button
        /// belongs to).
        /// </summary>
        internal static ExpanderData[] DataOf(GameObject target)
        {
            ExpanderData[] own = target.GetComponents<ExpanderData>();
            if (own.Length == 0)
            {
                ExpanderData parent = target.GetComponentInParent<ExpanderData>();
                if (parent != null)
                {
                    own = new[] { parent };
                }
            }
            return own;
        }

        internal static ButtonEventData Create(GameObject target, params ExpanderData[] datas)
        {
            var button = target.GetComponentInChildren<ButtonExpander>(true);
            return new ButtonEventData
            {
                buttonIndex = button != null ? button.buttonIndex : 0,
                selectTarget = target,
                expanderData = datas,
            };
        }
    }
}
