/*
 * Applies status ailments from an attacking unit to a defending unit, and rebuilds battle state
 * around the divisions taking part. SetAilmentBefore and SetAilmentAfter share one shape: they
 * mark ailments already active on the target in a result list, may stop early when i > 0, then try
 * each ailment and record panel tags. CheckAilment decides most of these ailments and falls back
 * to a probability roll that GetAilmentDivine scales. SetBattleData fixes the battleDivision
 * layout used throughout, with player slots from index 0 and enemy slots from index 3. The
 * StatusDivisionAll overloads reset timing-skill work through an InitAllTimingSkillExecCalc
 * variant before they recompute unit stats.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Video;
using DataSet;
using SkillConfig;

using CoreSystem;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
		/// <summary>
		/// Fills ret at the index of each ailment tag already active on unitTo, then tries the H006
		/// effect (charm or paralysis) and the H007 seal. ret must hold at least
		/// STR_TAGAILMENT.Count entries and is changed in place as well as returned. With type 0
		/// and i &gt; 0 there is a one-in-two chance of applying nothing. With any other type, i
		/// &gt; 0 always stops before anything is applied. Each panel tag is added to panelAtt at
		/// most once.
		/// </summary>
		public List<string> SetAilmentAfter(List<string> ret, int type, UnitData unitFrom, UnitData unitTo, DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef) {
		bool flag;
		for (int j = 0; j < DataSetDef.STR_TAGAILMENT.Count; j++) {
			if (unitTo.skills.skills.GetSkillIdActiveCount(DataSetDef.STR_TAGAILMENT[j]) > 0) {
				ret[j] = DataSetDef.STR_TAGAILMENT[j];
			}
		}
		if (type == 0) {
			// Type 0 checks immunity first: a positive G006 plus J034 sum on the target returns
			// before the random draw.
			if (unitTo.work.CalcG006[0] + unitTo.work.CalcJ034[0] > 0) {
				return ret;
			}
			// Random.Range with int arguments excludes the upper bound, so num is 0 or 1 with
			// equal chance.
			int num = UnityEngine.Random.Range(0, 2);
			if (i > 0 && num == 0) {
				CDebug.Logx(CDEnum.BTL, string.Format("[{0}] {1} 複数状態異常の無効化：ﾗﾝﾀﾞﾑ値[{2}]", i, unitTo.unique, num), Array.Empty<object>());
				return ret;
			}
		} else if (i > 0 || unitTo.work.CalcG006[0] + unitTo.work.CalcJ034[0] > 0) {
			return ret;
		}
		flag = false;
		
		// The H006 branch needs a positive attacker H006, neither CHECK_J030 nor CHECK_M048 on the
		// target, no active skill named 勇猛果敢, and no 炎 or 超 tribe tag on the target.
		if (unitFrom.work.CalcH006[0] > 0 && !unitTo.work.CHECK_J030 && !unitTo.work.CHECK_M048 && unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 &&  !unitTo.tribe.NTCompareStr(new string[] { "炎","超"})) {
			// Only an attacker and target with opposite 男/女 tags get charm, with H006 as its
			// power. Every other pairing, including units with neither tag, gets paralysis with a
			// fixed power of 1.
			if (unitFrom.tribe.NTCompareStr(new string[] { "男" }) && unitTo.tribe.NTCompareStr(new string[] { "女" })||
				unitFrom.tribe.NTCompareStr(new string[] { "女" }) && unitTo.tribe.NTCompareStr(new string[] { "男" })) {
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["魅了攻撃"], new int[] { unitFrom.work.CalcH006[0] });
					divTo.SetG001005();
					if (panelAtt.FindIndex((string a) => a == "H006") == -1) {
						panelAtt.Add("H006");
					}
					// ret indices follow the tag order in STR_TAGAILMENT, the same order the
					// opening loop uses.
					ret[4] = DataSetDef.STR_TAGAILMENT[4];
					flag = true;

			} else {
					unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["麻痺攻撃"], new int[] { 1 });
					if (panelAtt.FindIndex((string a) => a == "H004") == -1) {
						panelAtt.Add("H004");
					}
					ret[2] = DataSetDef.STR_TAGAILMENT[2];
					flag = true;
			}
		}
		// Seal is checked separately and can land on the same call as H006. It is blocked only by
		// the 勇猛果敢 skill and the 超 tag, not by CHECK_J030 or CHECK_M048.
		if (unitFrom.work.CalcH007[0] > 0 && unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0&&!unitTo.tribe.NTCompareStr(new string[] { "超" })) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["封印攻撃"], Array.Empty<int>());
			divTo.SetG001005();
			if (panelAtt.FindIndex((string a) => a == "H007") == -1) {
				panelAtt.Add("H007");
			}
			ret[5] = DataSetDef.STR_TAGAILMENT[5];
			flag = true;
		}
		// H050 goes on the defender's panel only when i > 0 and this call applied at least one
		// ailment.
		if (flag && i > 0 && panelDef.FindIndex((string a) => a == "H050") == -1) {
			panelDef.Add("H050");
		}

				return ret;
	}

			/// <summary>
			/// Same prelude as SetAilmentAfter, but without the up-front G006/J034 return; each
			/// ailment instead goes through CheckAilment, which applies that check only on its
			/// guaranteed path. Ten ailments are tried independently, so one call can apply
			/// several.
			/// </summary>
			public List<string> SetAilmentBefore(List<string> ret, int type, UnitData unitFrom, UnitData unitTo, DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef) {
				bool flag;
		for (int j = 0; j < DataSetDef.STR_TAGAILMENT.Count; j++) {
			if (unitTo.skills.skills.GetSkillIdActiveCount(DataSetDef.STR_TAGAILMENT[j]) > 0) {
				ret[j] = DataSetDef.STR_TAGAILMENT[j];
			}
		}
		if (type == 0) {
			int num = UnityEngine.Random.Range(0, 2);
			if (i > 0 && num == 0) {
				CDebug.Logx(CDEnum.BTL, string.Format("[{0}] {1} 複数状態異常の無効化：ﾗﾝﾀﾞﾑ値[{2}]", i, unitTo.unique, num), Array.Empty<object>());
				return ret;
			}
		} else if (i > 0) {
			return ret;
		}
		flag = false;
		// Each CheckAilment call passes the attacker's strength for the ailment, the target
		// division's guard counter for it, and the tribe tags that block it; poison is blocked by
		// 死, 毒 or 超.
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH003[0], divTo.work.CalcG001[0], "死", "毒", "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["毒化攻撃"], new int[] { unitFrom.work.CalcH003[0] });
			if (panelAtt.FindIndex((string a) => a == "H003") == -1) {
				panelAtt.Add("H003");
			}
			ret[1] = DataSetDef.STR_TAGAILMENT[1];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH004[0], divTo.work.CalcG003[0], "雷", "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["麻痺攻撃"], new int[] { unitFrom.work.CalcH004[0] });
			// A paralysed unit with H104 power above 1 that is its division's tactics user removes
			// the division plate from the UI. In status mode 0 that is the name-panel plate, whose
			// data is refreshed first; otherwise it is the status panel. The division needs an
			// index above -1.
			if (unitTo.skills.skills.GetSkillIdPowerValue("H104")[0] > 1 && divTo.index > -1 && divTo.tactics.user == unitTo.location) {
				if (view.statusMode == 0) {
					main.divisionNamePanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionPlateControl>().SetDiviData(divTo, this);
					main.divisionNamePanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionPlateControl>().DivisonPlateDelete();
				} else {
					main.statusDiviPanels[GetDivisionLocation(divTo, false)].GetComponent<DivisionStatusController>().DivisonPlateDelete();
				}
			}
			if (panelAtt.FindIndex((string a) => a == "H004") == -1) {
				panelAtt.Add("H004");
			}
			ret[2] = DataSetDef.STR_TAGAILMENT[2];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH005[0], divTo.work.CalcG002[0], "神", "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["呪の一撃"], Array.Empty<int>());
			if (panelAtt.FindIndex((string a) => a == "H005") == -1) {
				panelAtt.Add("H005");
			}
			ret[3] = DataSetDef.STR_TAGAILMENT[3];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH008[0], divTo.work.CalcG004[0], "超")) {
			// Dispel passes CheckAilment but is still withheld from a CHECK_M048 target unless the
			// attacker has a positive H052.
			if (!unitTo.work.CHECK_M048 || (unitTo.work.CHECK_M048 && unitFrom.work.CalcH052[0] > 0)) {
				unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["解除攻撃"], Array.Empty<int>());
				if (panelAtt.FindIndex((string a) => a == "H008") == -1) {
					panelAtt.Add("H008");
				}
				ret[6] = DataSetDef.STR_TAGAILMENT[6];
				flag = true;
			}
		}
		// The four stat reductions read CalcHStatus slots 0, 2, 4 and 6 and share the G004 guard
		// with dispel; each passes its slot value as the reduction's power.
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[0], divTo.work.CalcG004[0], "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["攻撃削減"], new int[] { unitFrom.work.CalcHStatus[0] });
			if (panelAtt.FindIndex((string a) => a == "H009") == -1) {
				panelAtt.Add("H009");
			}
			ret[7] = DataSetDef.STR_TAGAILMENT[7];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[2], divTo.work.CalcG004[0], "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["防御削減"], new int[] { unitFrom.work.CalcHStatus[2] });
			if (panelAtt.FindIndex((string a) => a == "H010") == -1) {
				panelAtt.Add("H010");
			}
			ret[8] = DataSetDef.STR_TAGAILMENT[8];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[4], divTo.work.CalcG004[0], "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["速度削減"], new int[] { unitFrom.work.CalcHStatus[4] });
			if (panelAtt.FindIndex((string a) => a == "H011") == -1) {
				panelAtt.Add("H011");
			}
			ret[9] = DataSetDef.STR_TAGAILMENT[9];
			flag = true;
		}
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcHStatus[6], divTo.work.CalcG004[0], "超")) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["知力削減"], new int[] { unitFrom.work.CalcHStatus[6] });
			if (panelAtt.FindIndex((string a) => a == "H012") == -1) {
				panelAtt.Add("H012");
			}
			ret[10] = DataSetDef.STR_TAGAILMENT[10];
			flag = true;
		}
		// H014 is used both as the CheckAilment power and as the threshold of a second Rand100
		// roll, so H014 = 30 lands only when that roll comes out below 30.
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH014[0], divTo.work.CalcG005[0], "氷", "超") && DataSetDef.Rand100(0) < unitFrom.work.CalcH014[0]) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["凍結攻撃"], Array.Empty<int>());
			if (panelAtt.FindIndex((string a) => a == "H014") == -1) {
				panelAtt.Add("H014");
			}
			ret[11] = DataSetDef.STR_TAGAILMENT[11];
			flag = true;
		}
		// Stop passes a guard of 0, so no division counter blocks it. Only the 星 tag and the
		// target's G006/J034 sum keep it off the guaranteed path.
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH015[0], 0, "星") && DataSetDef.Rand100(0) < unitFrom.work.CalcH015[0]) {
			unitTo.skills.AddSkillsId(DataSetDef.TAGAILMENTNAME["停止攻撃"], Array.Empty<int>());
			if (panelAtt.FindIndex((string a) => a == "H015") == -1) {
				panelAtt.Add("H015");
			}
			ret[12] = DataSetDef.STR_TAGAILMENT[12];
			flag = true;
		}
		if (flag && i > 0 && panelDef.FindIndex((string a) => a == "H050") == -1) {
			panelDef.Add("H050");
		}

				return ret;
			}

			/// <summary>
			/// Returns a multiplier for the H052 roll from the attacker's and target's divine
			/// lists. Values pair as 0/1, 2/3 and 4/5: a target entry equal to an attacker entry
			/// gives 0.5, its pair partner gives 2, and otherwise the result stays 1. Later matches
			/// overwrite earlier ones, so attacker [0] against target [0, 1] ends at 2, while
			/// target [1, 0] ends at 0.5.
			/// </summary>
			private float GetAilmentDivine(List<int> from, List<int> to) {
		float num = 1f;
		for (int i = 0; i < from.Count; i++) {
			if (from[i] != DataSetDef.NON_DIVINE) {
				int num2 = from[i];
				switch (num2) {
				case 0:
					for (int j = 0; j < to.Count; j++) {
						if (to[j] == 0) {
							num = 0.5f;
						}
						if (to[j] == 1) {
							num = 2f;
						}
					}
					break;
				case 1:
					for (int k = 0; k < to.Count; k++) {
						if (to[k] == 1) {
							num = 0.5f;
						}
						if (to[k] == 0) {
							num = 2f;
						}
					}
					break;
				case 2:
					for (int l = 0; l < to.Count; l++) {
						if (to[l] == 2) {
							num = 0.5f;
						}
						if (to[l] == 3) {
							num = 2f;
						}
					}
					break;
				case 3:
					for (int m = 0; m < to.Count; m++) {
						if (to[m] == 3) {
							num = 0.5f;
						}
						if (to[m] == 2) {
							num = 2f;
						}
					}
					break;
				case 4:
					for (int n = 0; n < to.Count; n++) {
						if (to[n] == 4) {
							num = 0.5f;
						}
						if (to[n] == 5) {
							num = 2f;
						}
					}
					break;
				case 5:
					for (int num3 = 0; num3 < to.Count; num3++) {
						if (to[num3] == 5) {
							num = 0.5f;
						}
						if (to[num3] == 4) {
							num = 2f;
						}
					}
					break;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Decides one ailment. The guaranteed path needs positive power, zero guard, a zero G006 plus
	/// J034 sum on the target, and none of the given tribe tags. Otherwise, a positive attacker
	/// H052 allows a roll that can land the ailment through guard, immunity or tribe tags. On that
	/// path power only has to be positive; its size is not used.
	/// </summary>
	private bool CheckAilment(UnitData unitFrom, UnitData unitTo, DivisionData divTo, int ailmentPower, int ailmentGuard, params string[] tribe) {
		bool result = false;
		int num = unitFrom.work.CalcH052[0];
		if (ailmentPower > 0 && ailmentGuard == 0 && unitTo.work.CalcG006[0] + unitTo.work.CalcJ034[0] == 0 && !unitTo.tribe.NTCompareStr(tribe)) {
			result = true;
		} else if (num > 0 && ailmentPower > 0) {
			// The speed gap is floored at 0 before its square root is taken.
			DOUBLE spdDiff = (DOUBLE)(float)(unitFrom.SPD - unitTo.SPD < 0 ? 0 : unitFrom.SPD - unitTo.SPD);
			float ailmentDivine = GetAilmentDivine(unitFrom.divine, unitTo.divine);
			// Target resistance is 10 per active G006 skill, 15 per 超 tribe tag and 10 per active
			// G005 skill on the division.
			int num2 = unitTo.skills.skills.GetSkillIdActiveCount("G006") * 10 + unitTo.tribe.NTCountStr("超") * 15 + divTo.GetActiveSkills("G005") * 10;
			// The level gap (target minus attacker) is clamped to the H016 bounds.
			int num3 = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H016, unitTo.LEVEL - unitFrom.LEVEL));
			// Example: H052 30, speed gap 16 (root 4), no resistance, a level term of 0 and a
			// divine multiplier of 2 give (30 + 4 - 0 - 0) * 2 = 68, which lands when the Rand100
			// result is below 68. The int cast truncates toward zero.
			int num4 = (int)(((float)num + spdDiff.Sqrt - (float)num2 - (float)num3) * ailmentDivine);
			int num5 = DataSetDef.Rand100(0);
			if (num4 > num5) {
				result = true;
				// When the roll lands, the attacker's own panel gets H052, once.
				if (!unitFrom.work.PanelAtt.Contains("H052")) {
					unitFrom.work.PanelAtt.Add("H052");
				}
			} else {
				result = false;
			}
		}
		return result;
	}

		/// <summary>
		/// Loads the current battle's divisions into battleDivision and prepares them. The final
		/// calls run in a fixed order: base skills set active, leader skill, round-start unit init,
		/// then leader backup.
		/// </summary>
		public void SetBattleData() {
		for (int i = 0; i < GameData.battleData.player.Count; i++)
		{
			// -1 marks an empty player slot, and that slot keeps whatever battleDivision already
			// held.
			if (GameData.battleData.player[i] != -1)
			{
				battleDivision[i] = Divisions.player[GameData.battleData.player[i]];
				battleDivision[i].SetBattleHPAll();
			}
		}
		// Enemy slots start at 3, and num advances even for -1 entries, so enemy entry k always
		// maps to slot 3 + k.
		int num = 3;
		for (int j = 0; j < GameData.battleData.enemy.Count; j++)
		{
			if (GameData.battleData.enemy[j] != -1)
			{
				battleDivision[num] = Divisions.enemy[GameData.battleData.enemy[j]];
				battleDivision[num].SetBattleHPAll();
			}
			num++;
		}
		ClearBTLWork();
		// Walls are added onto the current values, not assigned.
		if (!GameData.selecter)
		{
			if (GameData.battleData.attacker == 0)
			{

				DivisionField[1].wall += UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].GetWallEnemy(GameData.difficulty, GameData.difficulty2);
				DivisionField[0].wall += UserDataSet.Save.forceData.resource[5].add;
			}
			else
			{
				// Example: difficulty 3, turn 16 and difficulty2 1 give (int)(6 * 4) + 50 = 74.
				DivisionField[1].wall += (int)((float)(GameData.difficulty * 2) * Mathf.Sqrt(GameData.turn)) + GameData.difficulty2 * 50;
				DivisionField[0].wall += UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].GetWallPlayer(UserDataSet.Save.forceData.resource[5].add);
			}
		}
		for (int k = 0; k < BTL_Enemy.Count; k++)
		{
			if (BTL_Enemy[k].CheckUnit() != 0)
			{
				BTL_Enemy[k].ClearTacticsData();
			}
		}
		// When debugLevel is above 1, every division with units gets force 500.
		if (CoreSystem.GameDatas.debugLevel > 1)
		{
			for (int l = 0; l < battleDivision.Count; l++)
			{
				if (battleDivision[l].CheckUnit() != 0)
				{
					battleDivision[l].force = 500;
				}
			}
		}
		SetSkillExecActiveAll();
		SetLeader();
		InitUnitDataBattleAll();
		BackUpDivLeaderPush();
	}

	/// <summary>
	/// Resets division and unit work data, then refreshes each unit's status for its division's
	/// dominion. Divisions with no units are left unchanged.
	/// </summary>
	public void ClearBTLWork()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].CheckUnit() != 0)
			{
				battleDivision[i].work.Init();
				List<UnitData> unitData = battleDivision[i].GetUnitData();
				for (int j = 0; j < unitData.Count; j++)
				{
					unitData[j].work.Init();
					unitData[j].GetStatusRefresh(battleDivision[i].dominion);
				}
			}
		}
	}

	/// <summary>
	/// Loops over slot indices up to divs.Count and touches only slots where CheckUnit(j) is true.
	/// Base skills are rebuilt before every skill is set active.
	/// </summary>
	public void SetSkillExecActiveAll()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckUnit(j))
				{
					battleDivision[i].unit[j].SetBaseSkill(battleDivision[i].unit[j].unitDatas, battleDivision[i].dominion);
					battleDivision[i].unit[j].skills.skills.SetExecActiveAll();
				}
			}
		}
	}

	/// <summary>
	/// Gives the unit in the leader slot its leader skill, passing the division index.
	/// </summary>
	public void SetLeader()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].CheckUnit(battleDivision[i].leader))
			{
				battleDivision[i].unit[battleDivision[i].leader].SetLeaderSkill(i);
			}
		}
	}

	public void InitUnitDataBattleAll()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckUnit(j))
				{
					battleDivision[i].unit[j].BTL_InitBattleRoundStart();
				}
			}
		}
	}

	/// <summary>
	/// The whole battleDivision list is passed, so the unit's status can draw on every division.
	/// </summary>
	public void InitStatusUnit(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud)
	{
		ud.SetBattleStatusAll(divFrom, divTo, battleDivision);
	}

	public void InitStatusDivisionUnitAll(DataSet.DivisionData self, DataSet.DivisionData target)
	{
		for (int i = 0; i < self.unit.Count; i++)
		{
			if (self.CheckUnit(i))
			{
				InitStatusUnit(self, target, self.unit[i]);
			}
		}
	}

	/// <summary>
	/// Full recompute: resets timing-skill work for every division, then pairs each division with
	/// the opposite slot (0 with 3, 1 with 4, 2 with 5, and back). A null opposite slot is passed
	/// as null. The offset needs at least six entries to stay in range.
	/// </summary>
	public void StatusDivisionAll()
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		InitAllTimingSkillExecCalc();
		int num = 3;
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (i > 2)
			{
				num = -3;
			}
			InitStatusDivisionUnitAll(battleDivision[i], CoreSystem.CoreExtensions.IsNull(battleDivision[i + num]) ? null : battleDivision[i + num]);
		}
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(全師団)：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// dominions 0 selects the player side and anything else the enemy side. Each division goes
	/// through the single-division overload, so timing skills are reset and rerun once per
	/// division, and no target is passed.
	/// </summary>
	public void StatusDivisionAll(int dominions)
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		List<DataSet.DivisionData> list = ((dominions != 0) ? BTL_Enemy : BTL_Player);
		for (int i = 0; i < list.Count; i++)
		{
			StatusDivisionAll(list[i]);
		}
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(片陣営)：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// Resets and reruns timing skills around dd and its opposite division, then recomputes dd's
	/// units with no target.
	/// </summary>
	public void StatusDivisionAll(DataSet.DivisionData dd)
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		InitAllTimingSkillExecCalc(dd);
		InitStatusDivisionUnitAll(dd, null);
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(単師団)：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// Like the division overload, but battle-calc timing skills run only for ud, and only ud is
	/// recomputed.
	/// </summary>
	public void StatusDivisionAll(DataSet.DivisionData dd, DataSet.UnitData ud)
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		InitAllTimingSkillExecCalc(dd, ud);
		InitStatusUnit(dd, null, ud);
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(単ユニット)：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// Runs the single-unit steps once per unit in udl, including a full timing-skill reset each
	/// time; an empty list only logs.
	/// </summary>
	public void StatusDivisionAll(DataSet.DivisionData dd, List<DataSet.UnitData> udl)
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		foreach (var ud in udl)
		{
			InitAllTimingSkillExecCalc(dd, ud);
			InitStatusUnit(dd, null, ud);
		}
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(複ユニット)：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// Adds P001 minus P002 over living units of enabled divisions into the movement field, then
	/// adds movement to GameData.battleRound. movement is not reset here, so it keeps any earlier
	/// value. Panel lists are indexed by the division's DOMINIONS and get each tag once.
	/// </summary>
	public void CalcMovement()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (!battleDivision[i].ENABLE)
			{
				continue;
			}
			for (int j = 0; j < battleDivision[i].unit.Count; j++)
			{
				if (!battleDivision[i].CheckAlive(j))
				{
					continue;
				}
				movement += battleDivision[i].unit[j].work.CalcP001[0];
				movement -= battleDivision[i].unit[j].work.CalcP002[0];
				if (battleDivision[i].unit[j].work.CalcP001[0] > 0 && panelLists[battleDivision[i].DOMINIONS].FindIndex((string a) => a == "P001") == -1)
				{
					panelLists[battleDivision[i].DOMINIONS].Add("P001");
				}
				if (battleDivision[i].unit[j].work.CalcP002[0] > 0 && panelLists[battleDivision[i].DOMINIONS].FindIndex((string a) => a == "P002") == -1)
				{
					panelLists[battleDivision[i].DOMINIONS].Add("P002");
				}
			}
		}
		GameData.battleRound += movement;
	}

	/// <summary>
	/// Stats are recomputed first; then each field runs its D skills on its own side's list.
	/// </summary>
	public void InitStatusDivisionAll()
	{
		StatusDivisionAll();
		DivisionField[0].ExecSkillD(BTL_Player);
		DivisionField[1].ExecSkillD(BTL_Enemy);
	}

	/// <summary>
	/// The ExecSkillQ result is kept in shift[i] and applied at once through ShiftDivs.
	/// </summary>
	public void ProcSkillQ()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].CheckUnit() > 0)
			{
				shift[i] = battleDivision[i].ExecSkillQ();
				battleDivision[i].ShiftDivs(shift[i]);
			}
		}
	}

	/// <summary>
	/// Only slots 0 and 1 are touched.
	/// </summary>
	public void BTL_InitCalcL1M1N1()
	{
		battleDivision[0].BTL_InitCalcL1M1N1();
		battleDivision[1].BTL_InitCalcL1M1N1();
	}

	/// <summary>
	/// Only slots 0 and 1 are touched.
	/// </summary>
	public void BTL_InitCalcCE()
	{
		battleDivision[0].BTL_InitCalcCE();
		battleDivision[1].BTL_InitCalcCE();
	}

	/// <summary>
	/// Replaces the backup with six fresh UnitBackUp entries and copies each present unit into the
	/// matching slot; empty slots keep their fresh entries.
	/// </summary>
	public void BackUpDivision()
	{
		battleDivisionBackup = DataSetDef.SetInitialize<UnitBackUp>(6);
		for (int i = 0; i < battleDivision.Count; i++)
		{
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckUnit(j))
				{
					battleDivisionBackup[i].unit[j].Set(battleDivision[i].unit[j]);
				}
			}
		}
	}

	/// <summary>
	/// Updates only hp.now in the existing backup, so BackUpDivision must already have built
	/// battleDivisionBackup with the same unit layout.
	/// </summary>
	public void BackUpHpNow()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckUnit(j))
				{
					battleDivisionBackup[i].unit[j].hp.now = battleDivision[i].unit[j].HP;
				}
			}
		}
	}

	/// <summary>
	/// Runs each living unit's battle-init skill calculation in enabled divisions; always returns
	/// 0.
	/// </summary>
	public int InitStatusBattleInitSkillExecCalc()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (!battleDivision[i].ENABLE)
			{
				continue;
			}
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckAlive(j))
				{
					battleDivision[i].unit[j].skills.skills.BattleInitSkillExecCalc(battleDivision[i].unit[j]);
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Same loop as above but calls BattleInitSkillExecCalc2; also always returns 0.
	/// </summary>
	public int InitStatusBattleInitSkillExecCalc2()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (!battleDivision[i].ENABLE)
			{
				continue;
			}
			for (int j = 0; j < battleDivision[i].divs.Count; j++)
			{
				if (battleDivision[i].CheckAlive(j))
				{
					battleDivision[i].unit[j].skills.skills.BattleInitSkillExecCalc2(battleDivision[i].unit[j]);
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Every division with units has its L1M1N1 work reset before any division runs skills, so in
	/// this pass no reset follows another division's skill run. Each enabled division then runs
	/// battle-calc timing skills, Passive1 assist skills at 計算 and オール timing, and its all-timing
	/// skills against the opposite side; slots below BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE face
	/// BTL_Enemy.
	/// </summary>
	public void InitAllTimingSkillExecCalc()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].CheckUnit() > 0)
			{
				battleDivision[i].BTL_InitCalcL1M1N1();
			}
		}
		for (int j = 0; j < battleDivision.Count; j++)
		{
			if (battleDivision[j].ENABLE)
			{
				battleDivision[j].AllBattleCalcTimingSkillExecCalc();
				battleDivision[j].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
				battleDivision[j].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
				battleDivision[j].AllTimingSkillExecCalc((j < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? BTL_Enemy : BTL_Player);
			}
		}
	}

	/// <summary>
	/// Resets only dd but runs the Passive1 assist skills for every enabled division. Then dd runs
	/// its all-timing skills against the other side, and the opposing division at the same location
	/// runs its own against dd's side. A disabled dd stops after the reset.
	/// </summary>
	public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd)
	{
		if (dd.CheckUnit() > 0)
		{
			dd.BTL_InitCalcL1M1N1();
		}
		if (!dd.ENABLE)
		{
			return;
		}
		dd.AllBattleCalcTimingSkillExecCalc();
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].ENABLE)
			{
				battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
				battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
			}
		}
		List<DataSet.DivisionData> list;
		List<DataSet.DivisionData> list2;
		if (dd.PLAYER)
		{
			list = BTL_Enemy;
			list2 = BTL_Player;
		}
		else
		{
			list = BTL_Player;
			list2 = BTL_Enemy;
		}
		DivisionData divisionData = list[GetDivisionLocation(dd)];
		dd.AllTimingSkillExecCalc(list);
		divisionData.AllTimingSkillExecCalc(list2);
	}

	/// <summary>
	/// Identical to the dd overload except that the battle-calc timing step is limited to ud.
	/// </summary>
	public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd, DataSet.UnitData ud)
	{
		if (dd.CheckUnit() > 0)
		{
			dd.BTL_InitCalcL1M1N1();
		}
		if (!dd.ENABLE)
		{
			return;
		}
		dd.AllBattleCalcTimingSkillExecCalc(ud);
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].ENABLE)
			{
				battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
				battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.オール);
			}
		}
		List<DataSet.DivisionData> list;
		List<DataSet.DivisionData> list2;
		if (dd.PLAYER)
		{
			list = BTL_Enemy;
			list2 = BTL_Player;
		}
		else
		{
			list = BTL_Player;
			list2 = BTL_Enemy;
		}
		DivisionData divisionData = list[GetDivisionLocation(dd)];
		dd.AllTimingSkillExecCalc(list);
		divisionData.AllTimingSkillExecCalc(list2);
	}

	/// <summary>
	/// Runs battle-calc timing for all enabled divisions, then Passive1 assist skills at 計算 timing
	/// only. Unlike InitAllTimingSkillExecCalc, nothing is reset and オール timing is not run.
	/// </summary>
	public void AllBattleCalcTimingSkillExecCalc()
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].ENABLE)
			{
				battleDivision[i].AllBattleCalcTimingSkillExecCalc();
			}
		}
		for (int j = 0; j < battleDivision.Count; j++)
		{
			if (battleDivision[j].ENABLE)
			{
				battleDivision[j].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
			}
		}
		realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
		CDebug.Logx(CDEnum.BTL, "--[計算時スキル処理時間：" + realtimeSinceStartup.ToString("0.00000") + "]", Array.Empty<object>());
	}

	/// <summary>
	/// Assist skills run for every division on dd's own side, whether enabled or not.
	/// </summary>
	public void AllBattleCalcTimingSkillExecCalc(DataSet.DivisionData dd)
	{
		if (dd.ENABLE)
		{
			dd.AllBattleCalcTimingSkillExecCalc();
			List<DataSet.DivisionData> list = (dd.PLAYER ? BTL_Player : BTL_Enemy);
			for (int i = 0; i < list.Count; i++)
			{
				list[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
			}
		}
	}

	/// <summary>
	/// Legion work is reset for every enabled division before any legion skill runs. Each division
	/// then runs against the opposite side, chosen by the same slot split.
	/// </summary>
	public void InitLegionAllTimingSkillExecCalc()
	{
		for (int i = 0; i < battleDivision.Count; i++)
		{
			if (battleDivision[i].ENABLE)
			{
				battleDivision[i].BTL_InitCalcLegion();
			}
		}
		for (int j = 0; j < battleDivision.Count; j++)
		{
			if (battleDivision[j].ENABLE)
			{
				battleDivision[j].LegionAllTimingSkillExecCalc((j < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? BTL_Enemy : BTL_Player);
			}
		}
	}

	/// <summary>
	/// Recomputes legion skills for all divisions only when ud.CheckLegionSkill() is true.
	/// </summary>
	public void CheckLegionDeathUnit(DataSet.UnitData ud)
	{
		if (ud.CheckLegionSkill())
		{
			InitLegionAllTimingSkillExecCalc();
		}
	}
		}
}
