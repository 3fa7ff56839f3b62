/*
 * Pairs unit and division references in DivUnitData, and gathers operations on the user's division
 * lists in DivisionFunction. A division holds slots of unit indexes, where -1 means empty, plus a
 * leader slot number. The methods move units between slots, keep the leader on an occupied slot,
 * save and restore slot layouts through playerStor, and run turn and map upkeep for player and
 * enemy divisions. Most methods go through _user from FunctionSetBase, while ClearAllDivision,
 * ClearHPBattleMaxAll and RepairDivs read UserDataSet.Save.
 */
using DataSet;

namespace FunctionSets
{
	/// <summary>
	/// Holds a division, a unit or both; IsDivision and IsUnit tell which reference is set. num and
	/// pos use -1 for none.
	/// </summary>
	public class DivUnitData
	{
		public DivUnitData()
		{
			this.division = null;
			this.unit = null;
			this.num = -1;
			this.pos = -1;
			this.token = "";
			this.leader = false;
			this.mother = -1;
			this.numLock = new bool[2];
		}

		/// <summary>
		/// mother is not assigned here or in the single-unit constructor, so it stays at the int
		/// default 0 rather than the -1 that the parameterless constructor sets.
		/// </summary>
		public DivUnitData(DataSet.DivisionData dv, DataSet.UnitData u, int d, int p, string t, bool l)
		{
			this.division = dv;
			this.unit = u;
			this.num = d;
			this.pos = p;
			this.token = t;
			this.leader = l;
			this.numLock = new bool[2];
		}

		public DivUnitData(DataSet.UnitData u)
		{
			this.division = null;
			this.unit = u;
			this.num = -1;
			this.pos = -1;
			this.token = "";
			this.leader = false;
			this.numLock = new bool[2];
		}

		public bool IsDivision
		{
			get
			{
				return this.division != null;
			}
		}

		public bool IsUnit
		{
			get
			{
				return this.unit != null;
			}
		}

		/// <summary>
		/// One-based form of num: num 2 gives 3, and the unset -1 gives 0.
		/// </summary>
		public int nump
		{
			get
			{
				return this.num + 1;
			}
		}

		public DataSet.DivisionData division;

		public DataSet.UnitData unit;

		public int num;

		public int pos;

		public string token;

		public bool leader;

		public int mother;

		public bool[] numLock;
	}

    public class DivisionFunction : FunctionSetBase
	{
		/// <summary>
		/// Cycles the target through 0, 1, 2. The increment happens before the mod 3, so 2 becomes
		/// 0 and 5 becomes 6 % 3 = 0.
		/// </summary>
		public void SetDivisionTarget(int di)
		{
			int num = _user.divisions.player[di].target;
			num++;
			num %= 3;
			_user.divisions.player[di].target = num;
		}

		/// <summary>
		/// Divisions whose leader is -1 keep their current target.
		/// </summary>
		public void AllDivisionTarget(int ix)
		{
			foreach (DataSet.DivisionData division in _user.divisions.player)
			{
				if (division.leader != -1)
				{
					division.target = ix;
				}
			}
		}

		/// <summary>
		/// Adds Payment(0) of each occupied unit into one of four buckets chosen by its pay value.
		/// Units with pay below 0 or above 3 add nothing. Example: two units with pay 1 paying 5
		/// and 7 give {0,12,0,0}.
		/// </summary>
		public int[] GetDivisionCost(DataSet.DivisionData dv)
		{
			int[] array = new int[4];
			int count = dv.unit.Count;
			for (int i = 0; i < count; i++)
			{
				if (dv.CheckUnit(i))
				{
					if (dv.unit[i].unitDatas.pay > -1)
					{
						if (dv.unit[i].unitDatas.pay <= 3)
						{
							array[dv.unit[i].unitDatas.pay] += dv.unit[i].Payment(0);
						}
					}
				}
			}
			return array;
		}

		public void RejectUnitDivision(int fn)
		{
			int count = _user.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.player[i];
				for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
				{
					// break ends only the slot loop, so the unit leaves its first matching slot in
					// every division, not just in the first division where it is found.
					if (divisionData.divs[j] == fn)
					{
						divisionData.RemovePlayerUnit(j);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Calls RemovePlayerUnit for every position from 0 to dv.unit.Count - 1, occupied or not.
		/// </summary>
		public void ClearDivision(DataSet.DivisionData dv)
		{
			for (int i = 0; i < dv.unit.Count; i++)
			{
				dv.RemovePlayerUnit(i);
			}
		}

		public void ClearAllDivision()
		{
			int count = UserDataSet.Save.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				DataSet.DivisionData divisionData = UserDataSet.Save.divisions.player[i];
				// Only divisions that have a leader and are not placed (IsPosition false) are
				// disbanded.
				if (divisionData.IsLeader && !divisionData.IsPosition)
				{
					this.ClearDivision(divisionData);
				}
			}
		}

		/// <summary>
		/// Copies the leader and every slot of player division d into store n; the log line shows
		/// only slots 0 to 5.
		/// </summary>
		public void StorTempDivs(int n, int d)
		{
			DataSet.DivisionData divisionData = _user.divisions.player[d];
			_user.divisions.playerStor[n].leader = divisionData.leader;
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
			{
				_user.divisions.playerStor[n].divs[i] = divisionData.divs[i];
			}
			global::UnityEngine.Debug.Log(StringExtensions.Params("StorTempDivs({0}) = {1}:{2}:{3}:{4}:{5}:{6}", new object[]
			{
				n,
				_user.divisions.playerStor[n].divs[0],
				_user.divisions.playerStor[n].divs[1],
				_user.divisions.playerStor[n].divs[2],
				_user.divisions.playerStor[n].divs[3],
				_user.divisions.playerStor[n].divs[4],
				_user.divisions.playerStor[n].divs[5]
			}));
		}

		public void RestorTempDivs(int n, int d)
		{
			DataSet.DivisionData divisionData = _user.divisions.player[d];
			// Nothing happens when IsPositionEnable is true. Qualifying units are first pulled out
			// of any division holding them, this one included, and only then written back. A
			// stored unit that no longer exists or is not IsStandbyEnable leaves its slot
			// unchanged. A unit that passes the first check but has release other than 1 is
			// removed and not put back.
			if (!divisionData.IsPositionEnable)
			{
				int[] array = new int[]
				{
					-1,
					-1,
					-1,
					-1,
					-1,
					-1
				};
				for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
				{
					int unitIdx = _user.divisions.playerStor[n].divs[i];
					DataSet.UnitData unitData = _user.unitData.player.Find((DataSet.UnitData a) => a.index == unitIdx);
					if (unitData != null && unitData.IsStandbyEnable)
					{
						this.RejectUnitDivision(unitIdx);
						array[i] = unitIdx;
					}
				}
				for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
				{
					if (array[j] != -1)
					{
						DataSet.UnitData unitData2 = _user.unitData.player.Find((DataSet.UnitData a) => a.index == array[j]);
						if (unitData2 != null && unitData2.release == 1 && unitData2.IsStandbyEnable)
						{
							divisionData.divs[j] = array[j];
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns store n to the empty state, with the leader and every slot at -1.
		/// </summary>
		public void ResetTempDivs(int n)
		{
			global::UnityEngine.Debug.Log(StringExtensions.Field("ResetTempDivs", n));
			_user.divisions.playerStor[n].leader = -1;
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
			{
				_user.divisions.playerStor[n].divs[i] = -1;
			}
		}

		/// <summary>
		/// Null does nothing. When slots 0 to 5 are all -1 they sum to -6 and the leader is
		/// cleared. With no leader, the first occupied slot becomes leader and
		/// SetAssistUnitPosition runs. If the leader's slot was emptied, a new leader is picked
		/// without SetAssistUnitPosition. Example: divs {-1,-1,4,-1,-1,-1} with leader -1 sum to
		/// -1, so the leader becomes 2.
		/// </summary>
		public void SetLeaderIntegrity(DataSet.DivisionData dv)
		{
			if (dv != null)
			{
				if (dv.divs[0] + dv.divs[1] + dv.divs[2] + dv.divs[3] + dv.divs[4] + dv.divs[5] == -6)
				{
					dv.leader = -1;
					return;
				}
				if (dv.leader == -1)
				{
					dv.leader = this.LeaderFindSet(dv.divs.ToArray());
					dv.SetAssistUnitPosition(dv.leader);
					return;
				}
				if (dv.divs[dv.leader] == -1)
				{
					dv.leader = this.LeaderFindSet(dv.divs.ToArray());
				}
			}
		}

		public void SetLeaderIntegrityAll()
		{
			int count = _user.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				this.SetLeaderIntegrity(_user.divisions.player[i]);
			}
		}

		/// <summary>
		/// Returns the position of the first slot that is not -1, or -1 when every slot is -1.
		/// </summary>
		public int LeaderFindSet(int[] d)
		{
			int result = -1;
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
			{
				if (d[i] != -1)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Fills only the first player division whose CheckUnit() is 0 and sets its index to its
		/// list position; if no division qualifies, nothing is added.
		/// </summary>
		public void AddPlayerDivision(DataSet.DivisionDataSet dds)
		{
			int count = _user.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				if (_user.divisions.player[i].CheckUnit() == 0)
				{
					_user.divisions.CreateDivisionDataTest(_user.divisions.player[i], dds);
					_user.divisions.player[i].index = i;
					break;
				}
			}
		}

		/// <summary>
		/// Removing fn from every division first means that, once placed at slot tn of division td,
		/// the unit sits nowhere else.
		/// </summary>
		public void SetUnitDivision(int fn, int td, int tn)
		{
			this.RejectUnitDivision(fn);
			_user.divisions.player[td].SetUnit(tn, fn);
		}

		/// <summary>
		/// Within one division the two slots are exchanged. Across divisions both occupants are
		/// read before the removals, so the cross placement uses the original units.
		/// </summary>
		public void SetDivision(int fd, int fn, int td, int tn)
		{
			global::UnityEngine.Debug.Log(StringExtensions.Params("fd={0} fn={1} td={2} tn={3}", new object[]
			{
				fd,
				fn,
				td,
				tn
			}));
			DataSet.DivisionData divisionData = _user.divisions.player[fd];
			DataSet.DivisionData divisionData2 = _user.divisions.player[td];
			int fromUnit = divisionData.divs[fn];
			int toUnit = divisionData2.divs[tn];
			if (fd == td)
			{
				divisionData2.ExchangeUnit(fn, tn);
				return;
			}
			divisionData.RemovePlayerUnit(fn);
			divisionData2.RemovePlayerUnit(tn);
			divisionData2.SetUnit(tn, fromUnit);
			divisionData.SetUnit(fn, toUnit);
		}

		/// <summary>
		/// Swaps both the list positions and the index fields. With fd 0 and td 3, the division
		/// from position 3 moves to 0 and takes the index the other division had, which is 0 if
		/// indexes matched positions.
		/// </summary>
		public void ExchangeDivisions(int fd, int td)
		{
			DataSet.DivisionData divisionData = _user.divisions.player[fd];
			DataSet.DivisionData divisionData2 = _user.divisions.player[td];
			int index = divisionData2.index;
			divisionData2.index = divisionData.index;
			divisionData.index = index;
			_user.divisions.player[fd] = divisionData2;
			_user.divisions.player[td] = divisionData;
		}

		public void UnLockDivision(bool b)
		{
			global::UnityEngine.Debug.Log("UnLockDivision = " + b.ToString());
			int count = _user.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				_user.divisions.player[i].enable = b;
			}
		}

		public void UnLockDivisionEnemy(bool b)
		{
			int count = _user.divisions.enemy.Count;
			for (int i = 0; i < count; i++)
			{
				_user.divisions.enemy[i].enable = b;
			}
		}

		public void UnLockDivision(DataSet.DivisionData d, bool b)
		{
			d.enable = b;
		}

		/// <summary>
		/// Null does nothing. A non-negative division number clears the unit's slot at location.
		/// release is set to 2 for every non-null unit, even one in no division.
		/// </summary>
		public void RemoveUnit(DataSet.UnitData ud)
		{
			if (ud == null)
			{
				return;
			}
			if (0 <= ud.division)
			{
				DataSet.DivisionData divisionData = _user.divisions.player[ud.division];
				if (divisionData != null)
				{
					divisionData.RemovePlayerUnit(ud.location);
				}
			}
			ud.release = 2;
		}

		/// <summary>
		/// Enemy divisions that are not placed count reinforcements down by one, stopping at 0.
		/// Every enemy division is enabled again.
		/// </summary>
		public void OnTurnEndProc()
		{
			int count = _user.divisions.enemy.Count;
			for (int i = 0; i < count; i++)
			{
				DataSet.DivisionData divisionData = _user.divisions.enemy[i];
				if (!divisionData.IsPosition && divisionData.reinforcements > 0)
				{
					divisionData.reinforcements--;
				}
				divisionData.enable = true;
			}
		}

		/// <summary>
		/// Enabled towns are fetched once and reused for both sides. A player division with
		/// CheckAlive() 0 is removed from every enabled town and given HP1All. An enemy one is
		/// removed, refilled with FullAll, and gets its reinforcements reset from enemyDivision.
		/// </summary>
		public void OnMapCheckProc()
		{
			var towns = _user.mapData.GetEnable();
			var count = _user.divisions.player.Count;
			for (int num = 0; num < count; num++)
			{
				var div = _user.divisions.player[num];
				if (div.CheckAlive() == 0)
				{
					for (var i = 0; i < towns.Count; i++)
					{
						towns[i].CorpsRemove(div);
					}

					div.HP1All();
				}
			}

			var count3 = _user.divisions.enemy.Count;
			for (var j = 0; j < count3; j++)
			{
				var enemyDiv = _user.divisions.enemy[j];
				if (enemyDiv.CheckAlive() == 0)
				{
					for (var k = 0; k < towns.Count; k++)
					{
						towns[k].CorpsRemove(enemyDiv);
					}

					enemyDiv.FullAll();
					enemyDiv.reinforcements = enemyDiv.enemyDivision.reinforcements;
				}
			}
		}

		/// <summary>
		/// Only divisions whose position is above DataSetDef.NONINDEX recover, on both sides.
		/// </summary>
		public void TurnRecoveryForce()
		{
			int count = _user.divisions.player.Count;
			for (int i = 0; i < count; i++)
			{
				if (_user.divisions.player[i].position > DataSetDef.NONINDEX)
				{
					_user.divisions.player[i].TurnRecoveryForce();
				}
			}
			int count2 = _user.divisions.enemy.Count;
			for (int j = 0; j < count2; j++)
			{
				if (_user.divisions.enemy[j].position > DataSetDef.NONINDEX)
				{
					_user.divisions.enemy[j].TurnRecoveryForce();
				}
			}
		}

		/// <summary>
		/// Skips units whose index is not above NONINDEX or whose release is below 0.
		/// </summary>
		public void ClearHPBattleMaxAll()
		{
			int count = UserDataSet.Save.unitData.player.Count;
			for (int i = 0; i < count; i++)
			{
				DataSet.UnitData unitData = UserDataSet.Save.unitData.player[i];
				if (unitData.index > DataSetDef.NONINDEX && unitData.release > -1)
				{
					unitData.hp.ClearBattleMax();
				}
			}
		}

		/// <summary>
		/// Empty ids are skipped. For each other id, only the first player unit found with it is
		/// passed to RepairDuplicate, and ids matching no unit are ignored.
		/// </summary>
		public void RepairDivs()
		{
			foreach (string st in ExtraConstants.CHECK_ORIGIN)
			{
				if (!st.IsEmpty())
				{
					DataSet.UnitData unitData = UserDataSet.Save.unitData.player.Find((DataSet.UnitData a) => a.unitDatas.id == st);
					if (unitData != null)
					{
						UserDataSet.Save.divisions.RepairDuplicate(unitData.index);
					}
				}
			}
		}
		/// <summary>
		/// These are instance fields, not consts, so each DivisionFunction holds its own reference
		/// and a caller can reassign it.
		/// </summary>
		public string ClearDivisionDialog = "師団を解散しますか？";

		public string ClearAllDivisionDialog = "全師団を解散しますか？";
	}
}
