/*
 * Draws one unit row in the tactics-skill picker from the UnitData held in the sibling
 * ExpanderData: portrait, name, land icon, policy icon and one button per tactic slot. SetData
 * stores the id of the tactic chosen for the division and redraws. UpdateData redraws with the
 * stored id. The parent control fills the ExpanderData before calling SetData, because ISetData
 * reads it. Button callbacks either send a skill description to the parent's comment box or pass
 * the unit and slot index to the parent, which then redraws every row.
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
	public class OperationTacSkillBlockHandler:CoreMonoBehaviour,IStatusHandler
{
		[SerializeField,SetComponent("panel")]
		private GameObject _panel;

		[SerializeField,SetComponent("panel/unit/face")]
		private Image _image;
		[SerializeField,SetComponent("panel/unique")]
		private TextMeshProUGUI _unique;

		[SerializeField,SetAsset("JobImageObjects")]
		private JobImageObject _jobs;

		[SerializeField,SetComponent("panel/land")]
		private Image _land;
		[SerializeField,SetAsset("LandImageObjects")]
		private LandImageObject _landImage;

		[SerializeField,SetAsset("RegImageObjects")]
		private RegImageObject _regImage;
		[SerializeField,SetComponent("panel/reg{0}",2)]
		private Image[] _regs;

		[SerializeField,SetComponent("panel/skill{0}",5)]
		private ButtonExpander[] _tactics;

		[SerializeField]
		private OperationTacSkillControl _parent;
		[SerializeField,SetComponent("this")]
		private ExpanderData _data;

		/// <summary>
		/// Id of the division's chosen tactic; any button whose skill id equals it is drawn
		/// checked.
		/// </summary>
		private string _ids;

		private void Awake()
		{

		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void UpdateData()
		{
			SetData(new object[] {_ids});
		}

		/// <summary>
		/// A null argument clears the id; otherwise obj[0] must be a string, or the cast throws.
		/// </summary>
		public void SetData(params object[] obj)
		{
			if (obj==null) {
				_ids="";
			} else {
				_ids=(string)obj[0];
			}

			ISetData();
		}

		public void ClearData()
		{
			_ids="";
		}


		public void ISetData() {
			if (_data!=null) {


				// An empty slot hides every part and disables every skill button, so no click
				// callbacks can fire for it.
				if (_data.IsNull) {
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

					for (int i=0;i<_tactics.Length;++i) {
						if (_tactics[i]!=null) {

							_tactics[i].MLabelTarget.text="";

							_tactics[i].IconTarget.enabled=false;

							_tactics[i].SetActiveCheck(false);

							_tactics[i].interactable=false;
						}
					}

				} else {
					UnitData home=_data.Get<UnitData>();

					//IMAGE
					_image.sprite=AssetLoad.Load<Sprite>("unitresource@bfs{0}:uw{0}".Params(home.unitDatas.image1[0]));
					_image.enabled=true;

					// タイトル
					_unique.text=home.unique;


					//LAND
					if (_land!=null) {
						_land.enabled=true;
						_land.sprite=_landImage.sprites[home.GetLandType()];
					}


					//REG
					if (_regs[0]!=null) {
						// The policy number indexes the policy sprite list and also becomes the
						// info id that OnReg0Comment later parses back.
						_regs[0].enabled=true;
						_regs[0].sprite=_regImage.policy[home.unitDatas.policy];

						InfoEventHandler inhandle=_regs[0].GetComponent<InfoEventHandler>();
						inhandle.SetID(home.unitDatas.policy.ToString());
					}
					if (_regs[1]!=null) {
						_regs[1].enabled=false;
					}





					for (int i=0;i<_tactics.Length;++i) {
						if (_tactics[i]!=null) {
							// The button position indexes unitDatas.tactics, so that list needs at
							// least as many entries as there are skill buttons.
							string skilid=home.unitDatas.tactics[i].id;



							// The button is blanked and disabled first, so an unknown or too-high
							// skill leaves it empty.
							_tactics[i].MLabelTarget.text="";

							_tactics[i].IconTarget.enabled=false;

							_tactics[i].interactable=false;

							TacticsDataSet skill=UserDataSet.tacticsDataSet.Find((TacticsDataSet a)=> {
								return a.id==skilid;
							});

							// Shown only when the id is set, the skill exists in the master list
							// and the unit is at least the skill's level; for example, a level 10
							// unit leaves a level 12 skill blank.
							if (!string.IsNullOrEmpty(skilid)&&skill!=null&&home.LEVEL>=skill.level) {
								_tactics[i].MLabelTarget.text="Lv{0} {1}".Params(skill.USELEVEL,skill.name);

								_tactics[i].IconTarget.sprite=_jobs.sprites[skill.icon];
								_tactics[i].IconTarget.enabled=true;

								_tactics[i].interactable=true;
							}

							// The check is plain string equality and is applied whether or not the
							// button was enabled above.
							_tactics[i].SetActiveCheck((skilid==_ids));
						}
					}
				}
			}
		}




		// 説明
		public void OnComment(ButtonEventData e)
		{
			UnitData ud=_data.Get<UnitData>();

			// The button index selects the unit's tactic slot, whose id is looked up in the master
			// list.
			string id=ud.unitDatas.tactics[e.buttonIndex].id;

			TacticsDataSet tactics=UserDataSet.tacticsDataSet.Find((TacticsDataSet a)=> {
				return a.id==id;
			});

			if (tactics!=null) {
				// Semicolons in the stored description become line breaks.
				_parent.comment.text=tactics.comment.Replace(";","\n");
			}
		}


		// セット
		public void OnSetSkill(ButtonEventData e)
		{
			UnitData home=_data.Get<UnitData>();

			// The parent toggles the chosen tactic and redraws all rows, including this one.
			_parent.OnSetSkill(home,e.buttonIndex);
		}



		// コメント
		public void OnReg0Comment(string id)
		{
			// The id is the policy number set through InfoEventHandler.SetID; int.Parse throws on
			// non-numeric text.
			int operation=int.Parse(id);
			_parent.comment.text=ExtraConstants.policyComms(operation);
		}


		public void OnReg1Comment(string id)
		{
			int operation=int.Parse(id);
			_parent.comment.text=ExtraConstants.alignmentComms(operation);
		}
	}
}
