/*
 * Modal editor for one division's tactic settings: one-time or permanent use, timing, enemy
 * target, which member unit fires which tactic, the assist unit, the leader and the division name.
 * DrawUpdateInit copies the current DivisionData into working state (_tdata, _assist, _leader).
 * DrawUpdate redraws the option buttons, the six unit rows and the enlarged summary from that
 * state, and ApplyButton writes it back. The target choice is written straight to the division
 * instead of the working state. SetData must run before OnOpen, since _data reads _datas[page].
 * The page buttons cycle through leader divisions and apply the current one before loading the
 * next.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DG.Tweening;
using CoreSystem;
using CoreSystem.Loader;
using CoreSystem.Expander;
using CoreSystem.Extra.SE;
using develop;
using select;
using DataSet;
using NCalc;

using MapScene;


namespace OperationScene
{
	public class OperationTacSkillControl:ControlBase,IModalStartDelay
{
        [SerializeField,SetComponent("panel")]
		private RectTransform _panel;

		// 説明
		[SerializeField,SetComponent("panel/Menu/Comment")]
		private TextMeshProUGUI _comment;


		[SerializeField,SetComponent("panel/Menu/Permanency{0}",2)]
		private ButtonExpander[] _Permanency;

		[SerializeField,SetComponent("panel/Menu/frame/Timing{0}",3)]
		private ButtonExpander[] _Timing;

		[SerializeField,SetComponent("panel/Menu/frame/Eskill{0}",3)]
		private ButtonExpander[] _Eskill;


		/// <summary>
		/// This array and _UnitData resolve from the same six objects, so index i is the same
		/// member slot in both.
		/// </summary>
		[SerializeField,SetComponent("panel/SkillSelecter/UnitList{0}",6)]
		private OperationTacSkillBlockHandler[] _UnitList;

		[SerializeField,SetComponent("panel/SkillSelecter/UnitList{0}",6)]
		private ExpanderData[] _UnitData;


		/// <summary>
		/// Assigned by hand in the inspector; each entry is null-checked before use.
		/// </summary>
		[SerializeField]
		private ButtonExpander[] _Assistss;
		[SerializeField,SetComponent("panel/Menu/UnitIcon/assist")]
		private Image _assistImage;


		[SerializeField]
		private ButtonExpander[] _Leaderss;
		[SerializeField,SetComponent("panel/Menu/LeaderIcon/mark")]
		private Image _LeaderImage;


		[SerializeField,SetComponent("panel/Menu/frame/InputField")]
		private InputField _inputField;

		[SerializeField]
		private OperationTacSkillBlockViewHandler _UnitListX;
		[SerializeField]
		private ExpanderData _UnitListXd;



		[SerializeField]
		private MapDivisionsHealHandler _DivisionsHeal;




		private List<DivisionData> _datas;
		private TacticalData _tdata;
		/// <summary>
		/// Working leader position within the division's divs, written back in ApplyButton.
		/// </summary>
		private int _leader;


		/// <summary>
		/// page indexes _datas; pagemax is its count.
		/// </summary>
		public int page;
		public int pagemax;

		public TextMeshProUGUI comment {
			get {
				return _comment;
			}
		}

		/// <summary>
		/// page must be a valid index. SetData(list, p) leaves it at -1 when no leader division has
		/// index p, and this getter then throws ArgumentOutOfRangeException.
		/// </summary>
		private DivisionData _data {
			get {
				return _datas[page];
			}
		}




		[SerializeField]
		private bool _lockname;

		private void Awake()
		{
			_panel.gameObject.SetActive(false);
			_panel.anchoredPosition=Vector2.zero;

			// Assumes three timing buttons and at least three timing labels.
			for (int i=0;i<3;++i) {
				_Timing[i].MLabelTarget.text=DataSetDef.STR_TACTICALDATA_TIMING[i];
			}


			_datas=new List<DivisionData>();
		}

		private void Start()
		{
		}

		private void Update()
		{
		}


		public void SetData(DivisionData d)
		{
			_datas.Clear();
			_datas.Add(d);

			page=0;
			pagemax=1;
		}

		/// <summary>
		/// Only leader divisions are kept, and the page starts at the one whose index equals p.
		/// </summary>
		public void SetData(List<DivisionData> d,int p)
		{
			_datas.Clear();
			for (int i=0;i<d.Count;++i) {
				if (d[i].IsLeader) {
					_datas.Add(d[i]);
				}
			}

			page=_datas.FindIndex((DivisionData a)=> {
				return a.index==p;
			});

			pagemax=_datas.Count;
		}


		public void SetPage(int p)
		{
			page=p;

			DrawUpdate();
		}


		public override IEnumerator OnOpen()
		{
			// A reopen only unlocks input and keeps the edits in progress; the working state is
			// built only on first display.
			if (IsShow) {
				//すでに表示している時
				OnUnlockInput();
			} else {
				//最初だけ

				DrawUpdateInit();
				DrawUpdate();

				IsShow=true;

				_panel.gameObject.SetActive(true);

				OnUnlockInputFirst();
			}

			yield break;
		}

		public override IEnumerator OnClose()
		{
			IsShow=false;

			OnlockInput();
			_panel.gameObject.SetActive(false);

			yield break;
		}

		public override void OnKeyUpdate()
		{
		}

		public void DrawUpdateInit() {
			// When the division has no tactics, _tdata keeps the TacticalData defaults. Only the
			// first assist position is edited.
			_tdata=new TacticalData();

			if (_data.tactics!=null) {
				_tdata.permanency=_data.tactics.permanency;
				_tdata.timing=_data.tactics.timing;
				_tdata.user=_data.tactics.user;
				_tdata.id=_data.tactics.id;
			}

			_assist=_data.assistUnitPosition[0];

			_leader=_data.leader;




			if (_inputField!=null) {
				_inputField.text=_data.unique;
				// A division with a position cannot be renamed: the caret is gray and the field is
				// disabled, and _lockname disables it in every case.
				_inputField.caretColor=!_data.IsPosition?Color.white:Color.gray;

				if (_lockname) {
					_inputField.interactable=false;
				} else {
					_inputField.interactable=!_data.IsPosition;
				}
			}


			_comment.text="";
		}


		public void DrawUpdate() {
			// A fresh summary object is built on every redraw and filled only by the leader and
			// tactic-user rows.
			OperationTacSkillBlockViewHandler.OperationTacSkillBlockViewData skill=
				new OperationTacSkillBlockViewHandler.OperationTacSkillBlockViewData();


			// The two permanency buttons act as a radio pair: index 1 means permanent.
			_Permanency[0].SetActiveCheck(!_tdata.permanency);
			_Permanency[1].SetActiveCheck(_tdata.permanency);

			for (int i=0;i<3;++i) {
				_Timing[i].SetActiveCheck(_tdata.timing==i);
			}

			for (int i=0;i<3;++i) {
				_Eskill[i].SetActiveCheck(_data.target==i);
			}




			for (int i=0;i<6;++i) {
				// divs[i] holds a unit index that is looked up in the player's saved units; no
				// match means an empty slot.
				UnitData d=UserDataSet.Save.unitData.player.Find((UnitData a)=> {
					return a.index==_data.divs[i];
				});

				if (d!=null) {

					//発動本人
					if (_tdata.user == i) {
						// Only the tactic user's row receives the chosen id, so the chosen button
						// is checked only there; the other rows get "none".
						_UnitData[i].Set(d);
						_UnitList[i].SetData(new object[] {_tdata.id});
					} else {
						_UnitData[i].Set(d);
						_UnitList[i].SetData(new object[] {"none"});
					}


					//補助
					if (_Assistss[i]!=null) {
						_Assistss[i].SetInteractable(true);

						// The button label comes from the unit's first assist skill.
						string txt=GetSkillString(d.assist[0]);
						_Assistss[i].MLabelTarget.text=txt;
						_Assistss[i].SetActiveCheck((_assist == i));


						if (_assist == i) {
							skill.assist=txt;
							skill.assisttxt=OnAssistCommentText(_assist);
						}
					}


					//リーダー
					if (_Leaderss[i]!=null) {
						_Leaderss[i].IconTarget.enabled=true;

						// The leader cannot be changed for a division with a position.
						_Leaderss[i].SetInteractable(!_data.IsPosition);

						_Leaderss[i].SetActiveCheck((_leader == i));

						_Leaderss[i].SetActiveIcon((_leader == i));


						if (_leader == i) {
							skill.unit=d;
							skill.unittxt=LeaderCommentText(_leader);
							skill.policy=ExtraConstants.policyComms(d.unitDatas.policy);
							skill.alignment="";
						}
					}


					if (_tdata .user == i) {
						// 発動スキル
						TacticsDataSet ts=UserDataSet.tacticsDataSet.Find((TacticsDataSet a) => {
							return a.id==_tdata.id;
						});

						// 使用戦法
						if (!string.IsNullOrEmpty(_tdata.id)&&ts!=null&&d.LEVEL>=ts.level) {
							skill.skill="Lv{0} {1}".Params(ts.USELEVEL,ts.name);
							skill.skilli=ts.icon;
							skill.skilltxt=ts.comment;
						}
					}
				} else {
					_UnitData[i].Clear();
					// SetData(null) clears the row's chosen id, and the cleared ExpanderData makes
					// the row draw blank.
					_UnitList[i].SetData(null);


					if (_Assistss[i]!=null) {
						_Assistss[i].MLabelTarget.text="";
						_Assistss[i].SetInteractable(false);

						_Assistss[i].SetActiveCheck(false);
					}

					if (_Leaderss[i]!=null) {
						_Leaderss[i].SetInteractable(false);
						_Leaderss[i].SetActiveCheck(false);
						_Leaderss[i].IconTarget.enabled=false;
					}

				}
			}


			// 大きい画像
			if (_UnitListX!=null) {
				// The summary view keeps a reference to this object for its hover texts.
				_UnitListX.SetData(new object[] {skill});
			}

			if (_DivisionsHeal!=null) {
				_DivisionsHeal.SetData(_data);
			}
		}





		public void OnApply(ButtonEventData e)
		{
			// Edits are written back before the modal is restored.
			ApplyButton();

			CoreModalControl.Instance.RestorModal(gameObject,false);

		}

		public void ApplyButton()
		{
			_data.tactics.permanency=_tdata.permanency;
			_data.tactics.timing=_tdata.timing;
			_data.tactics.user=_tdata.user;
			_data.tactics.id=_tdata.id;


			// -1 stores "no assist".
			_data.assistUnitPosition[0]=_assist;
			_data.leader=_leader;

			FunctionSet.Instance.division.SetLeaderIntegrity(_data);


			// Names that are blank after trimming are ignored, so the old name stays.
			if (_inputField!=null && !_lockname) {
				string txt=_inputField.text.Trim();
				if (!string.IsNullOrEmpty(txt)) {
					_data.unique=txt;
				}
			}
		}

		public void OnCancel(ButtonEventData e)
		{
			CoreModalControl.Instance.RestorModal(gameObject,false);
		}

		public void OnPermanencyEnter(ButtonEventData e)
		{
			int index = e.buttonIndex;
			switch (index) {
			case 0:
				_comment.text=TextResource.Get("scene_tactics","ss１回使用",true);
				break;
			case 1:
				_comment.text=TextResource.Get("scene_tactics","ss永続使用",true);
				break;
			}
		}

		public void OnTimingEnter(ButtonEventData e)
		{
			int index = e.buttonIndex;
			switch (index) {
			case 1:
				_comment.text=TextResource.Get("scene_tactics","ssラウンド始",true);
				break;
			case 2:
				_comment.text=TextResource.Get("scene_tactics","ssラウンド後",true);
				break;
			// Index 0, and any index other than 1 or 2, show the after-charge text.
			default:
				_comment.text=TextResource.Get("scene_tactics","ssチャージ後",true);
				break;
			}
		}

		public void OnEskillEnter(ButtonEventData e)
		{
			int index = e.buttonIndex;
			switch (index) {
			case 0:
				_comment.text=TextResource.Get("scene_tactics","ssトドメ狙い",true);
				break;
			case 1:
				_comment.text=TextResource.Get("scene_tactics","ssリーダー狙い",true);
				break;
			case 2:
				_comment.text=TextResource.Get("scene_tactics","ss高コスト狙い",true);
				break;
			}
		}

		public void OnPermanency(ButtonEventData e)
		{
			int index = e.buttonIndex;
			_tdata.permanency=index==1;
			DrawUpdate();
		}

		public void OnTiming(ButtonEventData e)
		{
			int index = e.buttonIndex;
			_tdata.timing=index;
			DrawUpdate();
		}

		public void OnEskill(ButtonEventData e)
		{
			int index = e.buttonIndex;
			// Written to the division directly, so OnCancel does not undo it.
			_data.target=index;
			DrawUpdate();
		}

		public void OnSetSkill(UnitData u,int n)
		{
			string skilid=u.unitDatas.tactics[n].id;

			// The comparison uses the id alone. Clicking the chosen skill clears it; any other
			// skill becomes the tactic, and its user is that unit's position in divs.
			if (_tdata.id==skilid) {
				_tdata.user=DataSetDef.NON_DIVISIONDATASET_POSITION;
				_tdata.id=DataSetDef.NULL;
			} else {
				_tdata.user=_data.GetDivsIndex(u.index);
				_tdata.id=skilid;
			}



			DrawUpdate();
		}


		public void OnAssiste(ButtonEventData e)
		{
			int n=e.buttonIndex;

			// Acts only on a filled slot with a first assist skill id. Clicking the selected slot
			// deselects it to -1, and that case shows no comment.
			if (!_UnitData[n].IsNull&&!_UnitData[n].Get<UnitData>().assist[0].id.IsEmpty()) {
				if (_assist!=n) {
					_assist=n;
					OnAssistComment(_assist);
				}else {
					_assist=-1;
				}

				DrawUpdate();
			}
		}


		public void OnAssistComment(ButtonEventData e)
		{
			int n=e.buttonIndex;
			OnAssistComment(n);
		}

		public void OnAssistComment(int n)
		{
			if (!_UnitData[n].IsNull) {

				comment.text=OnAssistCommentText(n);
			}
		}


		public string OnAssistCommentText(int n)
		{
			string ret="";

			if (!_UnitData[n].IsNull) {
				string id=_UnitData[n].Get<UnitData>().assist[0].id;
				UnitData ud=_UnitData[n].Get<UnitData>();

				PassiveDataSet passive=UserDataSet.passiveDataSet.Find((PassiveDataSet a)=> {
					return a.id==id;
				});

				if (passive!=null) {
					// Semicolons are removed here rather than turned into line breaks; an unknown
					// id is shown as the raw id plus a newline.
					ret=passive.comment.Replace(";","");
				}else {
					ret="{0}\n".Params(id);
				}
			}


			return ret;
		}





		public void OnLeaderSet(ButtonEventData e)
		{
			int n=e.buttonIndex;

			if (!_UnitData[n].IsNull) {
				_leader=n;


				DrawUpdate();
			}
		}

		public void OnLeaderComment(ButtonEventData e)
		{
			int n=e.buttonIndex;
			comment.text=LeaderCommentText(n);
		}

		public void LeaderComment(int n)
		{
			comment.text=LeaderCommentText(n);
		}

		/// <summary>
		/// Builds rich text: a header, then each of the two leader skills as a bold name with its
		/// description. An administration skill, if set, follows under its own header.
		/// </summary>
		public string LeaderCommentText(int n)
		{
			string ret="";

			if (!_UnitData[n].IsNull) {

				UnitData ud=_UnitData[n].Get<UnitData>();

				ret+="<color=#00FFABFF>";
				ret+="リーダースキル\n";
				ret+="</color>";

				for (int i=0;i<2;++i) {
					ret+="<color=#00FFABFF><b>";
					ret+="{0}\n".Params(GetSkillString(ud.unitDatas.leader[i]));
					ret+="</b></color>";

					ret+="<color=#CDC28E>";
					PassiveDataSet passive=UserDataSet.passiveDataSet.Find((PassiveDataSet a)=> {
						return a.id==ud.unitDatas.leader[i].id;
					});
					ret+="{0}\n\n".Params(passive.comment.Replace(";",""));
					ret+="</color>";
				}

				if (!string.IsNullOrEmpty(ud.unitDatas.administration[0].id)) {
					ret+="<color=#FFFFFFFF>";
					ret+="内政スキル\n";
					ret+="</color>";

					ret+="<color=#FFFFFFFF><b>";
					ret+="{0}\n".Params(GetSkillString(ud.unitDatas.administration[0]));
					ret+="</b></color>";

					ret+="<color=#CDC28E>";
					PassiveDataSet passive=UserDataSet.passiveDataSet.Find((PassiveDataSet a)=> {
						return a.id==ud.unitDatas.administration[0].id;
					});
					ret+="{0}\n".Params(passive.comment.Replace(";",""));
					ret+="</color>";
				}
			}


			return ret;
		}

		public void OnReg0Comment(string id)
		{
			int operation=int.Parse(id);
			comment.text=ExtraConstants.policyComms(operation);
		}

		public void OnReg1Comment(string id)
		{
			int operation=int.Parse(id);
			comment.text=ExtraConstants.alignmentComms(operation);
		}


		public string GetSkillString(SkillData sk)
		{
			// Returns the raw id when no passive matches. Otherwise it returns the name with the
			// power below 1000 (power 30 gives "name 30") and the name alone from 1000 upward.
			string ret=sk.id;


			PassiveDataSet passive=
				LDDataSetBase<LDPassiveDataSet,PassiveDataSet>.Instance.Find((PassiveDataSet a)=> {
					return a.id == sk.id;
				});


			if (passive!=null) {
				if (sk.power<1000) {
					ret="{0} {1}".Params(passive.name,sk.power);
				} else {
					ret="{0}".Params(passive.name);
				}
			}

			return ret;
		}

		/// <summary>
		/// -1 means no assist unit selected.
		/// </summary>
		int _assist=-1;

		public void OnPageAdd(ButtonEventData e)
		{
			// With one page nothing happens. Otherwise edits are applied before the next page
			// loads, and the page wraps forward: with pagemax 3, page 2 becomes 3 and then 0.
			if (pagemax>1) {
				ApplyButton();

				page++;
				page=page>(pagemax-1)?0:page;

				DrawUpdateInit();
				DrawUpdate();
			}
		}

		public void OnPageSub(ButtonEventData e)
		{
			if (pagemax>1) {
				ApplyButton();

				page--;
				// Wraps backward: page 0 becomes -1 and then pagemax-1.
				page=page<0?pagemax-1:page;

				DrawUpdateInit();
				DrawUpdate();
			}
		}
	}
}
