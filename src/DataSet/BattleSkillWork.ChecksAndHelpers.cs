/*
 * Flag checks and helpers for BattleSkillWork, which work on the class's Calc lists of ints, many
 * of them handled as two-int pairs through DataSetDef.SetList2Val. SetTCS and SetLegion take list
 * groups from another instance through ListCopy. The CHECK_ properties mostly test element 0 of
 * one list, and CHECK_INACTIVITY also draws random numbers. The G and J groups use matched Init,
 * Set and CheckIndex methods: reset the counters, accumulate counts while recording the
 * contributing index once per count, then ask whether given indices contributed. The Select
 * methods reach a Calc list by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		public void SetTCS(BattleSkillWork dat)
		{
			// Each list is replaced by ListCopy of the other instance's property, read through its
			// getter rather than its field.
			_CalcTCS000 = DataSetDef.ListCopy(dat.CalcTCS000);
			_CalcTCS010 = DataSetDef.ListCopy(dat.CalcTCS010);
			_CalcTCS011 = DataSetDef.ListCopy(dat.CalcTCS011);
			_CalcTCSTribe = DataSetDef.ListCopy(dat.CalcTCSTribe);
			_CalcTCS040 = DataSetDef.ListCopy(dat.CalcTCS040);
			_CalcTCS050 = DataSetDef.ListCopy(dat.CalcTCS050);
			_CalcTCS051 = DataSetDef.ListCopy(dat.CalcTCS051);
			_CalcTCS052 = DataSetDef.ListCopy(dat.CalcTCS052);
			_CalcTCS060 = DataSetDef.ListCopy(dat.CalcTCS060);
			_CalcTCS061 = DataSetDef.ListCopy(dat.CalcTCS061);
			_CalcTCS062 = DataSetDef.ListCopy(dat.CalcTCS062);
			_CalcTCS063 = DataSetDef.ListCopy(dat.CalcTCS063);
			_CalcTCS064 = DataSetDef.ListCopy(dat.CalcTCS064);
			_CalcTCS065 = DataSetDef.ListCopy(dat.CalcTCS065);
			_CalcTCS066 = DataSetDef.ListCopy(dat.CalcTCS066);
			_CalcTCS070 = DataSetDef.ListCopy(dat.CalcTCS070);
			_CalcTCS071 = DataSetDef.ListCopy(dat.CalcTCS071);
			_CalcTCS080 = DataSetDef.ListCopy(dat.CalcTCS080);
			_CalcTCSStatusUp = DataSetDef.ListCopy(dat.CalcTCSStatusUp);
			_CalcTCSStatusDown = DataSetDef.ListCopy(dat.CalcTCSStatusDown);
			_CalcTCS100 = DataSetDef.ListCopy(dat.CalcTCS100);
			_CalcTCS101 = DataSetDef.ListCopy(dat.CalcTCS101);
		}

		public void SetLegion(BattleSkillWork dat)
		{
			_CalcL1L = DataSetDef.ListCopy(dat.CalcL1L);
			_CalcM1L = DataSetDef.ListCopy(dat.CalcM1L);
			_CalcN1L = DataSetDef.ListCopy(dat.CalcN1L);
		}

		[IgnoreDataMember]
		public bool CHECK_H103
		{
			get
			{
				return CalcH103[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H104
		{
			get
			{
				return CalcH104[0] > 0;
			}
		}

		/// <summary>
		/// Together with CHECK_H104_2 this splits a positive CalcH104[0] into exactly 1 versus 2 or
		/// more.
		/// </summary>
		[IgnoreDataMember]
		public bool CHECK_H104_1
		{
			get
			{
				return CalcH104[0] == 1;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H104_2
		{
			get
			{
				return CalcH104[0] >= 2;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H105
		{
			get
			{
				return CalcH105[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H106
		{
			get
			{
				return CalcH106[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H106_1
		{
			get
			{
				return CalcH106[0] == 1;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H106_2
		{
			get
			{
				return CalcH106[0] >= 2;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H107
		{
			get
			{
				return CalcH107[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_NoSeal
		{
			get
			{
				// Passes when CalcH107[0] is zero and CalcH106[0] is below 2, so CalcH106[0] == 1
				// still passes while CHECK_H106_2 fails it.
				return CalcH107[0] == 0 && CalcH106[0] < 2;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H108
		{
			get
			{
				return CalcH108[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H114
		{
			get
			{
				return CalcH114[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_H115
		{
			get
			{
				return CalcH115[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_INACTIVITY
		{
			get
			{
				// True at once if H104 or H106 is set; otherwise a set H114 or H115 draws
				// Random.Range(0, 100), an int from 0 to 99, and is true when the roll is below
				// its RAND_ constant (if that were 30, a roll of 29 returns true and 30 does not).
				// Rolls happen only for set flags reached by short-circuit, so two reads can
				// disagree.
				if (!CHECK_H104 && !CHECK_H106 && (!CHECK_H114 || UnityEngine.Random.Range(0, 100) >= DataSetDef.RAND_BATTLESKILLWORK_H114) && (!CHECK_H115 || UnityEngine.Random.Range(0, 100) >= DataSetDef.RAND_BATTLESKILLWORK_H115))
				{
					return false;
				}
				return true;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_I029
		{
			get
			{
				return CalcI029_2[0] > 0;
			}
		}

		/// <summary>
		/// Resets only the five counter lists with mode 代入; the CalcG00xUnit lists are left as they
		/// are.
		/// </summary>
		public void InitG001005()
		{
			DataSetDef.SetList2Val(CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
		}

		/// <summary>
		/// dat needs at least five entries. For each positive count n, the matching counter gets
		/// SetList2Val with mode 加算 and n, and index is appended n times, e.g. dat[0] = 3 with
		/// index 7 adds 7, 7, 7 to CalcG001Unit.
		/// </summary>
		public void SetG001005(List<int> dat, int index)
		{
			if (dat[0] > 0)
			{
				DataSetDef.SetList2Val(CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[0], 0);
				for (int i = 0; i < dat[0]; i++)
				{
					CalcG001Unit.Add(index);
				}
			}
			if (dat[1] > 0)
			{
				DataSetDef.SetList2Val(CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[1], 0);
				for (int j = 0; j < dat[1]; j++)
				{
					CalcG002Unit.Add(index);
				}
			}
			if (dat[2] > 0)
			{
				DataSetDef.SetList2Val(CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[2], 0);
				for (int k = 0; k < dat[2]; k++)
				{
					CalcG003Unit.Add(index);
				}
			}
			if (dat[3] > 0)
			{
				DataSetDef.SetList2Val(CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[3], 0);
				for (int l = 0; l < dat[3]; l++)
				{
					CalcG004Unit.Add(index);
				}
			}
			if (dat[4] > 0)
			{
				DataSetDef.SetList2Val(CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[4], 0);
				for (int m = 0; m < dat[4]; m++)
				{
					CalcG005Unit.Add(index);
				}
			}
		}

		/// <summary>
		/// True when any value in indexList appears in any of the five Unit lists; an empty
		/// indexList gives false. The lambdas capture i, but each FindIndex runs before i changes.
		/// </summary>
		public bool CheckIndexG001005(List<int> indexList)
		{
			bool result = false;
			for (int i = 0; i < indexList.Count; i++)
			{
				if (CalcG001Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcG002Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcG003Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcG004Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcG005Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Resets nine counters, J023 and J024 included, though SetJ001007 and CheckIndexJ001007
		/// work only with J001 to J007.
		/// </summary>
		public void InitJ001007()
		{
			DataSetDef.SetList2Val(CalcJ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ007, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ023, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(CalcJ024, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
		}

		/// <summary>
		/// Same scheme as SetG001005 over seven entries, so dat needs at least seven.
		/// </summary>
		public void SetJ001007(List<int> dat, int index)
		{
			if (dat[0] > 0)
			{
				DataSetDef.SetList2Val(CalcJ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[0], 0);
				for (int i = 0; i < dat[0]; i++)
				{
					CalcJ001Unit.Add(index);
				}
			}
			if (dat[1] > 0)
			{
				DataSetDef.SetList2Val(CalcJ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[1], 0);
				for (int j = 0; j < dat[1]; j++)
				{
					CalcJ002Unit.Add(index);
				}
			}
			if (dat[2] > 0)
			{
				DataSetDef.SetList2Val(CalcJ003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[2], 0);
				for (int k = 0; k < dat[2]; k++)
				{
					CalcJ003Unit.Add(index);
				}
			}
			if (dat[3] > 0)
			{
				DataSetDef.SetList2Val(CalcJ004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[3], 0);
				for (int l = 0; l < dat[3]; l++)
				{
					CalcJ004Unit.Add(index);
				}
			}
			if (dat[4] > 0)
			{
				DataSetDef.SetList2Val(CalcJ005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[4], 0);
				for (int m = 0; m < dat[4]; m++)
				{
					CalcJ005Unit.Add(index);
				}
			}
			if (dat[5] > 0)
			{
				DataSetDef.SetList2Val(CalcJ006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[5], 0);
				for (int n = 0; n < dat[5]; n++)
				{
					CalcJ006Unit.Add(index);
				}
			}
			if (dat[6] > 0)
			{
				DataSetDef.SetList2Val(CalcJ007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, dat[6], 0);
				for (int num = 0; num < dat[6]; num++)
				{
					CalcJ007Unit.Add(index);
				}
			}
		}

		public bool CheckIndexJ001007(List<int> indexList)
		{
			bool result = false;
			for (int i = 0; i < indexList.Count; i++)
			{
				if (CalcJ001Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ002Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ003Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ004Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ005Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ006Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (CalcJ007Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		[IgnoreDataMember]
		public bool CHECK_J030
		{
			get
			{
				return CalcJ030[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_M046
		{
			get
			{
				return CalcM046[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_M048
		{
			get
			{
				return CalcM048[0] > 0;
			}
		}

		public void TacticsStatusCalc()
		{
			// divTacticsStatus is replaced by the list SetList2List builds from the Add and Sub
			// lists in mode 減算.
			divTacticsStatus = DataSetDef.SetList2List(divTacticsStatusAdd, divTacticsStatusSub, DataSetDef.ENUM_SETPOWVAL.減算);
		}

		public void SetTribePowVal(List<int> tribeList, string tribeStr, int pow, int val)
		{
			// Works only on a list holding one pair per STR_TRIBE entry; the pair starts at the
			// tribe's position times two. A name not in STR_TRIBE gives FindIndex -1, so -2 is
			// passed on.
			if (tribeList != null && tribeList.Count == DataSetDef.STR_TRIBE.Count * 2)
			{
				DataSetDef.SetList2Val(tribeList, 2, DataSetDef.STR_TRIBE.FindIndex((string a) => a == tribeStr) * 2, DataSetDef.ENUM_SETPOWVAL.代入, pow, val);
			}
		}

		public void SetSpecialPowVal(List<int> specialList, string specialStr, int pow, int val)
		{
			if (specialList != null && specialList.Count == DataSetDef.STR_SPECIAL.Count * 2)
			{
				// The name at STR_SPECIAL index 21 applies pow and val to every pair, stepping i
				// by 2; any other name touches only its own pair.
				if (specialStr == DataSetDef.STR_SPECIAL[21])
				{
					for (int i = 0; i < specialList.Count; i += 2)
					{
						DataSetDef.SetList2Val(specialList, 2, i, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
					}
				}
				else
				{
					DataSetDef.SetList2Val(specialList, 2, DataSetDef.STR_SPECIAL.FindIndex((string a) => a == specialStr) * 2, DataSetDef.ENUM_SETPOWVAL.加算, pow, val);
				}
			}
		}

		public void CalcStatusPowVal(List<int> statusList, DataSetDef.ENUM_STATUS statusType, DataSetDef.ENUM_SETPOWVAL setMode, int pow, int val)
		{
			// Requires the list to reach the pair's start, statusType * 2; setMode is passed
			// through unchanged.
			if (statusList != null && statusList.Count > (int)statusType * 2)
			{
				DataSetDef.SetList2Val(statusList, 2, (int)statusType * 2, setMode, pow, val);
			}
		}

		public void CheckFriendlyAttackCalcI029()
		{
			// num shrinks as CalcI029[0] grows, so a higher CalcI029 lowers the chance that num
			// beats the Rand100 draw. If RATE100 were 100 and CalcI029[0] 30, num is 70.
			int num = DataSetDef.RATE100 - CalcI029[0];
			// CalcI029_2 is reset before the roll so a missed roll leaves it at the minimum;
			// CHECK_I029 reads element 0 of the result.
			DataSetDef.SetList2Val(CalcI029_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I029);
			if (CalcI029[0] > 0 && num > 0 && num > DataSetDef.Rand100(0))
			{
				CalcI029_2[0] = 1;
			}
		}

		protected List<int> AddC002003(List<int> targetList)
		{
			List<int> list = DataSetDef.SetInitialize(2, 0);
			// Only a positive element gets CalcC002003's counterpart added; zero or negative
			// passes through, e.g. target [5, 0] with C002003 [2, 3] gives [7, 0]. targetList
			// itself is not changed.
			list[0] = ((targetList[0] <= 0) ? targetList[0] : (targetList[0] + CalcC002003[0]));
			list[1] = ((targetList[1] <= 0) ? targetList[1] : (targetList[1] + CalcC002003[1]));
			return list;
		}

		public void ClearSelect(string skillId)
		{
			string name = "Calc" + skillId;
			PropertyInfo property = typeof(BattleSkillWork).GetProperty(name);
			// The value read here is discarded, but the cast still throws if the property is not a
			// List<int>. A name with no matching property makes GetProperty return null and the
			// call fails.
			_ = (List<int>)property.GetValue(this, null);
			// A fresh [0, 0] list replaces the old instance, so references held elsewhere keep
			// their old values.
			property.SetValue(this, new List<int>
			{
				0,
				0
			}, null);
		}

		public void SubSelect(string skillId, List<int> val)
		{
			string name = "Calc" + skillId;
			PropertyInfo property = typeof(BattleSkillWork).GetProperty(name);
			List<int> list = (List<int>)property.GetValue(this, null);
			// Each element is reduced by val, clamped at zero instead of going negative, e.g. [5,
			// 2] minus [3, 4] gives [2, 0]. The same list instance is changed in place and set
			// back.
			list[0] = ((val[0] > list[0]) ? 0 : (list[0] - val[0]));
			list[1] = ((val[1] > list[1]) ? 0 : (list[1] - val[1]));
			property.SetValue(this, list, null);
		}

		public List<int> GetSelect(string skillId)
		{
			// The list built here is discarded; callers get the live Calc list, and changes they
			// make to it change this object.
			DataSetDef.SetInitialize(2, 0);
			string name = "Calc" + skillId;
			PropertyInfo property = typeof(BattleSkillWork).GetProperty(name);
			return (List<int>)property.GetValue(this, null);
		}
	}
}
