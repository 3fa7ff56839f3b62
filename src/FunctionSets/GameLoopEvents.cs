/*
 * Runs the mission and turn lifecycle against the shared save data in _user and UserDataSet.Save:
 * mission and map-scene setup, turn start and end, cleanup after battles, queuing enemy moves,
 * deciding win or loss, and unlocking items and units. Most methods change that data and call into
 * FunctionSet.Instance.division or domestic. mapData.result holds the outcome: OnMapSceneStart
 * sets it to 0, OnEndCheck may set it to 1 or 2, and OnMapSceneEnd runs a final domestic turn end
 * only when it is 1. gameData.missions counts turns within a map: it is incremented on map start
 * and turn start, added into turn on scene end, then reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;

namespace FunctionSets
{
	/// <summary>
	/// ゲームループイベント実装
	/// </summary>
	public class GameLoopEvents : FunctionSetBase
	{
		/// <summary>
		/// Tells OnEndCheck which phase triggered it; in mode 1 only PlayerBattle can change the
		/// result.
		/// </summary>
		public enum EndState
		{
			PlayerBattle,
			EnemyBattle,
			PlayerHeld,
			EnemyHeld,
			TrunEnd
		}

		public GameLoopEvents()
		{
		}

		[Obsolete]
		public void OnSceneLoaded()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnSceneLoaded");
		}

		public void OnMissionStart()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMissionStart");
			_user.mapData.mapstate = UIMapState.first;

			_user.gameData.InitMissionBattleDatas();
		}

		public void OnMapSceneStart()
		{
			CDebug.Logx(CDEnum.MAP, "Call OnMapSceneStart");
			// The win count is set before result is cleared, so OnEndCheck starts each map from
			// result 0.
			_user.mapData.SetWinCount();
			_user.mapData.result = 0;
			_user.divisions.ClearForceAll();
			// 侵略ミッション
			if (_user.mapData.headData.mode == 1)
				FunctionSet.Instance.division.UnLockDivisionEnemy(true);
			// Player divisions are unlocked in every mode, but enemy divisions only in mode 1; the
			// map start also counts as the first turn in missions.
			FunctionSet.Instance.division.UnLockDivision(true);
			_user.gameData.missions += 1;
		}

		public void OnTurnStart()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnTurnStart");
			// Unlike map start, both sides are unlocked every turn regardless of mode.
			FunctionSet.Instance.division.UnLockDivisionEnemy(true);
			FunctionSet.Instance.division.UnLockDivision(true);
			_user.gameData.missions += 1;
			_user.gameData.weekTime.IncTime();
			_user.gameData.InitCountBattle();
		}

		public void OnTurnEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnTurnEnd");
			FunctionSet.Instance.division.OnTurnEndProc();
		}

		public void OnBattle()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnBattle");
		}

		public void OnBattleEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnBattleEnd");
			// The map check runs before revival, so the map is checked while defeated divisions
			// still have CheckAlive() equal to 0.
			OnMapCheck();

			for (int i = 0; i < _user.divisions.player.Count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.player[i];
				if (divisionData.CheckAlive() == 0)
					divisionData.HP1All();
			}

			for (int i = 0; i < _user.divisions.enemy.Count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.enemy[i];
				if (divisionData.CheckAlive() == 0)
				{
					// Enemy units that pass CheckUnit are restored to max HP, and reinforcements
					// are reset from the enemyDivision template.
					for (int j = 0; j < divisionData.unit.Count; j++)
					{
						if (divisionData.CheckUnit(j))
							divisionData.unit[j].hp.now = divisionData.unit[j].hp.max;
					}
					divisionData.reinforcements = divisionData.enemyDivision.reinforcements;
				}
			}
		}

		public void OnPleyerMove()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnPleyerMove");
		}

		public void OnEnemyTurnStart()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnStart");
			// Attack orders are queued before reinforcement orders.
			_user.mapData.AddEnemyCue(EnemyAttack());
			_user.mapData.AddEnemyCueReinforcements();
		}

		public void OnEnemyTurnBattleEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnBattleEnd");
			OnMapCheck();

			for (int i = 0; i < _user.divisions.player.Count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.player[i];
				if (divisionData.CheckAlive() == 0)
					divisionData.HP1All();
			}

			for (int i = 0; i < _user.divisions.enemy.Count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.enemy[i];
				if (divisionData.CheckAlive() == 0)
				{
					// Same cleanup as OnBattleEnd, except enemies are restored through FullAll
					// instead of the per-unit loop.
					divisionData.FullAll();
					divisionData.reinforcements = divisionData.enemyDivision.reinforcements;
				}
			}
		}

		//敵次ターン開始処理
		public void OnEnemyTurnEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEnemyTurnEnd");
			// The domestic turn-end step runs here on every enemy turn end; OnMapSceneEnd adds one
			// more only on a result of 1.
			FunctionSet.Instance.domestic.TurnEndProc();
			//敵部隊の兵站での回復制御
			FunctionSet.Instance.division.TurnRecoveryForce();
		}

		public void OnMapCheck()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMapCheck");
			FunctionSet.Instance.division.OnMapCheckProc();
			// Guarded because UIDatas may be null when no map UI data is loaded.
			if (_user.mapData.UIDatas != null)
				_user.mapData.UIDatas.RemoveDivisions();
		}

		// ミッション終了段階ステート確認用
		public void OnEndCheck(EndState st)
		{
			CDebug.Logx(CDEnum.GAME, "Call OnEndCheck = {0}".Yellow(), st);
			// In mode 1, a battle result of -1 or -3 gives result 1; otherwise result 2 is set
			// only when winCount has reached 0.
			if (_user.mapData.headData.mode == 1)
			{
				if (st == EndState.PlayerBattle)
				{
					if (_user.gameData.battleData.result == -1 || _user.gameData.battleData.result == -3)
						_user.mapData.result = 1;
					else
					{
						if (_user.mapData.winCount == 0)
							_user.mapData.result = 2;
					}
				}
			}
			else
			{
				switch (st)
				{
					case EndState.PlayerBattle:
					case EndState.EnemyBattle:
						// Result 1 is tested first, so it wins when both checks would pass; a
						// battle result of 0 changes nothing.
						if (UserDataSet.Save.gameData.battleData.result < 0 && TargetTownCheck(false))
							_user.mapData.result = 1;
						else
						{
							if (UserDataSet.Save.gameData.battleData.result > 0 && TargetTownCheck(true))
								_user.mapData.result = 2;
						}
						break;
					case EndState.PlayerHeld:
					case EndState.EnemyHeld:
						if (TargetTownCheck(false))
							_user.mapData.result = 1;
						else
						{
							if (TargetTownCheck(true))
								_user.mapData.result = 2;
						}
						break;
					case EndState.TrunEnd:
						// With winCondition 1, reaching winData gives 1 and reaching provision
						// gives 2. Example: winData 10, provision 12, missions 10 gives 1.
						// Otherwise missions must exceed provision: provision 5 with missions 5
						// falls through to the town checks.
						if (_user.mapData.headData.winCondition == 1)
						{
							if (_user.gameData.missions >= _user.mapData.headData.winData)
								_user.mapData.result = 1;
							else if (_user.gameData.missions >= _user.gameData.missionData.provision)
								_user.mapData.result = 2;
						}
						else if (_user.gameData.missions > _user.gameData.missionData.provision)
							_user.mapData.result = 2;
						else if (TargetTownCheck(false))
							_user.mapData.result = 1;
						else if (TargetTownCheck(true))
							_user.mapData.result = 2;
						break;
				}
			}
			CDebug.Logx(CDEnum.GAME, "Call OnEndCheck = {0}", _user.mapData.result);
		}

		public bool TargetTownCheck(bool b)
		{
			// Returns true only when GetEnableDminionHeadCount(0, b) counts zero; the false and
			// true calls feed result 1 and result 2 in OnEndCheck.
			int n = _user.mapData.GetEnableDminionHeadCount(0, b);
			CDebug.Logx(CDEnum.GAME, "TargetTownCheck({0}:{1}) = {2}:{3}", 0, 0, n, 0);
			if (n == 0)
				return true;
			return false;
		}

		public void OnMapSceneEnd()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMapSceneEnd");
			_user.mapData.ClearData();
			// missions must be read here and into missionBattleDatas[3] before it is reset to 0
			// below.
			_user.gameData.turn += _user.gameData.missions;
			_user.gameData.missionBattleDatas[3] = _user.gameData.missions;
			_user.gameData.IncTurn();
			_user.gameData.missions = 0;
			if (_user.mapData.result == 1) // 勝利時のみ最終ターンとして処理
				FunctionSet.Instance.domestic.TurnEndProc();
			_user.divisions.ClearForceAll();
			UserDataSet.Save.mapData.ResetMenuLock();
		}

		public void OnMissionEnd(int n = 0)
		{
			CDebug.Logx(CDEnum.GAME, "Call OnMissionEnd");
		}

		/// <summary>
		/// For each front-line key that IsCorps, each of its 3 corps slots except "" and "-" is
		/// rolled for attack. Only keys with at least one attacking unit produce an order, whose
		/// target is a random town from that key's front-line list.
		/// </summary>
		public List<UIMapData> EnemyAttack()
		{
			List<UIMapData> files = new List<UIMapData>();
			MapDataControl.FrontLines fl = _user.mapData.GetFrontLines();
			
			foreach (var keyValue in fl.Keys)
			{
				if (keyValue.IsCorps())
				{
					bool attackFlag = false;
					UIMapData datas = new UIMapData();
					for (int n = 0; n < 3; n++)
					{
						if (keyValue.corps[n] != "" && keyValue.corps[n] != "-")
						{
							DataSet.DivisionData dv = _user.divisions.enemy.Find(a => a.id == keyValue.corps[n]);
							if (dv.enable)
							{
								Debug.Log($"m.corps[{n}]= {keyValue.corps[n]}dv = {dv}");
								// Integer Range excludes its upper bound, so r is 0 to 99.
								int r = UnityEngine.Random.Range(0, 100);
								int m = fl.upper ? 1 : 2;
								// Example: progress 30 with upper false gives p = 60, so r = 45
								// attacks and r = 75 goes to unselectUnit; progress 0 never
								// attacks.
								int p = dv.enemyDivision.progress * m;
								CDebug.Logx(CDEnum.GAME, "EnemyAttack({0}) = {1}<={2}", dv.unique, r, p);
								if (dv.enemyDivision.progress != 0 && p >= r)
								{
									datas.selectUnit[n] = dv;
									attackFlag = true;
								}
								else
									datas.unselectUnit.Add(dv);
							}
						}
					}
					if (attackFlag == true)
					{
						datas.selectTown = keyValue;
						int d = UnityEngine.Random.Range(0, fl[keyValue].Count);
						datas.targetTown = fl[keyValue][d];
						files.Add(datas);
					}
				}
			}
			return files;
		}

		public List<UIMapData> EnemyReinforcements(List<DataSet.DivisionData> divisions)
		{
			List<UIMapData> files = new List<UIMapData>();

			CDebug.Logx(CDEnum.GAME, "reinforcements={0}", divisions.Count);

			// Draws keys at random without replacement to shuffle them, so no front line always
			// gets reinforcements first.
			List<MapData> selectList = new List<MapData>(_user.mapData.GetFrontLines().Keys);
			int n = selectList.Count;
			List<MapData> setList = new List<MapData>();
			for (int i = 0; i < n; i++)
			{
				int r = UnityEngine.Random.Range(0, selectList.Count);
				setList.Add(selectList[r]);
				selectList.RemoveAt(r);
			}
			for (int i = 0; i < setList.Count; i++)
				setList[i].SetEnemyReinforcements(files, divisions);

			// プレイヤーの敵島にも配置する。
			if (divisions.Count > 0)
			{
				List<MapData>[] ar = _user.mapData.GetEnablePlayerEnemy();
				n = ar[1].Count;
				setList.Clear();
				for (int i = 0; i < n; i++)
				{
					int r = UnityEngine.Random.Range(0, ar[1].Count);
					setList.Add(ar[1][r]);
					// This empties ar[1] as it shuffles it into setList.
					ar[1].RemoveAt(r);
				}
				for (int i = 0; i < setList.Count; i++)
					setList[i].SetEnemyReinforcements(files, divisions);
			}
			return files;
		}



		public void OnOpenCheck()
		{
			CDebug.Logx(CDEnum.GAME, "Call OnOpenCheck");
			Dictionary<string, ItemData> dic = new Dictionary<string, ItemData>();
			for (int n = 0; n < UserDataSet.Save.itemData.Count; n++)
			{
				ItemData data = UserDataSet.Save.itemData[n];
				// Items with an empty id are skipped; a duplicate id makes Add throw.
				if (!data.id.IsEmpty())
					dic.Add(data.id, data);
			}
			OnOpenCheckItem(dic);
			Dictionary<int, RecipeDataSet> dic2 = new Dictionary<int, RecipeDataSet>();
			for (int n = 0; n < LDRecipeDataSet.Instance.Count; n++)
			{
				RecipeDataSet data = LDRecipeDataSet.Instance[n];
				// Only the first recipe for each index is kept.
				if (!dic2.ContainsKey(data.index))
					dic2.Add(data.index, data);
			}
			OnOpenCheckUnit(dic2, dic);
		}

		public void OnOpenCheckItem(Dictionary<string, DataSet.ItemData> ch)
		{
			// Opens each closed item whose openItem is already open, then restarts the scan by
			// recursion until nothing changes. Example: C needs B and B needs A; once A is open, B
			// and then C open whatever their order. A missing openItem key throws.
			List<string> ks = new List<string>(ch.Keys);
			for (int n = 0; n < ks.Count; n++)
			{
				ItemData d = ch[ks[n]];
				if (d.open == false && !d.openItem.IsEmpty())
				{
					if (ch[d.openItem].open == true)
					{
						d.open = true;
						OnOpenCheckItem(ch);
						return;
					}
				}
			}
		}

		public void OnOpenCheckUnit(Dictionary<int, DataSet.RecipeDataSet> rdc, Dictionary<string, DataSet.ItemData> ch)
		{
			// Same fixed-point scan for units: a release of -1 becomes 0 once its recipe's
			// openItem is open. Units without a recipe or openItem stay locked.
			for (int n = 0; n < UserDataSet.Save.unitData.player.Count; n++)
			{
				UnitData unit = UserDataSet.Save.unitData.player[n];
				if (unit.release == -1)
				{
					if (rdc.ContainsKey(unit.index))
					{
						RecipeDataSet dt = rdc[unit.index];
						if (!dt.openItem.IsEmpty())
						{
							if (ch[dt.openItem].open)
							{
								unit.release = 0;
								OnOpenCheckUnit(rdc, ch);
								return;
							}
						}
					}
				}
			}
		}

		public void SetMissionPhase(int n)
		{
			CDebug.Logx(CDEnum.GAME, "Call SetMissionPhase");
			// Sets the map state back to first and missionPhase to 0.
			_user.mapData.mapstate = UIMapState.first;
			_user.mapData.missionPhase = 0;
		}

		public void SetMission(string id)
		{
			var m = LDMissionDataSet.Instance.Find(a => a.uid == id);
			SetMission(m);
		}

		public void SetMission(DataSet.MissionDataSet m)
		{
			// moved adds up across missions, while missions restarts at 0 for the new mission.
			UserDataSet.Save.gameData.moved += m.moved;
			UserDataSet.Save.gameData.missionData = m;
			UserDataSet.Save.gameData.mission = m.ident;
			UserDataSet.Save.gameData.missions = 0;
		}

		//旧互換用
		public void ConsistencyData()
		{
			// On each map tile, corps entries containing the other side's marker are cleared and
			// their divisions set to NONINDEX. Example: a player tile with ["p1","e2","-"] becomes
			// ["p1","","-"].
			List<MapData> m_datas = UserDataSet.Save.mapData.GetAll();
			for (int n = 0; n < m_datas.Count; n++)
			{
				MapData d = m_datas[n];
				string s = d.dominion == DataSetDef.PLYER_DOMINION ? "e" : "p";
				List<string> ls = new List<string>();
				for (int i = 0; i < 3; i++)
				{
					if (d.corps[i].Contains(s))
					{
						UserDataSet.Save.divisions.FindDivision(d.corps[i]).position = DataSetDef.NONINDEX;
						ls.Add("");
					}
					else
						ls.Add(d.corps[i]);
				}
				d.corps = ls;
			}
		}

		// 戦闘マップデータセット
		public void SetMapdata(int mp)
		{
			// Uses the mission stored by SetMission.
			var m = UserDataSet.Save.gameData.missionData;
			SetMapdata(mp, m);
		}

		// 戦闘マップデータセット
		public void SetMapdata(int mp, DataSet.MissionDataSet m)
		{
			// A null mission leaves the current map data untouched.
			if (m != null)
			{
				CDebug.Logx(CDEnum.GAME, "MissionDataSet({0}:{1})= {2}", m.uid, m.ident, m.mapdata[mp]);
				UserDataSet.Save.mapData.ClearData();
				// mp indexes m.mapdata; the named TextAsset is parsed as JSON into MapHeadData
				// after the old map data is cleared.
				var t = CoreSystem.BinaryLoad.JsonToObject<DataSet.MapHeadData>(CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + m.mapdata[mp]).text);
				UserDataSet.Save.mapData.headData = t;
				// CSV登録
				UserDataSet.Save.mapData.SetMapDataControlOver(t.datas, true);
			}
		}
	}
}
