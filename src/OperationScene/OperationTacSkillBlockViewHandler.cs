/*
 * Shows the enlarged summary of a division's leader, assist skill and chosen tactic from a plain
 * data object that the control assembles in DrawUpdate. SetData replaces the held object, or
 * clears it when given null, and then ISetData draws the unit part only when a unit is present,
 * followed by the assist text and the tactic name and icon. The hover callbacks copy prepared
 * strings from that object into the parent's comment box. Every description must therefore be
 * filled in before SetData is called.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DG.Tweening;
using CoreSystem;
using CoreSystem.Loader;
using CoreSystem.Expander;
using develop;
using select;
using DataSet;

namespace OperationScene
{
	public class OperationTacSkillBlockViewHandler:CoreMonoBehaviour,IStatusHandler
{
        [SerializeField]private GameObject _panel;
		[SerializeField]private Image _image;
		[SerializeField]private TextMeshProUGUI _unique;

		[SerializeField,SetAsset("JobImageObjects")]
		private JobImageObject _jobs;

		[SerializeField]private Image _land;
		[SerializeField,SetAsset("LandImageObjects")]
		private LandImageObject _landImage;


		[SerializeField,SetAsset("RegImageObjects")]
		private RegImageObject _regImage;
		[SerializeField]private Image[] _regs;

		[SerializeField]private TextMeshProUGUI _tacticss;
		[SerializeField]private Image _tacticsi;

		[SerializeField]private TextMeshProUGUI _assists;

		[SerializeField]
		private OperationTacSkillControl _parent;
		[SerializeField]private ExpanderData _data;

		/// <summary>
		/// Created in Awake so that ClearData and SetData(null) always have an object to reset;
		/// SetData with data swaps in the caller's object as a reference.
		/// </summary>
		private OperationTacSkillBlockViewData _dat;

		private void Awake()
		{
			_dat=new OperationTacSkillBlockViewData();
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void UpdateData()
		{
			SetData(new object[] {_dat});
		}

		public void SetData(params object[] obj)
		{
			if (obj==null) {
				_dat.Clear();
			} else {
				// The cast throws if obj[0] is not this view-data type.
				_dat=(OperationTacSkillBlockViewData)obj[0];
			}

			ISetData();
		}

		public void ClearData()
		{
			_dat.Clear();
		}


		public void ISetData() {
			// A null unit means no leader was found, and the else branch hides the unit part.
			if (_dat.unit!=null) {
				UnitData home=_dat.unit;

				//IMAGE
				_image.sprite=AssetLoad.Load<Sprite>("unitresource@bfs{0}:uw{0}".Params(home.unitDatas.image1[0]));
				_image.enabled=true;


				_unique.text=home.unique;




				//LAND
				if (_land!=null) {
					_land.enabled=true;
					_land.sprite=_landImage.sprites[home.GetLandType()];
				}




				//REG
				if (_regs[0]!=null) {
					_regs[0].enabled=true;
					// The policy number selects the sprite and is stored as the info id, the same
					// as in the row handler.
					_regs[0].sprite=_regImage.policy[home.unitDatas.policy];

					InfoEventHandler inhandle=_regs[0].GetComponent<InfoEventHandler>();
					inhandle.SetID(home.unitDatas.policy.ToString());
				}
				if (_regs[1]!=null) {
					_regs[1].enabled=false;
				}

			} else {
				_image.enabled=false;
				_unique.text="";

				if (_land!=null) {
					_land.enabled=false;
				}

				if (_regs[0]!=null) {
					_regs[0].enabled=false;
				}

				if (_regs[1]!=null) {
					_regs[1].enabled=false;
				}
			}

			// The assist text is handled separately from the unit branch, so it can appear even
			// without a leader.
			if (_assists!=null) {

				_assists.text="";

				if (!string.IsNullOrEmpty(_dat.assist)) {
					_assists.text=_dat.assist;
				}
			}

			if (_tacticss!=null) {
				_tacticss.text="";
				// _tacticsi is used whenever _tacticss is assigned.
				_tacticsi.enabled=false;

				if (!string.IsNullOrEmpty(_dat.skill)) {
					_tacticss.text=_dat.skill;
					// skilli indexes the job sprite list; Clear resets it to 0.
					_tacticsi.sprite=_jobs.sprites[_dat.skilli];


					_tacticsi.enabled=true;

				}
			} else {
				// Without a tactic label, the unit part is hidden as well, overriding what the
				// unit branch drew above.
				_image.enabled=false;
				_unique.text="";

				if (_land!=null) {
					_land.enabled=false;
				}

				if (_regs[0]!=null) {
					_regs[0].enabled=false;
				}

				if (_regs[1]!=null) {
					_regs[1].enabled=false;
				}

				if (_assists!=null) {
					_assists.text="";
				}
			}
		}

		// 説明
		public void OnCommentAssiste(string e)
		{
			// Assist and tactic texts turn semicolons into line breaks; the leader text is already
			// formatted rich text and is shown unchanged.
			_parent.comment.text=_dat.assisttxt.Replace(";","\n");
		}

		public void OnCommentSkill(string e)
		{
			_parent.comment.text=_dat.skilltxt.Replace(";","\n");
		}

		public void OnCommentLeader(string e)
		{
			_parent.comment.text=_dat.unittxt;
		}

		public void OnReg0Comment(string e)
		{
			_parent.comment.text=_dat.policy;
		}

		public void OnReg1Comment(string e)
		{
			_parent.comment.text=_dat.alignment;
		}


		/// <summary>
		/// Plain carrier for one redraw. Clear resets every field to null, empty or zero, so
		/// ISetData hides each part.
		/// </summary>
		public class OperationTacSkillBlockViewData
		{
			public DataSet.UnitData unit;
			public string unittxt;
			public string assist;
			public string assisttxt;
			public string skill;
			public int skilli;
			public string skilltxt;
			public string policy;
			public string alignment;

			public OperationTacSkillBlockViewData()
			{
				Clear();
			}

			public void Clear()
			{
				unit=null;
				unittxt="";
				assist="";
				assisttxt="";
				skill="";
				skilli=0;
				skilltxt="";
				policy="";
				alignment="";
			}
		}
	}
}
