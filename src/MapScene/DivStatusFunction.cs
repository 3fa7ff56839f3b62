/*
 * Runs the map scene's division selection: it builds a pool of player divisions and a list of map
 * heads that group them, and lets the user move up to three divisions from the pool into a
 * selection. It then commits that selection to the selected town or starts a battle with it. The
 * Set* methods fill dvTmp, lstAll, lstTmp and lstHeads, so they must run before SwitchDivision,
 * AddDivision or RemoveDivision, which read these lists and pass them to the player list handler.
 * ApplyDivision writes the selection into the town, queues map motions and waits on them.
 * ApplyDivisionBattle copies the selection into the battle data and changes scene. The enemy
 * fields mirror the player ones but are only displayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CDebug;
using CoreSystem;

namespace MapScene
{
	public class DivStatusFunction : CoreMonoBehaviour
	{
		/// <summary>
		/// One header row for a division list: a map's id, a land value taken from the link query,
		/// the map's name and its corps ids.
		/// </summary>
		public class TempMapHeadData
		{
			public int id;
			public int land = 0;
			public string name;
			public List<string> crops;

			/// <summary>
			/// id -1 marks the placeholder head added when pl is true; GetDivsMulti3a turns it into
			/// the group of leader divisions whose position is NONINDEX.
			/// </summary>
			public TempMapHeadData()
			{
				this.id = -1;
				this.land = 0;
				this.name = "";
				this.crops = new List<string>();
			}
			public TempMapHeadData(int i, int l, string n, List<string> c)
			{
				this.id = i;
				this.land = l;
				this.name = n;
				// c is stored as given, so a head built from mp.corps refers to that same list.
				this.crops = c;
			}
		}
		
		/// <summary>
		/// dvTmp is the selection, capped at three by AddDivision. lstAll is the full candidate
		/// pool, and lstTmp is that pool minus the selection.
		/// </summary>
		List<DivisionData> dvTmp = new List<DivisionData>();				// 作戦テンプ.
		List<DivisionData> lstTmp = new List<DivisionData>();				// 元データ.
		List<DivisionData> lstAll = new List<DivisionData>();				// シャッフルデータ.
		List<TempMapHeadData> lstHeads = new List<TempMapHeadData>();     // モードデータ.

		/// <summary>
		/// Only SetEnemyTemp and SetEnemyPlayerTemp fill these; SwitchEnemyDivision shows them and
		/// GetEnemyCount reads _dvTmpEn.
		/// </summary>
		List<DivisionData> _dvTmpEn = new List<DivisionData>();             // 作戦テンプ... 敵.
		List<DivisionData> _lstTmpEn = new List<DivisionData>();            // 元データ... 敵.
		List<TempMapHeadData> _lstHeadsEn = new List<TempMapHeadData>();     // モードデータ... 敵.

		[SerializeField] MapSceneControl _mapCtr;
		[SerializeField] MapMotionCueControl _cue;
		[SerializeField, SetComponent("DivStatusCanvas/playerstatus")] MapDivisionsListHandler _playerList;
		[SerializeField, SetComponent("DivStatusCanvas/enemystatus")] MapDivisionsListHandler _enemyList;
		[SerializeField, SetComponent("StatusCanvas/divisionstatus")] MapDivisions2Handler _divisionInfo;
		[SerializeField, SetComponent("UnitInfoCanvas")] UnitInfoHandler _unitInfo;
		[SerializeField, SetComponent("TownstatusCanvas")] MapBaseInfoHandler _townInfo;
		[SerializeField] MapBaseInfoHandler _townInfo2;
		[SerializeField] AudioClip _HeldAudio;

		public MapDivisionsListHandler PlayerList { get { return _playerList; } }
		public MapDivisionsListHandler EnemyList { get { return _enemyList; } }
		public MapDivisions2Handler DivisionInfo { get { return _divisionInfo; } }
		public UnitInfoHandler UnitInfo { get { return _unitInfo; } }
		public MapBaseInfoHandler TownInfo { get { return _townInfo; } }
		public MapBaseInfoHandler TownInfo2 { get { return _townInfo2; } }

		void Start()
		{
		}

		void Update()
		{
		}

		public IEnumerator OnOpen()
		{
			SwitchDivisionStatus();
			yield break;
		}
		/// <summary>
		/// The selection is emptied before showing, but lstTmp and lstHeads are kept from the last
		/// Set* call.
		/// </summary>
		public void OnOpenFirst()
		{
			_enemyList.OnHide();
			dvTmp.Clear();
			SwitchDivision();
		}
		public void OnHideEnemy()
		{
			_enemyList.OnHide();
		}

		public IEnumerator OnOpenEvent()
		{
			yield break;
		}

		/// <summary>
		/// The enemy fields must already be filled by SetEnemyTemp or SetEnemyPlayerTemp, since
		/// SwitchEnemyDivision shows them as they are.
		/// </summary>
		public IEnumerator OnOpenFirstEvent()
		{
			dvTmp.Clear();
			_playerList.ButtomMode = 1;
			_enemyList.ButtomMode = 1;
			SwitchDivision();
			SwitchEnemyDivision();
			yield break;
		}

		public IEnumerator OnClose()
		{
			yield return null;
		}

		public IEnumerator OnCloseEvent()
		{
			OnHide();
			yield break;
		}

		/// <summary>
		/// Empties the four player lists in place; the enemy lists are left as they are.
		/// </summary>
		public void clearTmp()
		{
			dvTmp.Clear();
			lstTmp.Clear();
			lstAll.Clear();
			lstHeads.Clear();
		}

		public void SetButtomMode(int n)
		{
			_playerList.ButtomMode = n;
			_enemyList.ButtomMode = n;
		}

		/// <summary>
		/// Whatever n is, the enemy list's mode is forced to 0.
		/// </summary>
		public void SetButtomModePlayer(int n)
		{
			_playerList.ButtomMode = n;
			_enemyList.ButtomMode = 0;
		}

		/// <summary>
		/// Commits dvTmp to the selected town. The town first removes and moves corps, the affected
		/// divisions are disabled, a leader voice is loaded, the selection is dropped from other
		/// player towns and finally written to the town. With to true the town is also claimed and
		/// the lists are rebuilt. Asset loading yields, so the caller must run the coroutine to its
		/// end.
		/// </summary>
		public IEnumerator ApplyDivision(bool to=false)
		{
			MapData m = UserDataSet.Save.mapData.UIDatas.selectTown;
			m.GetCorpsRemove(dvTmp);
			m.GetCorpsMoveNew(dvTmp);

			//利用不能な師団に変更
			List<DivisionData> ddTmp = m.GetCorps2DivComp(dvTmp);
			// Disabled divisions are refused by AddDivision and RemoveDivision and, unless
			// DivHidenSwitch is set, left out of GetTempMapHead3 and GetDivsMulti3a.
			for (int i = 0; i < ddTmp.Count; i++)
			{
				ddTmp[i].enable = false;
			}

			AudioClip ac = null;
			UnitData ud = FunctionSet.Instance.mapvoice.GetDivisionLeader(ddTmp);
			if (ud != null)
			{
				string snd = "";
				// to chooses the win voice over the map voice; an empty name loads nothing, ac
				// stays null and no Audio motion is queued for it.
				if (to) snd = FunctionSet.Instance.mapvoice.GetWinVoice(ud.id, ud.loyalty);
				else snd = FunctionSet.Instance.mapvoice.GetMapVoice(ud.id, ud.loyalty);
				if (!snd.IsEmpty())
				{
					string path = "voiceaudio/" + snd;
					// The bundle is mounted first so that LoadToUnMount can read the clip from it.
					yield return AssetLoad.AssetBundleMount(path);
					ac = AssetLoad.LoadToUnMount<AudioClip>(path);
				}
			}

			// Drops the selected divisions from every other enabled player town, then SetCorps
			// writes them into m.
			RemovePlayerDivision(dvTmp, m);
			m.SetCorps(dvTmp, UserDataSet.Save.divisions.player);

			if (to)
			{
				//支配権の再設定.
				m.dominion = DataSetDef.PLYER_DOMINION;
				// After a capture the lists are rebuilt from the save: dvTmp becomes the town's
				// corps, lstAll the leader divisions with no position, and lstHeads gets the
				// placeholder head.
				dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div().dest;
				lstAll = GetDivs(UserDataSet.Save.divisions.player).dest;
				lstTmp = lstAll.Copy();
				lstHeads = GetTempMapHead2(UserDataSet.Save.mapData.UIDatas.selectTown, true, true);
			}
			_mapCtr.OnPlayerTownUpdate(m);			// 拠点の状態を変更.
			_playerList.UpdateShow(dvTmp, lstTmp, lstHeads);
			// The cue is cleared so that only this commit's motions play. They play in the queued
			// order: drop, leader voice, capture sound, position, town, line, flag, then standby.
			_cue.Clear();
			_cue.Add(MAPMOTIONS.DropIDAll, m.id);
			if (ac != null)
			{
				_cue.Add(MAPMOTIONS.Audio, ac);			// sound
			}
			if (to)
			{
				_cue.Add(MAPMOTIONS.Audio, _HeldAudio);			// sound
			}
			_cue.Add(MAPMOTIONS.PosUpdate, m.id);			// 座標の更新.
			_cue.Add(MAPMOTIONS.TownUpdate, m.id);			// 拠点の更新.
			_cue.Add(MAPMOTIONS.LineUpdate);				// Line.
			_cue.Add(MAPMOTIONS.FlagUpdate);				// Flag.
			_cue.Add(MAPMOTIONS.Standby, m.id);			// ボタン操作待ちにする.
			yield return _cue.CueStartWait();
		}

		/// <summary>
		/// Sets the map state to battle, lowers winCount, disables the selected divisions and fills
		/// battleData before loading BattleScene.
		/// </summary>
		public void ApplyDivisionBattle()
		{
			UserDataSet.Save.mapData.mapstate = UIMapState.battle;
			UserDataSet.Save.mapData.winCount--;
			var x = UserDataSet.Save.mapData.UIDatas;

			for (int i = 0; i < dvTmp.Count; i++)
			{
				dvTmp[i].enable = false; //利用不能な師団に変更
			}

			// selectUnit always gets three slots padded with null; for example, with two selected
			// it becomes [d0, d1, null].
			for (int i = 0; i < 3; i++)
			{
				x.selectUnit[i] = (i < dvTmp.Count) ? dvTmp[i] : null;
			}

			var bd = UserDataSet.Save.gameData.battleData;
			// Day picks geograph[0], night picks geograph[1].
			var tm = (UserDataSet.Save.gameData.Day) ? 0 : 1;
			bd.battleField = x.selectTown.geograph[tm];
			bd.baseName = x.selectTown.name;
			bd.mode = true;
			bd.attacker = (int)DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍;

			var cp = new List<int>();
			for (int i = 0; i < dvTmp.Count; i++)
			{
				// bd.player stores each division's own index field, not its place in dvTmp.
				cp.Add(dvTmp[i].index);
			}
			bd.player = cp;

			var ce = new List<int>();
			// For the enemy side, each non-empty corps slot of the town is looked up by id, and
			// its position within divisions.enemy is stored; ids not found are left out. For
			// example, slots ["e0003", "", "e0007"], where e0003 sits at 5 and e0007 is absent,
			// give [5].
			for (int i = 0; i < 3; i++)
			{
				if (!x.selectTown.corps[i].IsEmpty())
				{
					int n = UserDataSet.Save.divisions.enemy.FindIndex(delegate (DivisionData a) { return a.id == x.selectTown.corps[i]; });
					if (n != -1) ce.Add(n);
				}
			}
			bd.enemy = ce;

			CDebug.Logx(CDEnum.MAP, "gamedata.battleData.player({0}) = {1}", bd.player.Count, string.Join("/", bd.player.ConvertAll(a => a.ToString()).ToArray()));
			CDebug.Logx(CDEnum.MAP, "gamedata.battleData.enemy({0}) = {1}", bd.enemy.Count, string.Join("/", bd.enemy.ConvertAll(a => a.ToString()).ToArray()));

			CoreModalControl.Instance.RestorModalGoScene("BattleScene");
		}

		/// <summary>
		/// The selection starts as the town's current player corps, and the heads include the
		/// placeholder. lstTmp starts as a full copy of lstAll and is filtered against the
		/// selection only when AddDivision or RemoveDivision calls GetTempDivision.
		/// </summary>
		public void SetTemp(MapData mp)
		{
			dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
			lstHeads = GetTempMapHead3(mp, true);
			lstAll = GetDivsMulti3a(UserDataSet.Save.divisions.player, lstHeads).dest;
			lstTmp = lstAll.Copy();
			_playerList.SetMapData(mp);
			_enemyList.SetMapData(mp);
		}

		/// <summary>
		/// Starts with an empty selection and no placeholder head, so the pool holds only divisions
		/// of the map and its linked maps.
		/// </summary>
		public void SetTempBattle(MapData mp)
		{
			dvTmp = new List<DivisionData>();
			lstHeads = GetTempMapHead3(mp,false);
			lstAll = GetDivsMulti3a(UserDataSet.Save.divisions.player, lstHeads).dest;
			lstTmp = lstAll.Copy();
			_playerList.SetMapData(mp);
			_enemyList.SetMapData(mp);
		}

		/// <summary>
		/// A plain list with no heads; the pool comes from _mapCtr.GetDivsEnable.
		/// </summary>
		public void SetTempList()
		{
			dvTmp = new List<DivisionData>();
			lstHeads = new List<TempMapHeadData>();
			lstAll = _mapCtr.GetDivsEnable(UserDataSet.Save.divisions.player).dest;
			lstTmp = lstAll.Copy();
		}

		/// <summary>
		/// Returns mp's id, then -1 if pl, then the linked ids; for example, mp 4, pl true and
		/// links 7 and 9 give [4, -1, 7, 9].
		/// </summary>
		public List<int> GetTempMapHead(MapData mp, bool pl, bool ep = true)
		{
			List<int> l = new List<int>();
			l.Add(mp.id);
			if (pl) l.Add(-1);
			List<MapData> ld = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinks(mp, ep);
			for (int i = 0; i < ld.Count; i++)
			{
				l.Add(ld[i].id);
			}
			return l;
		}

		/// <summary>
		/// Head 0 is mp itself with land -1. Linked maps are kept only when enabled and IsCorps,
		/// and their land comes from element 1 of each pair.
		/// </summary>
		public List<TempMapHeadData> GetTempMapHead2(MapData mp, bool pl, bool ep = true)
		{
			List<TempMapHeadData> ltp = new List<TempMapHeadData>();
			ltp.Add(new TempMapHeadData(mp.id, -1, mp.name, mp.corps));
			if (pl) ltp.Add(new TempMapHeadData());
			List<object[]> ld = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand(mp, ep);
			for (int i = 0; i < ld.Count; i++)
			{
				MapData m = (MapData)ld[i][0];
				if (m.enabled)
				{
					if (m.IsCorps())
					{
						int land = (int)ld[i][1];
						ltp.Add(new TempMapHeadData(m.id, land, m.name, m.corps));
					}
				}
			}
			return ltp;
		}

		/// <summary>
		/// pl picks the Land2 link query and adds the placeholder head. A linked map is kept only
		/// if it is enabled and has at least one counted division: only enabled ones count, unless
		/// DivHidenSwitch counts them all.
		/// </summary>
		public List<TempMapHeadData> GetTempMapHead3(MapData mp,bool pl)
		{
			List<TempMapHeadData> ltp = new List<TempMapHeadData>();
			ltp.Add(new TempMapHeadData(mp.id, -1, mp.name, mp.corps));
			List<object[]> ld;
			if (pl)
			{
				ltp.Add(new TempMapHeadData());
				ld = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand2(mp);
			}
			else
			{
				ld = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand(mp, true);
			}
			for (int i = 0; i < ld.Count; i++)
			{
				MapData m = (MapData)ld[i][0];
				var dvList = m.GetDivisionsList();
				int divm = 0;
				if (!_mapCtr.DivHidenSwitch)
				{
					for (int j = 0; j < dvList.Count; j++)
					{
						if (dvList[j].enable) divm++;
					}
				}
				else
				{
					divm = dvList.Count;
				}
				if (m.enabled && (divm > 0))
				{
					int land = (int)ld[i][1];
					ltp.Add(new TempMapHeadData(m.id, land, m.name, m.corps));
					CDebug.Logx(CDEnum.MAP, "GetTempMapHead3= {0},{1}.{2}", m.IsCorps(), m.id, m.name);
				}
			}
			return ltp;
		}


		/// <summary>
		/// Adds one -1 per started group of six: 13 gives 2 + 1 = 3 entries, 12 gives 2, and 0
		/// gives an empty list.
		/// </summary>
		public List<int> GetTempMapHead(int mp)
		{
			List<int> l = new List<int>();
			int n = mp / 6 + ((mp % 6 > 0) ? 1 : 0);
			for (int i = 0; i < n; i++) l.Add(-1);
			return l;
		}

		public void SwitchDivision()
		{
			_playerList.OnShow(dvTmp, lstTmp, lstHeads, 0.0f);
		}

		public void SwitchDivisionStatus()
		{
			_playerList.OnHide();
		}

		public void UpdateDivisionStatus()
		{
			playeDivsDataUpdate();
			_divisionInfo.DataUpdate();
		}

		// 敵
		public void SetEnemyTemp()
		{
			_dvTmpEn = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.enemy).dest;
			_lstTmpEn = new List<DivisionData>();
			_lstHeadsEn = new List<TempMapHeadData>();
		}

		public int GetEnemyCount()
		{
			return _dvTmpEn.Count;
		}

		// マップ選択用が目的.
		public void SetEnemyPlayerTemp(MapData mp)
		{
			Debug.Log("UserDataSet.Save.mapData.UIDatas.selectTown".Field(mp));
			_dvTmpEn = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.enemy).dest;
			_lstHeadsEn = GetTempMapHead2(mp, false, false);
			_lstTmpEn = GetDivsMulti2(UserDataSet.Save.divisions.enemy, _lstHeadsEn).dest;
		}

		public void SwitchEnemyDivision()
		{
			_enemyList.OnShow(_dvTmpEn, _lstTmpEn, _lstHeadsEn, 0.0f);
		}

		public void SwitchEnemyDivisionStatus()
		{
			_enemyList.OnHide();
		}

		/// <summary>
		/// 作戦師団に追加.
		/// </summary>
		/// <param name="ix"></param>
		public void AddDivision(int ix)
		{
			// ix indexes lstTmp, not lstAll. When three are already selected, the && stops before
			// lstTmp is read.
			if (dvTmp.Count < 3 && lstTmp[ix].enable)
			{
				dvTmp.Add(lstTmp[ix]);
				lstTmp = GetTempDivision(dvTmp, lstAll);
				_playerList.UpdateShow(dvTmp, lstTmp, lstHeads);
			}
			// The mode is refreshed even when nothing was added; the bool result picks the
			// SetButtomMode(bool) overload, which sets the player list only.
			SetButtomMode(ButtomModeCheck());
		}

		/// <summary>
		/// True when the selection differs from the town's current corps slot by slot, so order
		/// counts: town [A, B] with selection [B, A] gives true. With no selected town it gives
		/// false.
		/// </summary>
		public bool ButtomModeCheck()
		{
			bool b = false;
			if (UserDataSet.Save.mapData.UIDatas.selectTown != null)
			{
				List<DivisionData> l = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
				if (l != null)
				{
					string[] ss = new string[3];
					string[] ds = new string[3];
					for (int i = 0; i < 3; i++)
					{
						ss[i] = (i < dvTmp.Count) ? dvTmp[i].id : "";
						ds[i] = (i < l.Count) ? l[i].id : "";
						if (ss[i] != ds[i]) b = true;
					}
				}
			}
			return b;
		}

		/// <summary>
		/// Returns tmmp, in its own order, without any division whose id is among the first three
		/// of tp.
		/// </summary>
		public List<DivisionData> GetTempDivision(List<DivisionData> tp, List<DivisionData> tmmp)
		{
			List<DivisionData> d = new List<DivisionData>();
			List<string> sl = new List<string>();
			for (int i = 0; i < 3; i++)
			{
				string sx = (i < tp.Count) ? tp[i].id : "";
				sl.Add(sx);
			}

			foreach (DivisionData c in tmmp)
			{
				if (!sl.Contains(c.id)) d.Add(c);
			}
			return d;
		}

		/// <summary>
		/// 作戦師団から削除.
		/// </summary>
		/// <param name="ix"></param>
		public void RemoveDivision(int ix)
		{
			// ix indexes dvTmp. A removed division with IsPosition is added back to lstAll if it
			// is missing. lstAll is then sorted by index so that the re-added entry lands in
			// order, and lstTmp is rebuilt.
			if (ix < dvTmp.Count && dvTmp[ix].enable)
			{
				if (dvTmp[ix].IsPosition)
				{
					if (!lstAll.Contains(dvTmp[ix]))
					{
						lstAll.Add(dvTmp[ix]);
					}
				}
				
				lstAll.Sort(delegate (DivisionData a, DivisionData b) { return a.index - b.index; });
				dvTmp.RemoveAt(ix);
				lstTmp = GetTempDivision(dvTmp, lstAll);
				Debug.Log("dvTmp= " + dvTmp.Count.ToString() + " lstTmp= " + lstTmp.Count.ToString() + "lstTmmp= " + lstAll.Count.ToString());
				_playerList.UpdateShow(dvTmp, lstTmp, lstHeads);
			}
			SetButtomMode(ButtomModeCheck());
		}

		/// <summary>
		/// Removes every division in dv from each enabled player-dominion town other than m.
		/// </summary>
		public void RemovePlayerDivision(List<DivisionData> dv,MapData m)
		{
			List<MapData> l = UserDataSet.Save.mapData.GetEnableDminion(DataSetDef.PLYER_DOMINION);
			for (int i = 0; i < l.Count; i++)
			{
				if (l[i].id != m.id)
				{
					for (int n = 0; n < dv.Count; n++)
					{
						l[i].CorpsRemove(dv[n]);
					}
				}
			}
		}

		public void playeDivsDataUpdate()
		{
			// The list is refreshed only while it is active in the hierarchy.
			if(_playerList.gameObject.activeInHierarchy) _playerList.DataUpdate();
		}

		public bool IsDvTmp
		{
			get
			{
				return (dvTmp.Count > 0);
			}
		}

		/// <summary>
		/// Skips mp[0], the town itself, and collects leader divisions whose position equals each
		/// remaining id, grouped in mp order; a -1 entry matches divisions at position -1.
		/// </summary>
		public MapDivisions GetDivsMulti(List<DivisionData> dl, List<int> mp)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			for (int i = 1; i < mp.Count; i++)
			{
				for (int j = 0; j < dl.Count; j++)
				{
					if (dl[j].IsLeader && (dl[j].position == mp[i]))
					{
						dtmp.Add(dl[j]);
					}
				}
			}
			return new MapDivisions(dtmp);
		}

		/// <summary>
		/// Same as GetDivsMulti but matches against each head's id.
		/// </summary>
		public MapDivisions GetDivsMulti2(List<DivisionData> dl, List<TempMapHeadData> mp)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			for (int i = 1; i < mp.Count; i++)
			{
				for (int j = 0; j < dl.Count; j++)
				{
					if (dl[j].IsLeader && (dl[j].position == mp[i].id))
					{
						dtmp.Add(dl[j]);
					}
				}
			}
			return new MapDivisions(dtmp);
		}

		/// <summary>
		/// Like GetDivsMulti2, but disabled divisions are also skipped unless DivHidenSwitch is
		/// set.
		/// </summary>
		public MapDivisions GetDivsMulti3(List<DivisionData> dl, List<TempMapHeadData> mp)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			bool b = true;
			for (int i = 1; i < mp.Count; i++)
			{
				for (int j = 0; j < dl.Count; j++)
				{
					b = true;
					if (!_mapCtr.DivHidenSwitch)
					{
						b = dl[j].enable;
					}
					if (dl[j].IsLeader && (dl[j].position == mp[i].id) && b)
					{
						dtmp.Add(dl[j]);
					}
				}
			}
			return new MapDivisions(dtmp);
		}

		/// <summary>
		/// The placeholder head (id -1) collects leader divisions at NONINDEX. Any other head
		/// contributes its corps, found by id in dl in corps order without an IsLeader check.
		/// Unless DivHidenSwitch is set, disabled divisions are skipped, and ids not found in dl
		/// are ignored.
		/// </summary>
		public MapDivisions GetDivsMulti3a(List<DivisionData> dl, List<TempMapHeadData> mp)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			bool b = true;
			for (int i = 1; i < mp.Count; i++)
			{
				TempMapHeadData head = mp[i];
				if (head.id == -1)
				{
					for (int j = 0; j < dl.Count; j++)
					{
						b = true;
						if (!_mapCtr.DivHidenSwitch)
						{
							b = dl[j].enable;
						}
						if (dl[j].IsLeader && (dl[j].position == DataSetDef.NONINDEX) && b)
						{
							dtmp.Add(dl[j]);
						}
					}
				}
				else
				{
					for (int k = 0; k < head.crops.Count; k++)
					{
						DivisionData dx = dl.Find(delegate (DivisionData a) { return a.id == head.crops[k]; });
						if (dx != null)
						{
							b = true;
							if (!_mapCtr.DivHidenSwitch)
							{
								b = dx.enable;
							}
							if (b)
							{
								dtmp.Add(dx);
							}
						}
					}
				}
			}
			return new MapDivisions(dtmp);
		}

		/// <summary>
		/// For each map after the first, reads corps slots 0 to 2 and adds the divisions found in
		/// dl.
		/// </summary>
		public MapDivisions GetDivsTown(List<DivisionData> dl, List<int> mp)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			for (int i = 1; i < mp.Count; i++)
			{
				MapData mm = UserDataSet.Save.mapData.GetID(mp[i]);
				for (int j = 0; j < 3; j++)
				{
					DivisionData d = dl.Find(delegate (DivisionData a) { return a.id == mm.corps[j]; });
					if (d != null)
					{
						dtmp.Add(d);
					}
				}
			}
			return new MapDivisions(dtmp);
		}

		/// <summary>
		/// Keeps leader divisions that have no position.
		/// </summary>
		public MapDivisions GetDivs(List<DivisionData> dl)
		{
			List<DivisionData> dtmp = new List<DivisionData>();
			for (int i = 0; i < dl.Count; i++)
			{
				if (dl[i].IsLeader && !dl[i].IsPosition)
				{
					dtmp.Add(dl[i]);
				}
			}
			return new MapDivisions(dtmp);
		}

		public void SetButtomMode(bool b)
		{
			_playerList.SetButtomMode(b);
		}

		/// <summary>
		/// Hides the same five panels as OnHideAll; OnHide2 hides only town and division info.
		/// </summary>
		public void OnHide()
		{
			_townInfo.OnHide();
			_playerList.OnHide();
			_enemyList.OnHide();
			_unitInfo.OnHide(true);
			_divisionInfo.OnHide();
		}
		public void OnHide2()
		{
			_townInfo.OnHide();
			_divisionInfo.OnHide();
		}

		public void OnHideAll()
		{
			_townInfo.OnHide();
			_playerList.OnHide();
			_enemyList.OnHide();
			_unitInfo.OnHide(true);
			_divisionInfo.OnHide();
		}
	}
}
