/*
 * Wraps the Button on the same object, recolours its label, icon and check-mark child parts, swaps
 * its sprite for a disabled one, and turns pointer input into ButtonEventData events. Each event
 * gets a fresh ButtonEventData built from this object, carrying buttonIndex and the ExpanderData
 * on the object or its nearest parent. Parts are looked up by child name on first use and created
 * blank when absent, so the setters also work on bare objects.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Wraps the Button on the same object: gives it an index, a label ("label"), an icon ("icon")
    /// and a check mark ("check"), draws its states, and raises ButtonEventData events for click,
    /// double click, pointer enter and exit.
    /// </summary>
    [AddComponentMenu("Core/Expander/ButtonExpander")]
    public class ButtonExpander : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        // 二度目のクリックがこの秒数以内ならダブルクリック
        private const float DoubleClickTime = 0.3f;

        /// <summary>
        /// ButtonEventData.Create copies this into buttonIndex, finding this component through
        /// GetComponentInChildren on the same object.
        /// </summary>
        [SerializeField]
        private int _buttonIndex;

        // 無効表示の画像
        [SerializeField]
        private Sprite _disableSprite;

        [SerializeField]
        private Color _normalColor = Color.white;

        // 強調表示の色
        [SerializeField]
        private Color _activeColor = new Color(1f, 0.92f, 0.016f, 1f);

        [SerializeField]
        private Color _disableColor = Color.gray;

        [SerializeField]
        private ExpanderButtonEvent _OnClick = new ExpanderButtonEvent();

        [SerializeField]
        private ExpanderButtonEvent _OnDoubleClick = new ExpanderButtonEvent();

        [SerializeField]
        private ExpanderButtonEvent _OnEnter = new ExpanderButtonEvent();

        [SerializeField]
        private ExpanderButtonEvent _OnExit = new ExpanderButtonEvent();

        private TextMeshProUGUI _label;
        private Image _icon;
        private GameObject _check;
        private Sprite _normalSprite;
        /// <summary>
        /// True while the disabled sprite is showing, so the normal sprite is saved only on the
        /// first swap; without it a second SetSwapSpriteDisble(true) would save the disabled sprite
        /// as the normal one.
        /// </summary>
        private bool _swapped;
        private bool _interactable = true;
        /// <summary>
        /// Starting at float.MinValue makes the gap before the first click about 3.4e38 seconds, so
        /// the first click can never count as a double click.
        /// </summary>
        private float _lastClick = float.MinValue;

        public int buttonIndex
        {
            get { return _buttonIndex; }
            set { _buttonIndex = value; }
        }

        /// <summary>
        /// The Button's interactable; a disabled button raises no click.
        /// </summary>
        public bool interactable
        {
            get
            {
                // A Button on the object takes precedence; the stored _interactable is read only
                // when there is no Button.
                Button b = GetComponent<Button>();
                return b != null ? b.interactable : _interactable;
            }
            set
            {
                _interactable = value;
                Button b = GetComponent<Button>();
                if (b != null)
                {
                    b.interactable = value;
                }
            }
        }

        public TextMeshProUGUI MLabelTarget
        {
            get
            {
                if (_label == null)
                {
                    // Finds the child named "label" once and caches it; if that child is missing,
                    // a new one with a TextMeshProUGUI is created under this object.
                    _label = ExpanderParts.Part<TextMeshProUGUI>(this, "label");
                }
                return _label;
            }
        }

        public Image IconTarget
        {
            get
            {
                if (_icon == null)
                {
                    _icon = ExpanderParts.Part<Image>(this, "icon");
                }
                return _icon;
            }
        }

        private GameObject CheckTarget
        {
            get
            {
                if (_check == null)
                {
                    // A missing "check" child is created empty, so SetActiveCheck toggles that
                    // blank object.
                    _check = ExpanderParts.Child(this, "check").gameObject;
                }
                return _check;
            }
        }

        public void SetActiveCheck(bool b)
        {
            CheckTarget.SetActive(b);
        }

        public void SetActiveCheckText(bool b)
        {
            SetActiveCheck(b);
            SetActiveText(b);
        }

        /// <summary>
        /// true shows the disabled sprite on the button image, false puts the normal one back.
        /// </summary>
        public void SetSwapSpriteDisble(bool b)
        {
            // Adds an Image to this object if it has none.
            Image image = ExpanderParts.Own<Image>(this);
            if (b)
            {
                if (!_swapped)
                {
                    _normalSprite = image.sprite;
                    _swapped = true;
                }
                image.sprite = _disableSprite;
            }
            else if (_swapped)
            {
                image.sprite = _normalSprite;
                _swapped = false;
            }
        }

        // 強調（ON）表示
        public void SetActiveText(bool b)
        {
            MLabelTarget.color = b ? _activeColor : _normalColor;
        }

        public void SetActiveIcon(bool b)
        {
            IconTarget.color = b ? _activeColor : _normalColor;
        }

        // 有効／無効の見た目だけを変える（押せる状態は変えない）
        public void SetInteractableText(bool b)
        {
            MLabelTarget.color = b ? _normalColor : _disableColor;
        }

        public void SetInteractableIconText(bool b)
        {
            SetInteractableText(b);
            IconTarget.color = b ? _normalColor : _disableColor;
        }

        /// <summary>
        /// Sets whether the button can be pressed; text and icon also give the label and the icon
        /// the matching look.
        /// </summary>
        public void SetInteractable(bool b, bool text = false, bool icon = false)
        {
            interactable = b;
            if (text)
            {
                SetInteractableText(b);
            }
            if (icon)
            {
                // Colours the icon the same way as SetInteractableIconText, but leaves the label
                // alone unless text is set.
                IconTarget.color = b ? _normalColor : _disableColor;
            }
        }

        /// <summary>
        /// Every left click on an interactable button raises the click event; a second one within
        /// DoubleClickTime also raises the double-click event.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !interactable)
            {
                return;
            }
            _OnClick.Invoke(EventData());
            // Unscaled time keeps double clicks working while the time scale is paused or slowed.
            // Example: clicks at 10.00 and 10.25 are 0.25 apart, which is within 0.3, so the
            // double-click event fires and _lastClick resets; a third click at 10.40 then starts a
            // new pair instead of firing again.
            if (Time.unscaledTime - _lastClick <= DoubleClickTime)
            {
                _lastClick = float.MinValue;
                _OnDoubleClick.Invoke(EventData());
            }
            else
            {
                _lastClick = Time.unscaledTime;
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Enter and exit are raised even when the button is not interactable.
            _OnEnter.Invoke(EventData());
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _OnExit.Invoke(EventData());
        }

        private ButtonEventData EventData()
        {
            // Each event gets its own ButtonEventData, so a click and the double click that
            // follows it receive separate objects.
            return ButtonEventData.Create(gameObject, ButtonEventData.DataOf(gameObject));
        }
    }
}
