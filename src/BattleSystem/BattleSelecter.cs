/*
 * Lets the user set up a test battle before the battle scene loads: difficulty, rage level,
 * weekday, day or night, encounter mode, level bonuses and up to three divisions per side, with
 * the settings written into UserDataSet.Save. Start begins loading BattleScene with activation
 * held back and runs Init, which waits for saved game data and the field list, fills the sliders
 * and opens this object as a modal. UI callbacks edit playerNumber and enemyNumber through
 * AddDivision and the delete methods, and ResetTextData redraws the rows. BattleStart builds
 * division data from the dataset chosen by D1, and Update then lets the preloaded scene activate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using FieldCalender;
using CDebugEnum;
using DG.Tweening;
using TMPro;

namespace BattleSystem {

	public class BattleSelecter : ControlBase, IModalStartDelay {
		/// <summary>
		/// Holds the BattleScene load; activation stays off until BattleStart clears m_sceneChanged
		/// and Update sees progress reach 0.9.
		/// </summary>
		AsyncOperation m_AsyncOpe;
		bool debugWindow;
		/// <summary>
		/// selected latches true once the scene is allowed to activate, and from then on Update
		/// stops touching the load.
		/// </summary>
		bool loadend, selected;

		public Text txt;
		public Button StartButton;
		public Image backs;

		[HideInInspector]
		public bool mode = true;
		public Slider difficulty;
		public Text diffText;
		public Slider berserk;
		public Text bersText;
		public Slider week;
		public Text weekText;
		public Slider time;
		public Text timeText;
		public Toggle encount;
		public InputField addEnemyLevel;
		public InputField addPlayerLevel;
		public Dropdown player;
		public List<Text> playerData;
		public List<Dropdown> playerAssistSelect;

		public Dropdown enemy;
		public List<Text> enemyData;
		public List<Dropdown> enemyAssistSelect;

		public Dropdown field;
		public Text fieldData;

		[HideInInspector]
		public int D1 { get { return UserDataSet.Save.gameData.difficulty; } set { UserDataSet.Save.gameData.difficulty = value; } }
		[HideInInspector]
		public int D2 { get { return UserDataSet.Save.gameData.difficulty2; } set { UserDataSet.Save.gameData.difficulty2 = value; } }
		DataSet.UnitDataControl unitdata { get { return UserDataSet.Save.unitData; } }
		DataSet.DivisionDataControl divisions { get { return UserDataSet.Save.divisions; } }
		DataSet.GameData gamedata { get { return UserDataSet.Save.gameData; } set { UserDataSet.Save.gameData = value; } }

		[SerializeField] List<DivisionSelecter> divisionSelector;
		[SerializeField] FieldSelecter fieldSelector;

		[HideInInspector]
		public int fieldNumber, weekNumber, times;
		/// <summary>
		/// Hold dataset index values chosen for each side, at most three each; Update enables the
		/// start button only when both lists are non-empty.
		/// </summary>
		[HideInInspector]
		public List<int> playerNumber, enemyNumber;

		/// <summary>
		/// Filled by ResetTextData and BattleStart; CreateDivisionDataTest and SetUnit read it, so
		/// BattleStart refreshes it before calling them.
		/// </summary>
		DataSet.LDDivisionDataSet LDDivision;
		public int enemyAddLevel;
		public int playerAddLevel;
		public bool diviDelete;
		/// <summary>
		/// When false, the next OnChangTime call skips its update and sets the flag back to true.
		/// </summary>
		public bool fieldTimeFlag;

		bool logEnabled;
		public bool initializeEnd;

		/// <summary>
		/// Starts true so Update cannot activate the scene until BattleStart sets it false.
		/// </summary>
		bool m_sceneChanged = true;

		//=========================================================================================
		//  外部呼び出し系
		//=========================================================================================
		void Start()
		{
			m_AsyncOpe = SceneManager.LoadSceneAsync("BattleScene");
			// With activation off, Unity holds the load at progress 0.9, which the check in Update
			// relies on.
			m_AsyncOpe.allowSceneActivation = false;
			playerNumber = new List<int>();
			enemyNumber = new List<int>();

			mode = !encount.isOn;
            fieldNumber = 0;
			fieldTimeFlag = true;

			// A stored 0 becomes 2; any other stored value is kept, e.g. 4 stays 4.
			UserDataSet.Save.gameData.difficulty = (UserDataSet.Save.gameData.difficulty == 0) ? 2 : UserDataSet.Save.gameData.difficulty;
			StartCoroutine( Init() );
			selected = false;
		}



		//=========================================================================================
		//  初期化
		//=========================================================================================
		IEnumerator Init()
		{
			// The predicate tests for a null gameData, and every following line reads from it.
			yield return new WaitForSecondsSkipFunc( -1, () => UserDataSet.Save.gameData.IsNull() );

			//-----------------------------------------------------
			D1 = UserDataSet.Save.gameData.difficulty;
			D2 = UserDataSet.Save.gameData.difficulty2;
			weekNumber = UserDataSet.Save.gameData.weekTime.week;
			times = UserDataSet.Save.gameData.weekTime.time;

			// Sliders are filled after D1, D2, weekNumber and times are set, so the label helpers
			// below read the same values.
			difficulty.value = D1;
			berserk.value = D2;
			week.value = weekNumber;
			time.value = times;

			enemyAddLevel = 0;
			playerAddLevel = 0;

			ChangeDifficultyText();
			bersText.text = "Lv." + D2.ToString("0");
			ChangeWeekText();
			ChangeTimeText();

			//-----------------------------------------------------
			//  マップの取得待
			yield return new WaitForSecondsSkipFunc( -1, () => fieldSelector.LoadEnd == false );

			//	ウィンドウにする
			CDebug.Logx( CDEnum.BTL, "＋＋モーダル化[" + this.gameObject.name + "]＋＋＋" );
			CoreModalControl.Instance.ActiveModal( this.gameObject );

			// The backdrop uses the first image of field 0, which needs the field list from the
			// wait above; a missing texture gives a null sprite.
			backs.sprite = CreateSprite( fieldSelector.FieldData[fieldNumber].image[0] );

			initializeEnd = true;
		}



		//=========================================================================================
		//  画像のスプライト化
		//=========================================================================================
		public Sprite CreateSprite( string fn )
		{
			// Wraps the whole texture with the pivot at the bottom-left: a 1024x512 texture gives
			// Rect(0,0,1024,512). Returns null when the asset is not found.
			var texture2d = AssetLoad.Load<Texture2D>( "backimage/" + fn );

			if ( texture2d.IsNull() ) {
				return null;
			}

			return Sprite.Create( texture2d, new Rect( 0, 0, texture2d.width, texture2d.height ), Vector2.zero );
		}



		//=========================================================================================
		//  フィールドデータ表示
		//=========================================================================================
		void FieldDatas()
		{
			// Pushes the current D1, D2 and weekNumber back onto the sliders; the time slider is
			// not touched.
			ChangeDifficultyText();
			diffText.text = "Lv." + D2.ToString("0");
			difficulty.value = D1;
			berserk.value = D2;
			week.value = weekNumber;
		}



		///<summary>
		///<para>难易度变更  OnValueChanged</para>
		///</summary>
		public void OnChangeDifficulty()
		{
			// Division indexes come from a dataset chosen by D1 (difficulty 3 reads
			// dataset/LDDivisionDataSet_3), so both selections and dropdowns are reset and both
			// selectors restarted, because old indexes would point into the other set.
			D1 = (int)difficulty.value;
			ChangeDifficultyText();
			playerNumber.Clear();
			enemyNumber.Clear();
			player.value = 0;
			enemy.value = 0;
			divisionSelector[0].Start();
			divisionSelector[1].Start();
            CDebug.Logx(CDEnum.BTL, "D1=" + D1.ToString());
        }

		void ChangeDifficultyText()
		{
			// Values outside 0..5 leave the previous label in place.
			switch ( D1 ) {
				case 0:diffText.text = "超簡単";break;
				case 1:diffText.text = "簡単" ;break;
				case 2:diffText.text = "普通" ;break;
				case 3:diffText.text = "困難" ;break;
				case 4:diffText.text = "超困難";break;
				case 5:diffText.text = "地獄" ;break;
			}
		}


		///<summary>
		///<para>狂怒度   OnValueChanged</para>
		///</summary>
		public void OnChangeBerserk()
		{
			D2 = (int)berserk.value;
			bersText.text = "Lv." + D2.ToString("0");
		}


		///<summary>
		///<para>曜日変更   OnValueChanged</para>
		///</summary>
		public void OnChangeWeek()
		{
			weekNumber = (int)week.value;
			ChangeWeekText();
		}

		void ChangeWeekText()
		{
			// Values outside 0..5 keep the old label but weekNumber is still written to the save
			// below.
			switch ( weekNumber ) {
				case 0: weekText.text = "火"; break;
				case 1: weekText.text = "水"; break;
				case 2: weekText.text = "風"; break;
				case 3: weekText.text = "土"; break;
				case 4: weekText.text = "光"; break;
				case 5: weekText.text = "闇"; break;
			}

			// Because the write happens here, both Init and the slider callback update the saved
			// week.
			gamedata.weekTime.week = weekNumber;
            CDebug.Logx(CDEnum.BTL, "曜日変更スライダー(" + gamedata.weekTime.week.ToString("0") + ")：" + weekText.text);
		}



		///<summary>
		///<para>時間変更   OnValueChanged</para>
		///</summary>
		public void OnChangTime()
		{
            CDebug.Logx(CDEnum.BTL, "時間変更スライダー" + (fieldTimeFlag ? "実行" : "スルー"));

			// A caller can set fieldTimeFlag false before changing time.value to skip one update
			// of times and the field selector; the flag is restored either way.
			if ( fieldTimeFlag ) {
				times = (int)time.value;
				ChangeTimeText();
				fieldSelector.SetTime( times );
			}

			fieldTimeFlag = true;
		}

		void ChangeTimeText()
		{
			// 0 gives the first label and any other value the second; the value is then written to
			// the saved time.
			if ( times == 0 ) {
				timeText.text = "昼";
			} else {
				timeText.text = "夜";
			}

			gamedata.weekTime.time = times;
		}



		///<summary>
		///<para>遭遇か直接か   OnValueChanged</para>
		///<para>Toggle 中使用</para>
		///</summary>
		public void OnChangeEncount()
		{
			mode = !encount.isOn;
		}


		///<summary>
		///<para>選択戦力[削除]</para>
		///</summary>
		public void DataDeletePlayer( int num )
		{
			// Indexes past the last selection are ignored; e.g. with two divisions, num 2 returns
			// at once.
			if ( playerNumber.Count - 1 < num ) {
				return;
			}
			playerNumber.RemoveAt( num );
			player.GetComponent<DivisionSelecter>().assistNumber.RemoveAt( num );
			// assistNumber loses slot num and gains -1 at the end, keeping its length and its slot
			// order parallel to playerNumber.
			player.GetComponent<DivisionSelecter>().assistNumber.Add( -1 );
			ResetTextData( 0 );
			player.value = 0;
		}


		///<summary>
		///<para>選択戦力[削除]</para>
		///</summary>
		public void DataDeleteEnemy( int num )
		{
			if ( enemyNumber.Count - 1 < num ) {
				return;
			}
			enemyNumber.RemoveAt( num );
			// Same removal for the enemy side, keeping assistNumber aligned with enemyNumber.
			enemy.GetComponent<DivisionSelecter>().assistNumber.RemoveAt( num );
			enemy.GetComponent<DivisionSelecter>().assistNumber.Add( -1 );
			ResetTextData( 1 );
			enemy.value = 0;
		}



		///<summary>
		///<para>選択戦力テキスト更新</para>
		///</summary>
		public void ResetTextData( int side )
		{
			// Reloaded on each call so lookups match the current difficulty.
			LDDivision = AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>( "dataset/" + "LDDivisionDataSet_" + D1.ToString( "0" ) );
			List<int> div;
			List<int> assistList = new List<int>();
			List<bool> use = new List<bool>();
			List<Text>  text;
			DivisionSelecter ds;

			if ( side == 0 ) {
				div = playerNumber;
				text = playerData;
				assistList = player.GetComponent<DivisionSelecter>().assistNumber;
				ds = player.GetComponent<DivisionSelecter>();
				// The placeholder shows the bonus in use and the field is emptied for new input.
				addPlayerLevel.transform.Find( "Placeholder" ).GetComponent<Text>().text = playerAddLevel.ToString( "0" );
				addPlayerLevel.text = "";
				// All three assist controls are hidden first; the loop below handles the rows for
				// selected divisions.
				for ( int i = 0; i < 3; i++ ) {
					ds.assistSelect[i].gameObject.SetActive( false );
				}
			} else {
				div = enemyNumber;
				text = enemyData;
				use = enemy.GetComponent<DivisionSelecter>().enemyUseAssist;
				ds =  enemy.GetComponent<DivisionSelecter>();
				addEnemyLevel.transform.Find( "Placeholder" ).GetComponent<Text>().text = enemyAddLevel.ToString("0");
				addEnemyLevel.text = "";
				for ( int i = 0; i < 3; i++ ) {
					ds.assistUse[i].gameObject.SetActive( false );
				}
			}

			// Every row is cleared, so rows past the remaining selections end empty; text needs at
			// least as many rows as div.
			for ( int i = 0; i < text.Count; i++ ) {
				text[i].text = "";
			}

			for ( int i = 0; i < div.Count; i++ ) {
				text[i].text = divisionSelector[side].GetDivisionUnitList( div[i] );
				if ( side == 0 ) {
					// Player rows pass the stored assist choice at the same slot, so assistList
					// must be index-aligned with playerNumber.
					ds.AssistSelecter( i, LDDivision[div[i]], assistList[i] );
				} else {
					ds.AssistUserLicense( i, LDDivision[div[i]] );
				}
			}
		}



		///<summary>
		///<para>選択戦力[追加]</para>
		///</summary>
		public int AddDivision( int side, int num )
		{
			// num is a row in the dataset; the value stored in the side's list is that row's index
			// field.
			DataSet.LDDivisionDataSet division = AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>( "dataset/" + "LDDivisionDataSet_" + D1.ToString( "0" ) );
			int returnresult;
			List<int> numbers;

			if ( side == 0 ) {
				numbers = playerNumber;
			} else {
				numbers = enemyNumber;
			}

			CDebug.Logx(CDEnum.BTL, "Side：" + side.ToString("0") + " num:" + num.ToString( "0" ) + " [number:" + numbers.Count.ToString("0") + "]");

			// A full side returns -1 and changes nothing.
			if ( numbers.Count == 3 ) {
				return -1;
			}

			// A division not yet chosen is appended and its new slot returned; one already chosen
			// is removed and its former slot returned. Example: list [4,7] and a pick whose index
			// is 7 returns 1 and leaves [4].
			if ( numbers.Count == 0 || numbers.FindIndex( a => a == division[num].index ) == -1 ) {
				numbers.Add( division[num].index );
				returnresult = numbers.Count - 1;
			} else {
				returnresult = numbers.FindIndex( a => a == division[num].index );
				numbers.Remove( division[num].index );
				ResetTextData( side );
				// diviDelete is set only on removal; nothing in this class clears it.
				diviDelete = true;
			}

			return returnresult;
		}


		///<summary>
		///<para>敵レベル修正</para>
		///</summary>
		public void OnAddEnemyLevel()
		{
			if ( addEnemyLevel.text.IsEmpty() ) {
				return;
			}
			// The typed value replaces the bonus rather than adding to it, and the redraw shows it
			// in the placeholder.
			enemyAddLevel = int.Parse( addEnemyLevel.text );
			ResetTextData( 1 );
		}


		///<summary>
		///<para>味方レベル修正</para>
		///</summary>
		public void OnAddPlayerLevel()
		{
			if ( addPlayerLevel.text.IsEmpty() ) {
				return;
			}
			playerAddLevel = int.Parse( addPlayerLevel.text );
			ResetTextData( 0 );
		}



		///<summary>
		///<para>バトルスタート</para>
		///</summary>
		public void BattleStart()
		{
			// Also stored in UserDataSet.enemyDivisions and cached in LDDivision, which both
			// CreateDivisionDataTest calls below read.
			UserDataSet.enemyDivisions = LDDivision = AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>( "dataset/" + "LDDivisionDataSet_" + D1.ToString( "0" ) );
			CDebug.Logx(CDEnum.BTL, "playerNumber=" + String.Join("/", playerNumber.ConvertAll<string>(a => a.ToString()).ToArray()));
			CDebug.Logx(CDEnum.BTL, "enemy Number=" + String.Join("/", enemyNumber.ConvertAll<string>(a => a.ToString()).ToArray()));

			// Player assists go in as slot numbers, enemy assists as flags converted by the
			// List<bool> overload.
			CreateDivisionDataTest( playerNumber, player.GetComponent<DivisionSelecter>().assistNumber );
			CreateDivisionDataTest( enemyNumber,  enemy .GetComponent<DivisionSelecter>().enemyUseAssist );

			//仕様変更： 道中の資源共有化
			for ( int i = 0; i < 4; i++ ) {
				UserDataSet.Save.forceData.resource[i].now = 10000;
			}


			//  探索面ではないことを示します
			gamedata.battleData.attacker = 0;
			// battleField is also the index used to look up baseName in geographDataSet below.
			gamedata.battleData.battleField = fieldNumber;

			CDebug.Logx(CDEnum.BTL, ("gamedata.battleData.player=" + gamedata.battleData.player.Count.ToString("0")));
			// Writes slot numbers 0..count-1, and -1 into the slots past the count, so a battle with
			// fewer divisions than the last keeps none of its slots.
			for ( int i = 0; i < gamedata.battleData.player.Count; i++ ) {
				gamedata.battleData.player[i] = i < playerNumber.Count ? i : -1;
			}

			for ( int i = 0; i < gamedata.battleData.enemy.Count; i++ ) {
				gamedata.battleData.enemy[i] = i < enemyNumber.Count ? i : -1;
			}

			gamedata.battleData.baseName = UserDataSet.geographDataSet[gamedata.battleData.battleField].name;
			gamedata.battleData.mode     = mode;
			gamedata.selecter = true;

			// Lets Update activate the preloaded scene once progress reaches 0.9.
			m_sceneChanged = false;
			// Backdrop images come from the backimage bundle, which is unmounted here before the
			// scene switches.
			AssetLoad.AssetBundleUnMount( "backimage", false );

            CDebug.Logx(CDEnum.BTL, (gamedata.battleData.mode ? "【メイン" : "【エンカウント") + "バトル】 開始");
			CDebug.Logx(CDEnum.BTL, ("gamedata.battleData.player=" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, ("gamedata.battleData.enemy =" + String.Join("/", gamedata.battleData.enemy .ConvertAll<string>(a => a.ToString()).ToArray())));
		}


		//=========================================================================================
		//  更新
		//=========================================================================================
		void Update()
		{	
            if (!selected) {
                // The progress label updates until the scene has been allowed to activate.
                if (loadend == false && !m_AsyncOpe.IsNull()) {
                    txt.text = "ロード：" + m_AsyncOpe.progress;
                }

                // Runs once: selected latches, so activation is not requested again.
                if ((m_sceneChanged == false) && (m_AsyncOpe.progress >= 0.9f)) {
                    m_AsyncOpe.allowSceneActivation = true;
                    m_sceneChanged = true;
                    loadend = true;
                    selected = true;
                }
            }

			// Both sides need at least one division, and CreateDivisionDataTest reads legion[0] of
			// each.
			if (playerNumber.Count > 0 && enemyNumber.Count > 0) {
				StartButton.interactable = true;
			} else {
				StartButton.interactable = false;
			}
		}



		/// <summary>ロガークラスの有効無効を設定する。</summary>
		public void SetLogEnabled( bool b )
		{
			logEnabled = b;
            CDebug.Logx(CDEnum.BTL, "ログスイッチ=" + logEnabled.ToString());
		}



		/// <summary>HP全回復</summary>
		public void HpFullSet()
		{
			// Refills hp for every unit in the player list.
			foreach ( var ud in _userData.unitData.player ) {
				ud.hp.Full();
			}
		}



		public void CreateDivisionDataTest( List<int> legion, List<bool> assist )
		{
			// Three slots start at -1; a true flag becomes 999, which the int overload reads as
			// the enemy use-assist marker. Example: [true,false,true] gives [999,-1,999]. assist
			// needs at least three entries.
			List<int> d = DataSetDef.SetInitialize<int>( 3, -1 );

			for ( int i = 0; i < d.Count; i++ ) {
				d[i] = assist[i] ? 999 : -1;
			}
			CreateDivisionDataTest( legion, d );
		}


		public void CreateDivisionDataTest(List<int> legion, List<int> assist )
		{
			int div = 0;

            // The list to clear is chosen by the dominion of legion[0], so legion must be
            // non-empty and its entries should all belong to one side.
            CDebug.Logx(CDEnum.BTL, "LDDivision[" + legion[0].ToString() + "].dominion=" + LDDivision[legion[0]].dominion);
            if ( LDDivision[legion[0]].dominion == 0 ) {
				divisions.player.Clear();
			} else {
				divisions.enemy.Clear();
			}

			for ( int i = 0; i < legion.Count; i++ ) {

				CDebug.Logx(CDEnum.BTL, "legion[" + i.ToString() + "]=" + legion[i].ToString("0"));
				// Negative entries are skipped.
				if ( legion[i] < 0 ) {
					continue;
				}
				DivisionData div2 = new DivisionData();
				DataSet.DivisionDataSet ldd = LDDivision[legion[i]];									// 部隊基本データを引っ張ってくる

				div2.force    = ldd.force   ;
				div2.leader   = ldd.leader  ;
				// div keeps the dominion of the last division copied, which picks the level step
				// after the loop.
				div			  = div2.dominion = ldd.dominion;
				div2.index    = ldd.index   ;
				div2.unique   = ldd.unique  ;
				div2.id       = ldd.id      ;

				// 999 marks an enemy that uses assist; any other value, -1 included, becomes the
				// first assist unit position.
				if ( assist[i] == 999 ) {
					div2.enemyDivision.useAssist = 1;
				} else {
					div2.assistUnitPosition[0] = assist[i];
				}
				div2.position = 0;

				if ( ldd.dominion == 0 ) {
					divisions.player.Add( div2 );
				} else {
					divisions.enemy.Add( div2 );
				}
				if ( div2.IsNull() == false && div2.enemyDivision != null ) {
					CDebug.Logx(CDEnum.BTL, "[" + div2.unique + "]アシスト使用フラグ[BS]:" + div2.enemyDivision.useAssist.ToString("0"));
				}
			}

			// Dominion 0 is the player side, whose units get playerAddLevel; otherwise enemy units
			// are built with enemyAddLevel.
			if ( div == 0 ) {
				//自軍レベルの取得
				SetUnit( divisions.player, legion, playerAddLevel );

			} else {
				divisions.CreateEnemyUnits( divisions.enemy, enemyAddLevel );
			}
		}



		/// <summary>
		/// Renumbers player divisions 0.. in order and applies the level bonus to each member unit;
		/// legion must run parallel to div.
		/// </summary>
		void SetUnit(List<DivisionData> div, List<int> legion, int lv )
		{
			for ( int i = 0; i < div.Count; i++ ) {
				div[i].index = i;
                CDebug.Logx( CDEnum.BTL, "div[" + i.ToString() + "].dominion=" + div[i].dominion.ToString() );
                for ( int k = 0; k < div[i].divs.Count; k++ ) {
					// Unit ids come from dataset entry legion[i], so legion must run parallel to
					// div and each dataset divs list be at least as long as div[i].divs.
					UnitData ud = unitdata.player.Find( a => a.id == LDDivision[legion[i]].divs[k].id );
					if ( !ud.IsNull() ) {
						// SetExp gets 1 plus the bonus, e.g. a bonus of 4 passes 5, then the
						// status is recalculated.
						ud.levelData.SetExp( 1+ lv );
						ud.CalcStatus();
						// The slot is rewritten from a unit id to that unit's position in
						// unitdata.player; units not found keep their old value.
						div[i].divs[k] = unitdata.player.FindIndex( a => a.id == ud.id );
					}
				}
				div[i].FullAllBTL();
				if ( div[i].HP == 0 ) {
					div[i].FullAllBTL();
				}
			}
		}


		#region ModalBase継承
		/// <summary>
		/// モーダル　開く
		/// </summary>
		/// <returns></returns>
		public override IEnumerator OnOpen()
		{
			CDebug.Logx( CDEnum.BTL, "<color=red>BattleSelector.OnOpen() 実行</color>" );
			// Marks the modal visible and unlocks input as it opens.
			IsShow = true;
			OnUnlockInput();

			yield break;
		}


		/// <summary>
		/// モーダル　閉じる
		/// </summary>
		/// <returns></returns>
		public override IEnumerator OnClose()
		{
			CDebug.Logx( CDEnum.BTL, "<color=red>BattleSelector.OnClose() 実行</color>" );
			IsShow = false;

			yield break;
		}


		/// <summary>
		/// モーダル　開く前
		/// </summary>
		/// <param name="robj"></param>
		public override void OnPreOpen( GameObject robj )
		{
			base.OnPreOpen( robj );
		}


		/// <summary>
		/// キー操作　アップ
		/// </summary>
		public override void OnKeyUpdate()
		{
		}


		/// <summary>
		/// 右クリック
		/// </summary>
		public override void OnRightClick()
		{
		}


		/// <summary>
		/// 任意呼び出し関数
		/// </summary>
		public override void OnClick()
		{
		}
		#endregion
	}
}
