/*
 * Draws one row of the mission list from the data it is handed. Null hides the panel. Otherwise
 * the row shows the name, prefixed with the ident while debug switch 0 is on, along with the
 * category icon and the deadline text. The row's button is disabled when its list index equals
 * MissionControl.selectMission.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace MissionScene
{
	public class ListButtonHandler : CoreMonoBehaviour, ISimpleListExpander
	{
		[SerializeField,SetComponent("Panel")]
		private GameObject _panel;
		[SerializeField,SetComponent("Panel/name")]
		private TextMeshProUGUI _name;
		[SerializeField,SetComponent("Panel/cate")]
		private Image _cate;
		[SerializeField]
		private MissionListCatesImageObject _cates;
		[SerializeField,SetComponent("Panel/value")]
		private TextMeshProUGUI _value;
		[SerializeField,SetComponent("this")]
		private ButtonExpander _button;
		private void Awake()
		{
		}
		// Start is called before the first frame update
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

		public void OnDrawData( object dat, bool en, int ix) {
			var b = dat != null;

			_panel.SetActive(b);
			if( b ) {
				var t = (MissionDataSet)dat;
				if( GameDatas.debugSwitch[0] ) {
					_name.text = t.ident+":"+t.name;
				} else {
					_name.text = t.name;
				}
				// A category index past the sprite table leaves the previous sprite in place.
				if( t.category < _cates.sprites.Length )
					_cate.sprite = _cates.sprites[t.category];
				_value.text = GetLimitStr(t.limit, t.advanceLimit);

			}
			var expand = GetComponent<CoreSystem.Expander.SimpleListBaseExpanderReciever>();
			if( expand != null ) {
				// Runs even for an empty row, so the button state follows the current selection on
				// every redraw.
				_button.SetInteractable(MissionControl.selectMission != expand.listIndex);
			}
		}

		/// <summary>
		/// Example: 3 gives "3章終了", -1 returns ad, and 0 gives the fixed no-deadline text.
		/// </summary>
		public string GetLimitStr( int ix, string ad )
		{
			switch( ix )
			{
				default: return $"{ix}章終了";
				case -1: return ad;
				case 0: return $"期限無し";
			}
		}
	}
}
