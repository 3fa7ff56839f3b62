/*
 * Holds the work values for a battle or skill calculation and keeps them within limits whenever
 * they are read. Each Calc property getter passes its backing list to DataSetDef.SetList with a
 * fixed length and stores the result back in the field. It then clamps the stored entries in
 * place, either directly with Math.Min and Math.Max or through DataSetDef.CompListInt, so a read
 * both returns the data and rewrites it. The reset methods form a chain: InitTacticsData clears
 * three status lists and calls InitTacticsFieldStatus, which calls InitTacticsField. Init resets
 * the remaining groups through the Clear methods.
 */
using System;
using System.Collections.Generic;
using CharacterControl;

namespace DataSet
{
	/// <summary>
	/// 戦闘・スキル共通パラメーターデータ
	/// </summary>
	public partial class BattleSkillWork : DataSetBase
	{
		#region FIELD

		// TCT020
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCSTribe
		{
			// Reading this property changes state. The backing field is replaced by the SetList
			// result and then handed to CompListInt, and the getter returns that stored list
			// itself. Any other code holding the same reference sees the same adjustments.
			get
			{
				// The requested length is two entries per item of DataSetDef.STR_TRIBE, so a
				// five-item table would ask for ten entries. The third argument, 0, is passed
				// along with the length.
				this._CalcTCSTribe = DataSetDef.SetList<int>(this._CalcTCSTribe, DataSetDef.STR_TRIBE.Count * 2, 0);

				// CompListInt receives a step of 2 and four bounds arranged MIN, MAX, MIN, MAX.
				// All four come from the single TCS020 pair, so however they are applied, no other
				// limit is involved for this list.
				DataSetDef.CompListInt(this._CalcTCSTribe, 2, new int[] { 
					DataSetDef.MIN_BATTLESKILLWORK_TCS020, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS020, 
					DataSetDef.MIN_BATTLESKILLWORK_TCS020, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS020
				});

				return this._CalcTCSTribe;
			}
			// The setter stores the given list as it is, with no resizing or clamping. Limits are
			// applied only when the property is next read.
			set { this._CalcTCSTribe = value; }
		}

		// TCT040
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS040
		{
			// The two-entry properties from here on share one pattern. SetList is asked for a
			// length of 2, then entries 0 and 1 are each clamped between a MIN and a MAX constant
			// and written back into the stored list.
			get
			{
				this._CalcTCS040 = DataSetDef.SetList<int>(this._CalcTCS040, 2);

				// Math.Max lifts the value to the minimum, and Math.Min then caps it at the
				// maximum. With bounds of 0 and 100, a stored 150 becomes 100 and a stored -5
				// becomes 0. If a MIN constant were above its MAX, every value would come out as
				// the MAX. This property is bounded by the TCS020 pair rather than by a pair of
				// its own.
				this._CalcTCS040[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS020, this._CalcTCS040[0]));
				this._CalcTCS040[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS020, this._CalcTCS040[1]));

				return this._CalcTCS040;
			}
			// As with every setter here, assignment bypasses the clamp until the next get.
			set { this._CalcTCS040 = value; }
		}

		// TCT050
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS050
		{
			get
			{
				this._CalcTCS050 = DataSetDef.SetList<int>(this._CalcTCS050, 2);

				// These are the TCS050 bounds. CalcTCS051 and CalcTCS052 clamp against this same
				// pair, so changing these constants changes the range for all three properties.
				this._CalcTCS050[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS050[0]));
				this._CalcTCS050[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS050[1]));

				return this._CalcTCS050;
			}
			set { this._CalcTCS050 = value; }
		}

		// TCT051
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS051
		{
			get
			{
				this._CalcTCS051 = DataSetDef.SetList<int>(this._CalcTCS051, 2);

				// CalcTCS051 uses the TCS050 constants, the same pair as CalcTCS050.
				this._CalcTCS051[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS051[0]));
				this._CalcTCS051[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS051[1]));

				return this._CalcTCS051;
			}
			set { this._CalcTCS051 = value; }
		}

		// TCT052
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS052
		{
			get
			{
				this._CalcTCS052 = DataSetDef.SetList<int>(this._CalcTCS052, 2);

				// CalcTCS052 is clamped with the TCS050 pair as well.
				this._CalcTCS052[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS052[0]));
				this._CalcTCS052[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS050, this._CalcTCS052[1]));

				return this._CalcTCS052;
			}
			set { this._CalcTCS052 = value; }
		}

		// TCT060
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS060
		{
			get
			{
				this._CalcTCS060 = DataSetDef.SetList<int>(this._CalcTCS060, 2);

				// From CalcTCS060 through CalcTCS066, each property is clamped with its own
				// numbered MIN and MAX constants.
				this._CalcTCS060[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS060, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS060, this._CalcTCS060[0]));
				this._CalcTCS060[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS060, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS060, this._CalcTCS060[1]));

				return this._CalcTCS060;
			}
			set { this._CalcTCS060 = value; }
		}

		// TCT061
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS061
		{
			get
			{
				this._CalcTCS061 = DataSetDef.SetList<int>(this._CalcTCS061, 2);

				this._CalcTCS061[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS061, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS061, this._CalcTCS061[0]));
				this._CalcTCS061[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS061, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS061, this._CalcTCS061[1]));

				return this._CalcTCS061;
			}
			set { this._CalcTCS061 = value; }
		}

		// TCT062
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS062
		{
			get
			{
				this._CalcTCS062 = DataSetDef.SetList<int>(this._CalcTCS062, 2);

				this._CalcTCS062[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS062, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS062, this._CalcTCS062[0]));
				this._CalcTCS062[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS062, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS062, this._CalcTCS062[1]));

				return this._CalcTCS062;
			}
			set { this._CalcTCS062 = value; }
		}

		// TCT063
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS063
		{
			get
			{
				this._CalcTCS063 = DataSetDef.SetList<int>(this._CalcTCS063, 2);

				this._CalcTCS063[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS063, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS063, this._CalcTCS063[0]));
				this._CalcTCS063[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS063, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS063, this._CalcTCS063[1]));

				return this._CalcTCS063;
			}
			set { this._CalcTCS063 = value; }
		}

		// TCT064
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS064
		{
			get
			{
				this._CalcTCS064 = DataSetDef.SetList<int>(this._CalcTCS064, 2);

				this._CalcTCS064[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS064, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS064, this._CalcTCS064[0]));
				this._CalcTCS064[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS064, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS064, this._CalcTCS064[1]));

				return this._CalcTCS064;
			}
			set { this._CalcTCS064 = value; }
		}

		// TCT065
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS065
		{
			get
			{
				this._CalcTCS065 = DataSetDef.SetList<int>(this._CalcTCS065, 2);

				this._CalcTCS065[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS065, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS065, this._CalcTCS065[0]));
				this._CalcTCS065[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS065, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS065, this._CalcTCS065[1]));

				return this._CalcTCS065;
			}
			set { this._CalcTCS065 = value; }
		}

		// TCT066
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS066
		{
			get
			{
				this._CalcTCS066 = DataSetDef.SetList<int>(this._CalcTCS066, 2);

				this._CalcTCS066[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS066, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS066, this._CalcTCS066[0]));
				this._CalcTCS066[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS066, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS066, this._CalcTCS066[1]));

				return this._CalcTCS066;
			}
			set { this._CalcTCS066 = value; }
		}

		// TCT070
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS070
		{
			get
			{
				this._CalcTCS070 = DataSetDef.SetList<int>(this._CalcTCS070, 2);

				// These TCS070 bounds also govern CalcTCS071.
				this._CalcTCS070[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS070, this._CalcTCS070[0]));
				this._CalcTCS070[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS070, this._CalcTCS070[1]));

				return this._CalcTCS070;
			}
			set { this._CalcTCS070 = value; }
		}

		// TCT071
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS071
		{
			get
			{
				this._CalcTCS071 = DataSetDef.SetList<int>(this._CalcTCS071, 2);

				// CalcTCS071 is clamped with the TCS070 constants, which it shares with
				// CalcTCS070.
				this._CalcTCS071[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS070, this._CalcTCS071[0]));
				this._CalcTCS071[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS070, this._CalcTCS071[1]));

				return this._CalcTCS071;
			}
			set { this._CalcTCS071 = value; }
		}

		// TCT080
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS080
		{
			get
			{
				this._CalcTCS080 = DataSetDef.SetList<int>(this._CalcTCS080, 2);

				// CalcTCS080 has its own TCS080 bounds.
				this._CalcTCS080[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, this._CalcTCS080[0]));
				this._CalcTCS080[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, this._CalcTCS080[1]));

				return this._CalcTCS080;
			}
			set { this._CalcTCS080 = value; }
		}

		// TCTSTATUSUP
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCSStatusUp
		{
			get
			{
				// The list is sized at two entries per DataSetDef.STR_STATUS item. It is then
				// checked against the TCS090 pair through CompListInt, with a step of 2.
				this._CalcTCSStatusUp = DataSetDef.SetList<int>(this._CalcTCSStatusUp, DataSetDef.STR_STATUS.Count * 2, 0);

				DataSetDef.CompListInt(this._CalcTCSStatusUp, 2, new int[] { 
					DataSetDef.MIN_BATTLESKILLWORK_TCS090, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS090, 
					DataSetDef.MIN_BATTLESKILLWORK_TCS090, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS090
				});

				return this._CalcTCSStatusUp;
			}
			set { this._CalcTCSStatusUp = value; }
		}

		// TCTSTATUSDOWN
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCSStatusDown
		{
			get
			{
				// Sized and bounded exactly like CalcTCSStatusUp, with the same STR_STATUS-based
				// length and the same TCS090 constants. Both lists therefore always end up the
				// same length.
				this._CalcTCSStatusDown = DataSetDef.SetList<int>(this._CalcTCSStatusDown, DataSetDef.STR_STATUS.Count * 2, 0);

				DataSetDef.CompListInt(this._CalcTCSStatusDown, 2, new int[] { 
					DataSetDef.MIN_BATTLESKILLWORK_TCS090, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS090, 
					DataSetDef.MIN_BATTLESKILLWORK_TCS090, 
					DataSetDef.MAX_BATTLESKILLWORK_TCS090
				});

				return this._CalcTCSStatusDown;
			}
			set { this._CalcTCSStatusDown = value; }
		}

		// TCT100
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS100
		{
			get
			{
				this._CalcTCS100 = DataSetDef.SetList<int>(this._CalcTCS100, 2);

				// These TCS100 bounds are shared with CalcTCS101.
				this._CalcTCS100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, this._CalcTCS100[0]));
				this._CalcTCS100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, this._CalcTCS100[1]));

				return this._CalcTCS100;
			}
			set { this._CalcTCS100 = value; }
		}

		// TCT101
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcTCS101
		{
			get
			{
				this._CalcTCS101 = DataSetDef.SetList<int>(this._CalcTCS101, 2);

				// CalcTCS101 reuses the TCS100 constants rather than a pair of its own.
				this._CalcTCS101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, this._CalcTCS101[0]));
				this._CalcTCS101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, this._CalcTCS101[1]));

				return this._CalcTCS101;
			}
			set { this._CalcTCS101 = value; }
		}

		// H001
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH101
		{
			get
			{
				this._CalcH101 = DataSetDef.SetList<int>(this._CalcH101, 2);

				// CalcH101 is clamped with the H001 constants. CalcH103 through CalcH108 each
				// follow the same steps, each with its own numbered pair.
				this._CalcH101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, this._CalcH101[0]));
				this._CalcH101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, this._CalcH101[1]));

				return this._CalcH101;
			}
			set { this._CalcH101 = value; }
		}

		// H003
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH103
		{
			get
			{
				this._CalcH103 = DataSetDef.SetList<int>(this._CalcH103, 2);

				this._CalcH103[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, this._CalcH103[0]));
				this._CalcH103[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, this._CalcH103[1]));

				return this._CalcH103;
			}
			set { this._CalcH103 = value; }
		}

		// H004
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH104
		{
			get
			{
				this._CalcH104 = DataSetDef.SetList<int>(this._CalcH104, 2);

				this._CalcH104[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, this._CalcH104[0]));
				this._CalcH104[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, this._CalcH104[1]));

				return this._CalcH104;
			}
			set { this._CalcH104 = value; }
		}

		// H005
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH105
		{
			get
			{
				this._CalcH105 = DataSetDef.SetList<int>(this._CalcH105, 2);

				this._CalcH105[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, this._CalcH105[0]));
				this._CalcH105[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, this._CalcH105[1]));

				return this._CalcH105;
			}
			set { this._CalcH105 = value; }
		}

		// H006
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH106
		{
			get
			{
				this._CalcH106 = DataSetDef.SetList<int>(this._CalcH106, 2);

				this._CalcH106[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, this._CalcH106[0]));
				this._CalcH106[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, this._CalcH106[1]));

				return this._CalcH106;
			}
			set { this._CalcH106 = value; }
		}

		// H007
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH107
		{
			get
			{
				this._CalcH107 = DataSetDef.SetList<int>(this._CalcH107, 2);

				this._CalcH107[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, this._CalcH107[0]));
				this._CalcH107[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, this._CalcH107[1]));

				return this._CalcH107;
			}
			set { this._CalcH107 = value; }
		}

		// H008
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH108
		{
			get
			{
				this._CalcH108 = DataSetDef.SetList<int>(this._CalcH108, 2);

				this._CalcH108[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, this._CalcH108[0]));
				this._CalcH108[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, this._CalcH108[1]));

				return this._CalcH108;
			}
			set { this._CalcH108 = value; }
		}

		// TCT102
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH10Status
		{
			get
			{
				// Sized at two entries per STR_STATUS item, like the status up and down lists. It
				// is checked against the unnumbered MIN_BATTLESKILLWORK_H and
				// MAX_BATTLESKILLWORK_H pair, which CalcH114 also uses.
				this._CalcH10Status = DataSetDef.SetList<int>(this._CalcH10Status, DataSetDef.STR_STATUS.Count * 2, 0);

				DataSetDef.CompListInt(this._CalcH10Status, 2, new int[] { 
					DataSetDef.MIN_BATTLESKILLWORK_H, 
					DataSetDef.MAX_BATTLESKILLWORK_H, 
					DataSetDef.MIN_BATTLESKILLWORK_H, 
					DataSetDef.MAX_BATTLESKILLWORK_H
				});

				return this._CalcH10Status;
			}
			set { this._CalcH10Status = value; }
		}

		// H114
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH114
		{
			get
			{
				this._CalcH114 = DataSetDef.SetList<int>(this._CalcH114, 2);

				// CalcH114 clamps with the unnumbered H pair, the same limits used for
				// CalcH10Status.
				this._CalcH114[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, this._CalcH114[0]));
				this._CalcH114[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, this._CalcH114[1]));

				return this._CalcH114;
			}
			set { this._CalcH114 = value; }
		}

		// NE_H114
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH114_
		{
			get
			{
				// CalcH114_ reads and writes the same _CalcH114 field as CalcH114, but only
				// resizes it. Values outside the H range come back exactly as stored. A later read
				// through CalcH114 clamps them in place, so the same field can show different
				// values depending on which property reads it first.
				this._CalcH114 = DataSetDef.SetList<int>(this._CalcH114, 2);

				return this._CalcH114;
			}
			set { this._CalcH114 = value; }
		}

		// H115
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH115
		{
			get
			{
				// CalcH115 is clamped with the H015 constants.
				this._CalcH115 = DataSetDef.SetList<int>(this._CalcH115, 2);

				this._CalcH115[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, this._CalcH115[0]));
				this._CalcH115[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, this._CalcH115[1]));

				return this._CalcH115;
			}
			set { this._CalcH115 = value; }
		}

		// NE_H115
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> CalcH115_
		{
			get
			{
				// Like CalcH114_, this shares _CalcH115 with CalcH115 and only resizes it, with no
				// clamping. Anything it returns or stores is limited only when CalcH115 is next
				// read.
				this._CalcH115 = DataSetDef.SetList<int>(this._CalcH115, 2);

				return this._CalcH115;
			}
			set { this._CalcH115 = value; }
		}

		#endregion FIELD

		#region MISC

		public BattleSkillWork()
		{
		}

		public BattleSkillWork(BattleSkillWork dat)
		{
		}

		#endregion MISC

		/// <summary>
		/// Sets the three D fields to DataSetDef.NULL. InitTacticsFieldStatus calls this first, so
		/// every wider tactics reset also clears these fields.
		/// </summary>
		public void InitTacticsField()
		{
			// 戦技所持者（所持しなかった場合は空白(NULL)を入れる。２人作動する場合は、最初の人のみ入る）
			this.divTacticsD001 = DataSetDef.NULL; // 戦技攻撃<ユニット略記号><スキル番号1＞（Ａ～Ｚ）<スキル番号2>（１～５桁の英数字）

			// スキル名があるかどうか（基本はＤ００１と全く同じ。交戦スキルが２人作動した場合に、１人目のスキル名を入れる）
			this.divTacticsD002 = DataSetDef.NULL; // 戦技攻撃<ユニット略記号><スキル番号1＞（Ａ～Ｚ）<スキル番号2>（１～５桁の英数字）__1

			// スキル名があるかどうか（基本はＤ００１と全く同じ。交戦スキルが２人作動した場合に、２人目のスキル名を入れる）
			this.divTacticsD003 = DataSetDef.NULL; // 戦技攻撃<ユニット略記号><スキル番号1＞（Ａ～Ｚ）<スキル番号2>（１～５桁の英数字）__2
		}

		/// <summary>
		/// Resets the tactics fields together with the final cure value and the ability calculation
		/// value. It sits in the middle of the chain, so it leaves the three tactics status lists
		/// untouched.
		/// </summary>
		public void InitTacticsFieldStatus()
		{
			// The D fields are reset before divCure and divTacticsForce are zeroed.
			InitTacticsField();

			// 最終回復値
			this.divCure = 0;
			// アビリティ計算値
			this.divTacticsForce = 0;
		}

		/// <summary>
		/// This is the widest tactics reset. It rewrites the three status lists, then delegates the
		/// scalar and string fields to InitTacticsFieldStatus.
		/// </summary>
		public void InitTacticsData()
		{
			// The three SetList2Val calls use identical arguments: the
			// BATTLESKILLWORK_DIVTACTICSSTATUS length, index 0, the 代入 mode and the value 0. The
			// three lists are therefore treated alike and stay in step with each other.
			DataSetDef.SetList2Val(this.divTacticsStatus, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.divTacticsStatusAdd, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.divTacticsStatusSub, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);

			// Running InitTacticsFieldStatus last completes the chain. One call to InitTacticsData
			// covers the three lists, the cure and force values and the three D fields.
			InitTacticsFieldStatus();
		}

		/// <summary>
		/// Performs the full reset in a fixed order. It first clears the common and item status,
		/// then replaces roundSkills with a new SkillsControl and sets criticalExpect to
		/// DataSetDef.INIT_CRITICAL_EXPECTED. It zeroes attDEF and defDEF and builds a fresh
		/// CheckAttackSkill list of false values sized to STR_CHECKATTACKSKILL.Count.
		/// CheckAttackPatternMode is set to -1. It then calls the group Clear methods from A
		/// through X and finishes with ClearTCS. New objects replace the old ones, so references
		/// taken earlier keep the old objects. Init itself does not call the InitTactics methods.
		/// </summary>
		public void Init()
		{
			// 共通項目
			this.ClearStatus();

			// アイテム変更
			this.ClearItemStatus();

			// 戦闘単位
			this.roundSkills = new SkillConfig.SkillsControl();

			// 期待値
			this.criticalExpect = DataSetDef.INIT_CRITICAL_EXPECTED;

			// 防御力
			this.attDEF = 0;

			// 防御力
			this.defDEF = 0;

			// チェック
			this.CheckAttackSkill = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKATTACKSKILL.Count, false);

			// 集計方法
			this.CheckAttackPatternMode = -1;

			// A
			this.ClearA();

			// B
			this.ClearB();

			// C
			this.ClearC();

			// D
			this.ClearD();

			// E
			this.ClearE();

			// F
			this.ClearF();

			// G
			this.ClearG();

			// H001
			this.ClearH();

			// H050
			this.ClearH050();

			// H100
			this.ClearH100();

			// I
			this.ClearI();

			// I010
			this.ClearI010();

			// J
			this.ClearJ();

			// J010
			this.ClearJ010();

			// K
			this.ClearK();

			// M
			this.ClearM();

			// M050
			this.ClearM050();

			// M060
			this.ClearM060();

			// N
			this.ClearN();

			// O
			this.ClearO();

			// P
			this.ClearP();

			// Q
			this.ClearQ();

			// R
			this.ClearR();

			// S
			this.ClearS();

			// T
			this.ClearT();

			// X
			this.ClearX();

			// TCS
			this.ClearTCS();
		}
	}
}
