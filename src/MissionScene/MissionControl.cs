/*
 * Drives the mission selection screen. On first open it mounts the mission image bundle, resets
 * the selection, fills the heroine panels and the mission list, and shows player values. Row
 * buttons call OnInfoView to preview, OnSelectSet to pick and OnDone to start. Each of these looks
 * a mission up by the row's list index in _missionLists, so that list must be the one last given
 * to the list view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace MissionScene
{
	public class MissionControl : ControlBase, IModalStartDelay
	{
		[SerializeField,SetComponent("EventCanvas/info/platetop/Button")]
		ButtonExpander _startbutton;
		[SerializeField,SetComponent("EventCanvas/infomission")]
		MissionInfoHandler _info;
		[SerializeField,SetComponent("EventCanvas/eventlist/plate_list/List")]
		SimpleListBaseExpander _lists;
		[SerializeField,SetComponent("BottomCanvas")]
		BottomMenuHandler _bottomMenu;
		[SerializeField,SetComponent("LoveCanvas/lovers/List/block{0}",14)]
		MissionUnitInfoHandler[] _units;
		[SerializeField,SetComponent("LoveCanvas/lovers/List")]
		GameObject _listImage;
		[SerializeField,SetComponent("LoveCanvas/lovers/storyPanel")]
		GameObject _storyPanel;
		[SerializeField,SetComponent("LoveCanvas/lovers/storyImage")]
		Image _storyImage;
		[SerializeField,SetComponent("LoveCanvas/lovers/storyText")]
		ValueControl _storyText;
		[SerializeField,SetComponent("LoveCanvas/lovers/bottom/Button{0}",2)]
		ButtonExpander[] _listButton;
		[SerializeField]
		ValueControl[] _addvalue;

		List<object> _missionLists = new List<object>();

		/// <summary>
		/// Static and also read by each list row. -1 means no mission is picked, and the start
		/// button stays disabled until OnSelectSet sets it.
		/// </summary>
		public static int selectMission = -1;
		/// <summary>
		/// Static, so it is kept across openings: 0 shows the story panel, 1 shows the heroine
		/// list.
		/// </summary>
		public static int _selectLover = 0;
		void Awake()
		{
		}
		// Start is called before the first frame update
		void Start()
		{
			LDMissionDataSet.ReadDataSet();

			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		// Update is called once per frame
		void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// Opening a screen that is already shown only unlocks input.
			if(IsShow)
			{
				OnUnlockInput();
			}
			else
			{
				// Mounted first because the story image and the info panel load sprites through
				// "missionimage@" paths.
				yield return AssetLoad.AssetBundleMount("missionimage");
				selectMission = -1;
				_startbutton.SetInteractable(false,true);

				LoverView();
				MissionListView();

				_bottomMenu.UpdateData();
				OnSwicthDraw();

				_addvalue[0].value1 = (UserDataSet.Save.gameData.chaos);
				_addvalue[1].value1 = (UserDataSet.Save.gameData.law);
				_addvalue[2].value1 = (UserDataSet.Save.gameData.moved);
				{
					// Splits progress into tens and units; for example, 37 shows value1 3 and min1
					// 7.
					var r1 = (int)Mathf.Floor(UserDataSet.Save.gameData.progress/10f);
					var r2 = UserDataSet.Save.gameData.progress%10;
					_addvalue[3].value1 = r1;
					_addvalue[3].min1 = r2;
				}

				// IsShow is set here, so a later OnOpen only unlocks input.
				IsShow = true;
				if(_FrontView!=null)
				{
					yield return _FrontView.OpenMotion();
				}
				OnUnlockInputFirst();

				InformationCutinControl.Instance.SetDialogId( 1 );
			}
		}
		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			if(_FrontView!=null) {
				yield return _FrontView.CloseMotion(0.2f);
			}
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
		}

		public void OnInfoView( ButtonEventData e )
		{
			var com = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>();
			_info.SetData( (MissionDataSet)_missionLists[ com.listIndex ] );
		}
		public void OnSelectView( ButtonEventData e )//見るだけ
		{
			// Restores the panel to the picked mission, or clears it when none is picked.
			if( selectMission != -1 )
				_info.SetData((MissionDataSet)_missionLists[selectMission]);
			else
				_info.SetData(null);
		}
		public void OnSelectSet( ButtonEventData e )
		{
			selectMission = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>().listIndex;
			_info.SetData((MissionDataSet)_missionLists[selectMission]);
			// The redraw lets each row compare its index with the new selection and disable the
			// picked row's button.
			_lists.UpdateViewDatas();
			_startbutton.SetInteractable(true, true);
		}
		public void OnDone( ButtonEventData e )
		{
			var data = (MissionDataSet)_missionLists[selectMission];
			// The mission's moved value is added to the player's, and the mission starts only when
			// the sum is not negative. For example, 2 plus -3 gives -1, so the dialog is shown
			// instead.
			if( UserDataSet.Save.gameData.moved + data.moved >= 0)
			{
				SetMission();
				CoreModalControl.Instance.RestorModalGoNode( UserDataSet.Save.gameData.mission );
			}
			else
			{
				DialogControl.QueueDialog("", "行動力が足りません。", null, DialogControl.Mode.Check);
			}
		}
		public void OnTest( ButtonEventData e ) {
			SetMission();
		}

		public void OnLoverSwicth( ButtonEventData e )
		{
			_selectLover = e.buttonIndex;
			OnSwicthDraw();
		}
		public void OnSwicthDraw( )
		{
			// Each tab button is disabled while its own view is shown.
			_listButton[0].interactable = _selectLover!=0;
			_listButton[1].interactable = _selectLover!=1;
			_storyPanel.gameObject.SetActive( _selectLover==0 );
			_listImage.gameObject.SetActive( _selectLover==1 );

			var key = UserDataSet.Save.gameData.storyLog;
			if(_selectLover==0)
			{
				// An empty story log hides the image and text; otherwise the log entry's image and
				// text are shown.
				if( !key.IsEmpty())
				{
					_storyImage.gameObject.SetActive(true);
					_storyText.gameObject.SetActive(true);
					var log = StoryboardDataSets.Instance.GetData(key);

					var path = "missionimage@"+System.String.Format("{0}", log.image);
					_storyImage.sprite = AssetLoad.Load<Sprite>(path);
					_storyText.text = log.txt;
				}
				else
				{
					_storyImage.gameObject.SetActive(false);
					_storyText.gameObject.SetActive(false);
				}
			}
			else
			{
				// Tab 1 refreshes the heroine panels each time it is drawn.
				LoverView();
			}
		}

		public void SetMission()
		{
			// Expects a picked mission, with selectMission indexing _missionLists.
			var data = (MissionDataSet)_missionLists[selectMission];
			FunctionSet.Instance.gameloop.SetMission(data);
			FunctionSet.Instance.gameloop.OnMissionStart();
		}

		void DebugUpdate()
		{
			MissionListView();
			LoverView();
			_lists.UpdateViewDatas();
		}

		/// <summary>
		/// Fills one panel per enabled heroine, up to the panel count, and hides the rest.
		/// UpdateDraw reads the data just given to SetData, so the order matters.
		/// </summary>
		void LoverView()
		{
			var datas = UserDataSet.Save.heroineData.GetHeroineEnableTest();
			for( int i=0;i<_units.Length;i++)
			{
				if(i<datas.Count)
				{
					_units[i].PanelActive(true);
					_units[i].SetData( datas[i] );
					_units[i].UpdateDraw();
				}
				else
				{
					_units[i].PanelActive(false);
				}
			}
		}
		void MissionListView()
		{
			var conds = new CoreSystem.Conditions.MissionConditions();

			_missionLists.Clear();
			for( int i=0;i<LDMissionDataSet.Instance.Count;i++)
			{
				var data = LDMissionDataSet.Instance[i];
				// Entries without an ident are skipped. Others are listed when their conditions
				// pass, or always while debug switch 0 is on.
				if( data.ident.IsEmpty() ) continue;

				if( conds.GetConditions(data) || GameDatas.debugSwitch[0] )
				{
					_missionLists.Add( data );
				}
			}
			_lists.SetDatas(_missionLists,true);
		}
	}
}
