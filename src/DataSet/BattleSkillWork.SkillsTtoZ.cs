/*
 * Exposes forty-two two-slot integer work lists, grouped by the letters T, X, Y and Z, each backed
 * by its own field and bounded by that letter's MIN and MAX constants in DataSetDef. Every getter
 * first passes its field through DataSetDef.SetList with a size of 2 and stores the result back.
 * It then clamps slots 0 and 1 into range, writes them into the same list and returns that list.
 * Clamping thus happens on read, not on write: setters store whatever list they are given, and
 * stored values are corrected the next time the getter runs. Each property carries
 * IgnoreDataMember, so data contract serialization skips the properties themselves.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	public partial class BattleSkillWork : DataSetBase {
		/// <summary>計算用値T[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcT001 {
			get {
				// The result of SetList is assigned back to the field, so a list it creates or
				// resizes persists. The indexing that follows needs at least two elements, or
				// List<int> throws ArgumentOutOfRangeException.
				_CalcT001 = DataSetDef.SetList(_CalcT001, 2);	//配列を初期化
				// Math.Max lifts the value to at least MIN_BATTLESKILLWORK_T, then Math.Min caps
				// it at MAX_BATTLESKILLWORK_T. With bounds of 0 and 100, a stored -7 becomes 0 and
				// 250 becomes 100, while 42 passes through unchanged.
				_CalcT001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[0]));
				_CalcT001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[1]));
				// The list object held in the field is returned itself, so a caller that assigns
				// through an index after this read bypasses the clamp until the next get.
				return this._CalcT001;
			}
			// No bounds check or copy happens here; the given reference becomes the field, and
			// range correction waits for the next read.
			set { this._CalcT001 = value; }
		} //CalcT001

		/// <summary>計算用値T[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcT002 {
			get {
				// Same two-slot preparation as CalcT001, done on this property's own field, so the
				// T lists never share storage unless a caller assigns one list to two of them.
				_CalcT002 = DataSetDef.SetList(_CalcT002, 2);	//配列を初期化
				_CalcT002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[0]));
				_CalcT002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[1]));
				// Reading mutates the list: out-of-range slots are overwritten in place before the
				// return, so two consecutive reads give the same values.
				return this._CalcT002;
			}
			set { this._CalcT002 = value; }
		} //CalcT002

		/// <summary>計算用値T[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcT003 {
			get {
				_CalcT003 = DataSetDef.SetList(_CalcT003, 2);	//配列を初期化
				// Only slots 0 and 1 are bounded; if SetList leaves the list longer, any element
				// at index 2 or beyond is returned as stored.
				_CalcT003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[0]));
				_CalcT003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[1]));
				return this._CalcT003;
			}
			// Assigning null is accepted here; what the next get returns then depends on how
			// SetList handles a null field.
			set { this._CalcT003 = value; }
		} //CalcT003

		/// <summary>計算用値T[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcT004 {
			get {
				_CalcT004 = DataSetDef.SetList(_CalcT004, 2);	//配列を初期化
				// Math.Max is applied first and Math.Min last, so if MIN_BATTLESKILLWORK_T were
				// above MAX_BATTLESKILLWORK_T the result would equal MAX for every input.
				_CalcT004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[0]));
				_CalcT004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[1]));
				return this._CalcT004;
			}
			set { this._CalcT004 = value; }
		} //CalcT004

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX001 {
			get {
				// X lists are prepared exactly like T lists, with the same size of 2; only the
				// bounds applied below differ.
				_CalcX001 = DataSetDef.SetList(_CalcX001, 2);	//配列を初期化
				// Clamp into [MIN_BATTLESKILLWORK_X, MAX_BATTLESKILLWORK_X]. With bounds of -50
				// and 50, a stored -80 becomes -50 through Math.Max and 75 becomes 50 through
				// Math.Min.
				_CalcX001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[0]));
				_CalcX001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[1]));
				return this._CalcX001;
			}
			// A list assigned here keeps out-of-range X values until some code reads CalcX001.
			set { this._CalcX001 = value; }
		} //CalcX001

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX002 {
			get {
				_CalcX002 = DataSetDef.SetList(_CalcX002, 2);	//配列を初期化
				_CalcX002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[0]));
				// Slot 1 is clamped independently of slot 0; no ordering between the two is kept,
				// so slot 0 may end up larger than slot 1.
				_CalcX002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[1]));
				return this._CalcX002;
			}
			// After assignment the caller and this object share the list, so later changes the
			// caller makes are visible on the next read and are clamped then.
			set { this._CalcX002 = value; }
		} //CalcX002

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX003 {
			get {
				// Because the getter assigns the field, even a pure read can replace a null or
				// short list with the one SetList returns.
				_CalcX003 = DataSetDef.SetList(_CalcX003, 2);	//配列を初期化
				_CalcX003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[0]));
				_CalcX003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[1]));
				// The return comes only after both slots are written back, so the caller sees
				// values inside the X range at the moment of return.
				return this._CalcX003;
			}
			set { this._CalcX003 = value; }
		} //CalcX003

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX004 {
			get {
				_CalcX004 = DataSetDef.SetList(_CalcX004, 2);	//配列を初期化
				// A value already inside the range is written back unchanged, so the assignment is
				// harmless for in-range data but still runs on every read.
				_CalcX004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[0]));
				_CalcX004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[1]));
				// Returning the field rather than a copy lets callers write into the two slots
				// directly; the next get re-clamps those writes.
				return this._CalcX004;
			}
			set { this._CalcX004 = value; }
		} //CalcX004

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX005 {
			get {
				_CalcX005 = DataSetDef.SetList(_CalcX005, 2);	//配列を初期化
				// When slot 0 equals MIN_BATTLESKILLWORK_X, Math.Max returns MIN and Math.Min
				// leaves it there, so the lower bound is inclusive.
				_CalcX005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[0]));
				_CalcX005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[1]));
				return this._CalcX005;
			}
			set { this._CalcX005 = value; }
		} //CalcX005

		/// <summary>計算用値X[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcX006 {
			get {
				_CalcX006 = DataSetDef.SetList(_CalcX006, 2);	//配列を初期化
				_CalcX006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[0]));
				// A stored value equal to MAX_BATTLESKILLWORK_X passes both calls unchanged, so
				// the upper bound is inclusive too.
				_CalcX006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[1]));
				return this._CalcX006;
			}
			set { this._CalcX006 = value; }
		} //CalcX006

		/// <summary>計算用値Y[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcY001 {
			get {
				// Y has a single list, prepared the same way as the T and X ones with a size of 2.
				_CalcY001 = DataSetDef.SetList(_CalcY001, 2);	//配列を初期化
				// Bounds come from MIN_BATTLESKILLWORK_Y and MAX_BATTLESKILLWORK_Y, which no other
				// group here uses.
				_CalcY001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[0]));
				_CalcY001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[1]));
				return this._CalcY001;
			}
			set { this._CalcY001 = value; }
		} //CalcY001

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ001 {
			get {
				// The Z group runs from CalcZ001 to CalcZ031; each property prepares its own field
				// with a size of 2 and applies MIN_BATTLESKILLWORK_Z and MAX_BATTLESKILLWORK_Z.
				_CalcZ001 = DataSetDef.SetList(_CalcZ001, 2);	//配列を初期化
				// With Z bounds of 1 and 9, a stored 0 becomes Math.Max(1, 0) = 1 and then
				// Math.Min(9, 1) = 1.
				_CalcZ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[0]));
				_CalcZ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[1]));
				return this._CalcZ001;
			}
			set { this._CalcZ001 = value; }
		} //CalcZ001

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ002 {
			get {
				_CalcZ002 = DataSetDef.SetList(_CalcZ002, 2);	//配列を初期化
				_CalcZ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[0]));
				// Slot 1 gets the same Z clamp as slot 0; with bounds of 1 and 9, a stored 12
				// becomes Math.Min(9, 12) = 9.
				_CalcZ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[1]));
				return this._CalcZ002;
			}
			set { this._CalcZ002 = value; }
		} //CalcZ002

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ003 {
			get {
				_CalcZ003 = DataSetDef.SetList(_CalcZ003, 2);	//配列を初期化
				_CalcZ003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[0]));
				_CalcZ003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[1]));
				// The caller receives the field's list itself; a kept reference read later may
				// show values that have left the range since.
				return this._CalcZ003;
			}
			set { this._CalcZ003 = value; }
		} //CalcZ003

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ004 {
			get {
				_CalcZ004 = DataSetDef.SetList(_CalcZ004, 2);	//配列を初期化
				_CalcZ004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[0]));
				_CalcZ004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[1]));
				return this._CalcZ004;
			}
			// Storing a list here does not clamp it, so code reading the field directly instead of
			// through the getter can see out-of-range values.
			set { this._CalcZ004 = value; }
		} //CalcZ004

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ005 {
			get {
				// The field is reassigned on every read, so a list installed by the setter may be
				// swapped for whatever SetList returns, and a caller holding the old reference
				// would then miss later changes.
				_CalcZ005 = DataSetDef.SetList(_CalcZ005, 2);	//配列を初期化
				_CalcZ005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[0]));
				_CalcZ005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[1]));
				return this._CalcZ005;
			}
			set { this._CalcZ005 = value; }
		} //CalcZ005

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ006 {
			get {
				_CalcZ006 = DataSetDef.SetList(_CalcZ006, 2);	//配列を初期化
				// Math.Max guarantees the lower bound and Math.Min then the upper one; reversing
				// them gives the same result whenever MIN is not above MAX.
				_CalcZ006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[0]));
				_CalcZ006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[1]));
				return this._CalcZ006;
			}
			set { this._CalcZ006 = value; }
		} //CalcZ006

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ007 {
			get {
				_CalcZ007 = DataSetDef.SetList(_CalcZ007, 2);	//配列を初期化
				_CalcZ007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[0]));
				_CalcZ007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[1]));
				return this._CalcZ007;
			}
			// A null assigned here is not rejected; the next read hands it to SetList.
			set { this._CalcZ007 = value; }
		} //CalcZ007

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ008 {
			get {
				_CalcZ008 = DataSetDef.SetList(_CalcZ008, 2);	//配列を初期化
				// Exactly two slots are clamped; growing the size passed to SetList would need
				// matching clamp lines for the new slots.
				_CalcZ008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[0]));
				_CalcZ008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[1]));
				return this._CalcZ008;
			}
			set { this._CalcZ008 = value; }
		} //CalcZ008

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ009 {
			get {
				_CalcZ009 = DataSetDef.SetList(_CalcZ009, 2);	//配列を初期化
				_CalcZ009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[0]));
				_CalcZ009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[1]));
				// Both slots lie within the Z range when this line runs, whatever was stored
				// before.
				return this._CalcZ009;
			}
			set { this._CalcZ009 = value; }
		} //CalcZ009

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ010 {
			get {
				// Like every getter here, this one writes to the object while reading, so even a
				// read-only use of CalcZ010 can change the stored list.
				_CalcZ010 = DataSetDef.SetList(_CalcZ010, 2);	//配列を初期化
				_CalcZ010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[0]));
				_CalcZ010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[1]));
				return this._CalcZ010;
			}
			set { this._CalcZ010 = value; }
		} //CalcZ010

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ011 {
			get {
				_CalcZ011 = DataSetDef.SetList(_CalcZ011, 2);	//配列を初期化
				_CalcZ011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[0]));
				// With Z bounds of 1 and 9, a stored 5 passes Math.Max(1, 5) = 5 and Math.Min(9,
				// 5) = 5 unchanged.
				_CalcZ011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[1]));
				return this._CalcZ011;
			}
			set { this._CalcZ011 = value; }
		} //CalcZ011

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ012 {
			get {
				_CalcZ012 = DataSetDef.SetList(_CalcZ012, 2);	//配列を初期化
				_CalcZ012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[0]));
				_CalcZ012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[1]));
				return this._CalcZ012;
			}
			// The setter does not copy, so two properties given the same list would share and
			// clamp the same two slots.
			set { this._CalcZ012 = value; }
		} //CalcZ012

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ013 {
			get {
				// The field, not a local, receives SetList's result, so later reads and any other
				// code using the field see the prepared list.
				_CalcZ013 = DataSetDef.SetList(_CalcZ013, 2);	//配列を初期化
				_CalcZ013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[0]));
				_CalcZ013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[1]));
				return this._CalcZ013;
			}
			set { this._CalcZ013 = value; }
		} //CalcZ013

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ014 {
			get {
				_CalcZ014 = DataSetDef.SetList(_CalcZ014, 2);	//配列を初期化
				_CalcZ014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[0]));
				_CalcZ014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[1]));
				return this._CalcZ014;
			}
			set { this._CalcZ014 = value; }
		} //CalcZ014

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ015 {
			get {
				_CalcZ015 = DataSetDef.SetList(_CalcZ015, 2);	//配列を初期化
				_CalcZ015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[0]));
				_CalcZ015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[1]));
				// The returned list is at least two elements long, since both indices were just
				// assigned without throwing.
				return this._CalcZ015;
			}
			set { this._CalcZ015 = value; }
		} //CalcZ015

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ016 {
			get {
				_CalcZ016 = DataSetDef.SetList(_CalcZ016, 2);	//配列を初期化
				_CalcZ016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[0]));
				_CalcZ016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[1]));
				return this._CalcZ016;
			}
			// Values set here stay as given, including ones outside the Z range, until CalcZ016 is
			// read.
			set { this._CalcZ016 = value; }
		} //CalcZ016

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ017 {
			get {
				_CalcZ017 = DataSetDef.SetList(_CalcZ017, 2);	//配列を初期化
				// Reading twice in a row runs the clamp twice; the second pass changes nothing
				// because the values already lie in range.
				_CalcZ017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[0]));
				_CalcZ017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[1]));
				return this._CalcZ017;
			}
			set { this._CalcZ017 = value; }
		} //CalcZ017

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ018 {
			get {
				_CalcZ018 = DataSetDef.SetList(_CalcZ018, 2);	//配列を初期化
				// Each getter touches only its own field, so clamping one Z list never alters
				// another unless both hold the same list.
				_CalcZ018[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[0]));
				_CalcZ018[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[1]));
				return this._CalcZ018;
			}
			set { this._CalcZ018 = value; }
		} //CalcZ018

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ019 {
			get {
				_CalcZ019 = DataSetDef.SetList(_CalcZ019, 2);	//配列を初期化
				_CalcZ019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[0]));
				_CalcZ019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[1]));
				return this._CalcZ019;
			}
			set { this._CalcZ019 = value; }
		} //CalcZ019

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ020 {
			get {
				_CalcZ020 = DataSetDef.SetList(_CalcZ020, 2);	//配列を初期化
				_CalcZ020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[0]));
				// With Z bounds of 1 and 9, a stored int.MinValue is lifted to 1 by Math.Max; only
				// comparisons are done, so extreme values cannot overflow.
				_CalcZ020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[1]));
				return this._CalcZ020;
			}
			set { this._CalcZ020 = value; }
		} //CalcZ020

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ021 {
			get {
				// SetList runs before any slot is touched, so the index accesses below rely on it
				// for the list's length.
				_CalcZ021 = DataSetDef.SetList(_CalcZ021, 2);	//配列を初期化
				_CalcZ021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[0]));
				_CalcZ021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[1]));
				return this._CalcZ021;
			}
			set { this._CalcZ021 = value; }
		} //CalcZ021

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ022 {
			get {
				_CalcZ022 = DataSetDef.SetList(_CalcZ022, 2);	//配列を初期化
				_CalcZ022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[0]));
				_CalcZ022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[1]));
				// The returned reference stays the field's list after later reads unless SetList
				// replaces the field.
				return this._CalcZ022;
			}
			set { this._CalcZ022 = value; }
		} //CalcZ022

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ023 {
			get {
				_CalcZ023 = DataSetDef.SetList(_CalcZ023, 2);	//配列を初期化
				_CalcZ023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[0]));
				// A slot equal to MIN_BATTLESKILLWORK_Z or MAX_BATTLESKILLWORK_Z is kept, since
				// both bounds are inclusive.
				_CalcZ023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[1]));
				return this._CalcZ023;
			}
			set { this._CalcZ023 = value; }
		} //CalcZ023

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ024 {
			get {
				_CalcZ024 = DataSetDef.SetList(_CalcZ024, 2);	//配列を初期化
				_CalcZ024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[0]));
				_CalcZ024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[1]));
				return this._CalcZ024;
			}
			// A list with fewer than two elements is accepted here; whether the next read succeeds
			// depends on SetList extending it.
			set { this._CalcZ024 = value; }
		} //CalcZ024

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ025 {
			get {
				_CalcZ025 = DataSetDef.SetList(_CalcZ025, 2);	//配列を初期化
				// With Z bounds of 1 and 9, a stored 10 becomes Math.Max(1, 10) = 10, then
				// Math.Min(9, 10) = 9.
				_CalcZ025[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[0]));
				_CalcZ025[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[1]));
				return this._CalcZ025;
			}
			set { this._CalcZ025 = value; }
		} //CalcZ025

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ026 {
			get {
				_CalcZ026 = DataSetDef.SetList(_CalcZ026, 2);	//配列を初期化
				_CalcZ026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[0]));
				_CalcZ026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[1]));
				// The return follows the write-back, so the caller never sees the pre-clamp
				// values.
				return this._CalcZ026;
			}
			set { this._CalcZ026 = value; }
		} //CalcZ026

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ027 {
			get {
				// The size argument is 2 for every property here, which keeps all lists usable by
				// code that reads slots 0 and 1.
				_CalcZ027 = DataSetDef.SetList(_CalcZ027, 2);	//配列を初期化
				_CalcZ027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[0]));
				_CalcZ027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[1]));
				return this._CalcZ027;
			}
			set { this._CalcZ027 = value; }
		} //CalcZ027

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ028 {
			get {
				_CalcZ028 = DataSetDef.SetList(_CalcZ028, 2);	//配列を初期化
				_CalcZ028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[0]));
				_CalcZ028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[1]));
				return this._CalcZ028;
			}
			set { this._CalcZ028 = value; }
		} //CalcZ028

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ029 {
			get {
				_CalcZ029 = DataSetDef.SetList(_CalcZ029, 2);	//配列を初期化
				_CalcZ029[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[0]));
				// Slot 1 is written back even when unchanged, so the getter behaves the same for
				// every stored value.
				_CalcZ029[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[1]));
				return this._CalcZ029;
			}
			set { this._CalcZ029 = value; }
		} //CalcZ029

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ030 {
			get {
				_CalcZ030 = DataSetDef.SetList(_CalcZ030, 2);	//配列を初期化
				_CalcZ030[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[0]));
				_CalcZ030[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[1]));
				return this._CalcZ030;
			}
			set { this._CalcZ030 = value; }
		} //CalcZ030

		/// <summary>計算用値Z[ｘ]</summary>
		[IgnoreDataMember]
		public List<int> CalcZ031 {
			get {
				// The order of prepare, clamp and return matters: indexing before SetList runs
				// could throw on a null or short field.
				_CalcZ031 = DataSetDef.SetList(_CalcZ031, 2);	//配列を初期化
				_CalcZ031[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[0]));
				_CalcZ031[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[1]));
				return this._CalcZ031;
			}
			set { this._CalcZ031 = value; }
		} //CalcZ031

	} //BattleSkillWork

} //DataSet
