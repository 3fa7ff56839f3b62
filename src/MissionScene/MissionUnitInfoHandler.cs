/*
 * Shows one heroine panel. SetData stores the record in the attached ExpanderData, and UpdateDraw
 * reads it back as HeroineData to fill the name, face, spawn count, love value and point gauge.
 * SetData must therefore come before UpdateDraw. ResetDraw zeroes the values on Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace MissionScene
{
	public class MissionUnitInfoHandler : CoreMonoBehaviour
	{
		[SerializeField,SetComponent("panel")]
		GameObject _panel;
		[SerializeField,SetComponent("panel/name")]
		ValueControl _name;
		[SerializeField,SetComponent("panel/Image")]
		Image _image;
		[SerializeField,SetComponent("panel/values{0}",2)]
		ValueControl[] _values;
		[SerializeField,SetComponent("panel/lp")]
		ValueControl _lp;

		[SerializeField,SetComponent("this")]
		ExpanderData _data;
		public ExpanderData data => _data;

		void Awake()
		{
			ResetDraw();
		}

		// Start is called before the first frame update
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

		public void PanelActive( bool b ) => _panel.SetActive(b);
		public void SetData( object o )
		{
			_data.Set(o);
		}
		public void UpdateDraw()
		{
			var dat = _data.Get<DataSet.HeroineData>();
			_name.text = dat.name;
			_image.sprite = AssetLoad.Resource<Sprite>( "td17_chip_face_rectangle_L:"+dat.listImage );
			_values[0].value1 = dat.spawns.count;
			_values[1].value1 = dat.love;
			// The gauge shows the current points against the maximum points.
			_lp.value1 = dat.spawns.pointNow;
			_lp.max1 = dat.spawns.pointMax;
		}
		/// <summary>
		/// The face sprite is left as it is; only the text and numbers are reset.
		/// </summary>
		public void ResetDraw()
		{
			_name.text = "";
			_values[0].value1 = 0;
			_values[1].value1 = 0;
			_lp.value1 = 0;
			_lp.max1 = 0;
		}
	}
}
