/*
 * UI selector components that hold a selected value, reflect it on their buttons or slider, show
 * help text on pointer hover, and report changes through a ButtonSelectorEvent carrying the game
 * object's name. SidesSelector holds one index among its buttons and disables the button for the
 * current choice. SliderSelector mirrors a float onto a slider. TextToggleSelector keeps one bool
 * per button. Help text comes from TextResource when a file is set, and from the serialized
 * message otherwise.
 */
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.ResourceManager;
using TMPro;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	[System.Serializable]
    public class ScrollSwipeEvent : UnityEvent <int>
    {

    }
    /// <summary区間>
    /// 拡張　関連ビジュアルセレクター
    /// </summary区間
    public class SidesSelector : MonoBehaviour,IPointerEnterHandler
    {
        /// <summary>
        /// Index of the chosen button; GetSelectBool reads 0 as false and any positive value as
        /// true.
        /// </summary>
        public int select;
        [SerializeField]
        private ButtonExpander[] _buttonSelect;
        public ButtonExpander[] ButtonSelect
        {
            get
            {
                return _buttonSelect;
            }
        }
        [SerializeField]
        private TextMeshProUGUI _HelpText;
        [SerializeField]
        private string _HelpMess;
        [SerializeField]
        private ButtonSelectorEvent _OnChanged;
        [SerializeField]
        private string _file;
        [SerializeField]
        private string _name;   

        private SoundResources _soundResources = null;
        public SoundResources soundResources
        {
            get
            {
                if (_soundResources == null)
                {
                    // Loaded on first access and reused afterwards.
                    _soundResources = Resources.Load<SoundResources>("SoundResources");
                }

                return _soundResources;
            }
        }

        private void Awake()
        {
            // Numbers the buttons so that their events carry the index back into OnSelecter.
            for (int i = 0; i < _buttonSelect.Length; i++)
            {
                _buttonSelect[i].buttonIndex = i;
            }
        }
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnSelecter(ButtonEventData ev)
        {
            // Selecting the current index again does nothing. Otherwise it plays the tick sound,
            // updates the buttons and notifies listeners, in that order.
            if (select != ev.buttonIndex)
            {
                Debug.Log("OnSelect= " + ev.buttonIndex);
                SoundManager5.Instance.PlaySystem(soundResources.Tick);
                SetSelect(ev.buttonIndex);
                SetChanged();
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            Debug.Log("OnHelpSelect");
            if (!string.IsNullOrEmpty(_file))
            {
                _HelpText.text = TextResource.Get(_file, _name, true);
            }
            else
            {
                _HelpText.text = _HelpMess;
            }
        }

        public void SetChanged()
        {
            _OnChanged.Invoke(this.gameObject.name, select);
        }

        public bool GetSelectBool()
        {
            return select > 0;
        }

        public int GetSelect()
        {
            return select;
        }

        public void SetSelect(bool n)
        {
            if (n)
            {
                SetSelect(1);
            }
            else
            {
                SetSelect(0);
            }
        }

        /// <summary>
        /// Does not notify listeners; callers that need notification call SetChanged. The chosen
        /// button becomes non-interactable and all others interactable, so n=1 with three buttons
        /// leaves 0 and 2 clickable.
        /// </summary>
        public void SetSelect(int n)
        {
            select = n;
            for(int i = 0; i < _buttonSelect.Length; i++)
            {
                // タッチ抑制
                _buttonSelect[i].interactable = (i != select)?true:false;
            }
        }
    }

    /// <summary区間>
    /// 拡張　関連ビジュアルセレクター
    /// </summary区間
    public class SliderSelector : MonoBehaviour, IPointerEnterHandler
	{
		public float select;
		[SerializeField]
		private SliderExpander _sliderButton;
		public SliderExpander Slider
		{
			get
			{
				return _sliderButton;
			}
		}
		[SerializeField]
		private TextMeshProUGUI _HelpText;
		[SerializeField]
		private string _HelpMess;
		public string HelpMess
		{
			get { return _HelpMess; }
			set { _HelpMess = value; }
		}
		[SerializeField]
		private ButtonSelectorEvent _OnChanged;
		[SerializeField]
		private string _file;
		[SerializeField]
		private string _name;

		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			if (!string.IsNullOrEmpty(_file))
			{
				_HelpText.text = TextResource.Get(_file, _name, true);
			}
			else
			{
				_HelpText.text = _HelpMess;
			}
		}

		/// <summary>
		/// Slider callback: stores the value, writes it back to the slider, then notifies
		/// listeners.
		/// </summary>
		public void OnChanged(float f)
		{
			SetSelect(f);
			SetChanged();
		}

		public void SetChanged()
		{
			_OnChanged.Invoke(this.gameObject.name, select);
		}

		public float GetSelect()
		{
			return select;
		}

		/// <summary>
		/// SetSelect alone does not notify listeners.
		/// </summary>
		public void SetSelect(float f)
		{
			select = f;
			_sliderButton.ButtonTarget.value = select;
		}
	}

	/// <summary区間>
	/// テキスト付きトグル表示のせんたくぼたんコンポーネント
	/// </summary区間
	public class TextToggleSelector : MonoBehaviour, IPointerEnterHandler
	{
		/// <summary>
		/// n選択肢の状態の配列bool
		/// </summary>
		public bool[] select;
		[SerializeField]
		private ButtonExpander[] _button;
		[SerializeField]
		private TextMeshProUGUI _HelpText;
		[SerializeField]
		private string _HelpMess;
		[SerializeField]
		private ButtonSelectorEvent _OnChanged;
		[SerializeField]
		private string _file;
		[SerializeField]
		private string _name;

		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void OnHelpSelect(ButtonEventData ev)
		{
			if (!string.IsNullOrEmpty(_file))
			{
				_HelpText.text = TextResource.Get(_file, _name, true);
			}
			else
			{
				_HelpText.text = _HelpMess;
			}
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			Debug.Log("OnHelpSelect");
			if (!string.IsNullOrEmpty(_file))
			{
				_HelpText.text = TextResource.Get(_file, _name, true);
			}
			else
			{
				_HelpText.text = _HelpMess;
			}
		}

		public void OnChanged(int n, bool b)
		{
			SetSelect(n, b);
			SetChanged(n);
		}

		public void OnChanged(ButtonEventData e)
		{
			// Flips the flag at the clicked button's index.
			OnChanged(e.buttonIndex, !select[e.buttonIndex]);
		}

		/// <summary>
		/// Fixed-index wrappers for single-argument events, covering indices 0 to 9; the index must
		/// exist in both select and _button.
		/// </summary>
		public void OnChanged_0(bool b)
		{
			OnChanged(0, b);
		}
		public void OnChanged_1(bool b)
		{
			OnChanged(1, b);
		}
		public void OnChanged_2(bool b)
		{
			OnChanged(2, b);
		}
		public void OnChanged_3(bool b)
		{
			OnChanged(3, b);
		}
		public void OnChanged_4(bool b)
		{
			OnChanged(4, b);
		}
		public void OnChanged_5(bool b)
		{
			OnChanged(5, b);
		}
		public void OnChanged_6(bool b)
		{
			OnChanged(6, b);
		}
		public void OnChanged_7(bool b)
		{
			OnChanged(7, b);
		}
		public void OnChanged_8(bool b)
		{
			OnChanged(8, b);
		}
		public void OnChanged_9(bool b)
		{
			OnChanged(9, b);
		}

		public bool GetSelect(int n)
		{
			return select[n];
		}

		public void SetChanged(int n)
		{
			// Reports the change as name_n with 1 for on and 0 for off, for example "Opt_2" with
			// 1.
			string sname = this.gameObject.name + "_" + n;
			float f = select[n] ? 1 : 0;
			_OnChanged.Invoke(sname, f);
		}

		public void SetSelect(int n, bool b)
		{
			select[n] = b;
			// Shows the check text when the option is on and passes the negated state to the
			// swap-sprite setter.
			_button[n].SetActiveCheckText(select[n]);
			_button[n].SetSwapSpriteDisble(!select[n]);
		}
	}
}
