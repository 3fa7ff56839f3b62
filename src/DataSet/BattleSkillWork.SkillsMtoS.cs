/*
 * Holds working values for battle skill calculations as list-backed properties, each marked
 * IgnoreDataMember so data-contract serialization skips them. Most are two-slot lists: the getter
 * passes the backing field through DataSetDef.SetList, clamps slots 0 and 1 to a min/max pair from
 * DataSetDef, and writes the clamped values back, so a read also normalizes the stored state.
 * Setters store the given list reference as-is, so out-of-range values stay stored until the next
 * read. A few getters build a new list instead, and the properties ending in an underscore expose
 * the same backing fields with no clamping. Lists sized from the status, tribe or divine name
 * tables hold two ints per name and are bounded through DataSetDef.CompListInt.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 戦闘用スキルの一時ワーク
	/// </summary>
	public partial class BattleSkillWork : DataSetBase
	{
		#region 計算値
		/// <summary>
		/// Both slots are bounded by the M046 limits, not by the general M limits that most
		/// properties below use. Reading clamps the stored list in place: a slot above
		/// MAX_BATTLESKILLWORK_M046 passes through Math.Max unchanged, Math.Min turns it into that
		/// maximum, and the maximum is written back.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM049 {
			get {
				_CalcM049 = DataSetDef.SetList (_CalcM049, 2);
				_CalcM049 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M046, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049 [0]));
				_CalcM049 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M046, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049 [1]));
				return _CalcM049;
			}
			// The setter keeps the caller's list reference without clamping it, so later edits the
			// caller makes to that list show up here, and range limits apply only when the getter
			// runs.
			set {
				_CalcM049 = value;
			}
		}
		/// <summary>
		/// Follows the same read pattern with MIN_BATTLESKILLWORK_M and MAX_BATTLESKILLWORK_M. The
		/// getter returns the stored list itself, so a caller writing into it changes the stored
		/// value, and that value is clamped again only on the next read.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM050 {
			get {
				_CalcM050 = DataSetDef.SetList (_CalcM050, 2);
				_CalcM050 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050 [0]));
				_CalcM050 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050 [1]));
				return _CalcM050;
			}
			set {
				_CalcM050 = value;
			}
		}
		/// <summary>
		/// Shares the general M bounds with its neighbours but keeps its own storage in _CalcM051.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM051 {
			get {
				_CalcM051 = DataSetDef.SetList (_CalcM051, 2);
				_CalcM051 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051 [0]));
				_CalcM051 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051 [1]));
				return _CalcM051;
			}
			set {
				_CalcM051 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM052 {
			get {
				_CalcM052 = DataSetDef.SetList (_CalcM052, 2);
				_CalcM052 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052 [0]));
				_CalcM052 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052 [1]));
				return _CalcM052;
			}
			set {
				_CalcM052 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM053 {
			get {
				_CalcM053 = DataSetDef.SetList (_CalcM053, 2);
				_CalcM053 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053 [0]));
				_CalcM053 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053 [1]));
				return _CalcM053;
			}
			set {
				_CalcM053 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM054 {
			get {
				_CalcM054 = DataSetDef.SetList (_CalcM054, 2);
				_CalcM054 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM054 [0]));
				_CalcM054 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM054 [1]));
				return _CalcM054;
			}
			set {
				_CalcM054 = value;
			}
		}
		/// <summary>
		/// A plain boolean in _flg_M055, with no side effects on get or set. Neither this property
		/// nor CalcM055 reads the other.
		/// </summary>
		[IgnoreDataMember]
		public bool flg_M055 {
			get {	return _flg_M055;	}
			set {	_flg_M055 = value;	}
		}
		[IgnoreDataMember]
		public List<int> CalcM055 {
			get {
				_CalcM055 = DataSetDef.SetList (_CalcM055, 2);
				_CalcM055 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM055 [0]));
				_CalcM055 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM055 [1]));
				return _CalcM055;
			}
			set {
				_CalcM055 = value;
			}
		}
		/// <summary>
		/// The property name differs from its backing field: reads and writes go to _flg_M056, so
		/// look for that field name when tracing where this flag is used inside the class.
		/// </summary>
		[IgnoreDataMember]
		public bool flg_M056LostTribe {
			get {	return _flg_M056;	}
			set {	_flg_M056 = value;	}
		}
		/// <summary>
		/// The upper bound here is MAX_BATTLESKILLWORK_M056 while the lower bound is the shared
		/// MIN_BATTLESKILLWORK_M. Because the stored list is never clamped, a value stored above
		/// the maximum stays stored and is clamped again on every read.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM056 {
			get {
				// Like the other M lists, this getter sizes _CalcM056 to at least two entries
				// before reading entries 0 and 1. The result is a fresh list,
				// so writing into it does not change the stored values.
				_CalcM056 = DataSetDef.SetList (_CalcM056, 2);
				// The list from SetInitialize is built with a count of 2 and a value of 0. Both of
				// its slots are then overwritten from _CalcM056 before it is returned.
				List<int> result = DataSetDef.SetInitialize<int> (2, 0);
				result [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M056, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM056 [0]));
				result [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M056, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM056 [1]));
				return result;
			}
			set {
				_CalcM056 = value;
			}
		}
		/// <summary>
		/// CalcM060 through CalcM065 all clamp in place with the general M bounds, each in its own
		/// backing list.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM060 {
			get {
				_CalcM060 = DataSetDef.SetList (_CalcM060, 2);
				_CalcM060 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060 [0]));
				_CalcM060 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060 [1]));
				return _CalcM060;
			}
			set {
				_CalcM060 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM061 {
			get {
				_CalcM061 = DataSetDef.SetList (_CalcM061, 2);
				_CalcM061 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061 [0]));
				_CalcM061 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061 [1]));
				return _CalcM061;
			}
			set {
				_CalcM061 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM062 {
			get {
				_CalcM062 = DataSetDef.SetList (_CalcM062, 2);
				_CalcM062 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062 [0]));
				_CalcM062 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062 [1]));
				return _CalcM062;
			}
			set {
				_CalcM062 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM063 {
			get {
				_CalcM063 = DataSetDef.SetList (_CalcM063, 2);
				_CalcM063 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063 [0]));
				_CalcM063 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063 [1]));
				return _CalcM063;
			}
			set {
				_CalcM063 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM064 {
			get {
				_CalcM064 = DataSetDef.SetList (_CalcM064, 2);
				_CalcM064 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM064 [0]));
				_CalcM064 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM064 [1]));
				return _CalcM064;
			}
			set {
				_CalcM064 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM065 {
			get {
				_CalcM065 = DataSetDef.SetList (_CalcM065, 2);
				_CalcM065 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM065 [0]));
				_CalcM065 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM065 [1]));
				return _CalcM065;
			}
			set {
				_CalcM065 = value;
			}
		}
		/// <summary>
		/// CalcM200 and CalcM201 take their upper bound from MAX_BATTLESKILLWORK_M100 and their
		/// lower bound from the general MIN_BATTLESKILLWORK_M, so only the maximum differs from the
		/// M lists above.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcM200 {
			get {
				_CalcM200 = DataSetDef.SetList (_CalcM200, 2);
				_CalcM200 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM200 [0]));
				_CalcM200 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM200 [1]));
				return _CalcM200;
			}
			set {
				_CalcM200 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcM201 {
			get {
				_CalcM201 = DataSetDef.SetList (_CalcM201, 2);
				_CalcM201 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM201 [0]));
				_CalcM201 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_M100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM201 [1]));
				return _CalcM201;
			}
			set {
				_CalcM201 = value;
			}
		}
		/// <summary>
		/// Holds two ints per entry of DataSetDef.STR_TRIBE, so with T tribe names SetList is asked
		/// for length 2*T with a fill argument of 0. CompListInt then receives the list, a stride
		/// of 2 and a four-element array that alternates the L minimum and maximum.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcNTribe {
			get {
				_CalcNTribe = DataSetDef.SetList (_CalcNTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
				DataSetDef.CompListInt (_CalcNTribe, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
				return _CalcNTribe;
			}
			set {
				_CalcNTribe = value;
			}
		}
		/// <summary>
		/// Returns a new list in which each slot is the raw stored _CalcN1 value plus the clamped
		/// CalcN1L value, clamped again to the N bounds. For example, with a stored 5 and a CalcN1L
		/// slot of 3, the slot reads as 8 if 8 lies within the N bounds, and otherwise as the
		/// nearer bound. _CalcN1 itself is left unclamped.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcN1 {
			get {
				_CalcN1 = DataSetDef.SetList (_CalcN1, 2);
				var result = DataSetDef.SetInitialize<int> (2, 0);
				// Each CalcN1L access here runs that getter, which clamps _CalcN1L in place before
				// its value is added.
				result [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1 [0] + CalcN1L [0]));
				result [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1 [1] + CalcN1L [1]));
				return result;
			}
			// Setting CalcN1 or CalcN1_ replaces the same _CalcN1 list. Reading CalcN1 afterwards
			// gives the combined, clamped sum, not the value just set.
			set {
				_CalcN1 = value;
			}
		}
		/// <summary>
		/// Raw view of _CalcN1: it only runs SetList and returns the stored list, without adding
		/// CalcN1L or clamping. Use it to see the unmodified base value or to write into the stored
		/// list directly.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcN1_ {
			get {
				_CalcN1 = DataSetDef.SetList (_CalcN1, 2);
				return _CalcN1;
			}
			set {
				_CalcN1 = value;
			}
		}
		/// <summary>
		/// Second addend of CalcN1. Because CalcN1 reads it through this getter, the values it adds
		/// are always already clamped to the N bounds.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcN1L {
			get {
				_CalcN1L = DataSetDef.SetList (_CalcN1L, 2);
				_CalcN1L [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1L [0]));
				_CalcN1L [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1L [1]));
				return _CalcN1L;
			}
			set {
				_CalcN1L = value;
			}
		}
		/// <summary>
		/// A plain two-slot N value, clamped in place. It takes no part in the CalcN1 sum.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcN030 {
			get {
				_CalcN030 = DataSetDef.SetList (_CalcN030, 2);
				_CalcN030 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030 [0]));
				_CalcN030 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_N, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030 [1]));
				return _CalcN030;
			}
			set {
				_CalcN030 = value;
			}
		}
		/// <summary>
		/// Sized to two ints per DataSetDef.STR_STATUS entry and bounded through CompListInt with
		/// the N limits. CalcSStatus uses the same sizing with the S limits but keeps separate
		/// storage.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcN03Status {
			get {
				_CalcN03Status = DataSetDef.SetList (_CalcN03Status, DataSetDef.STR_STATUS.Count * 2, 0);
				DataSetDef.CompListInt (_CalcN03Status, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N, DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N });
				return _CalcN03Status;
			}
			set {
				_CalcN03Status = value;
			}
		}
		/// <summary>
		/// Same layout, with two ints per DataSetDef.STR_DIVINE entry, and bounded by the L limits
		/// as CalcNTribe is.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcNDivine {
			get {
				_CalcNDivine = DataSetDef.SetList (_CalcNDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
				DataSetDef.CompListInt (_CalcNDivine, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
				return _CalcNDivine;
			}
			set {
				_CalcNDivine = value;
			}
		}
		/// <summary>
		/// CalcO001 through CalcO005 each use a bound pair named after the property itself.
		/// Changing an O constant therefore affects only that property, except the O003 pair, which
		/// CalcO003_2 also uses.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcO001 {
			get {
				_CalcO001 = DataSetDef.SetList (_CalcO001, 2);
				_CalcO001 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001 [0]));
				_CalcO001 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001 [1]));
				return _CalcO001;
			}
			set {
				_CalcO001 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcO002 {
			get {
				_CalcO002 = DataSetDef.SetList (_CalcO002, 2);
				_CalcO002 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O002, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002 [0]));
				_CalcO002 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O002, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002 [1]));
				return _CalcO002;
			}
			set {
				_CalcO002 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcO003 {
			get {
				_CalcO003 = DataSetDef.SetList (_CalcO003, 2);
				_CalcO003 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003 [0]));
				_CalcO003 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003 [1]));
				return _CalcO003;
			}
			set {
				_CalcO003 = value;
			}
		}
		/// <summary>
		/// Keeps separate storage in _CalcO003_2 but is bounded by the O003 limits. Values set here
		/// do not affect CalcO003.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcO003_2 {
			get {
				_CalcO003_2 = DataSetDef.SetList (_CalcO003_2, 2);
				_CalcO003_2 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2 [0]));
				_CalcO003_2 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2 [1]));
				return _CalcO003_2;
			}
			set {
				_CalcO003_2 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcO004 {
			get {
				_CalcO004 = DataSetDef.SetList (_CalcO004, 2);
				_CalcO004 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O004, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004 [0]));
				_CalcO004 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O004, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004 [1]));
				return _CalcO004;
			}
			set {
				_CalcO004 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcO005 {
			get {
				_CalcO005 = DataSetDef.SetList (_CalcO005, 2);
				_CalcO005 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O005, _CalcO005 [0]));
				_CalcO005 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_O005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_O005, _CalcO005 [1]));
				return _CalcO005;
			}
			set {
				_CalcO005 = value;
			}
		}
		/// <summary>
		/// CalcP001 and CalcP002 share the general P bounds, while CalcP010, CalcP100 and CalcP101
		/// each have their own pair.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcP001 {
			get {
				_CalcP001 = DataSetDef.SetList (_CalcP001, 2);
				_CalcP001 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001 [0]));
				_CalcP001 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001 [1]));
				return _CalcP001;
			}
			set {
				_CalcP001 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcP002 {
			get {
				_CalcP002 = DataSetDef.SetList (_CalcP002, 2);
				_CalcP002 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002 [0]));
				_CalcP002 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002 [1]));
				return _CalcP002;
			}
			set {
				_CalcP002 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcP010 {
			get {
				_CalcP010 = DataSetDef.SetList (_CalcP010, 2);
				_CalcP010 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010 [0]));
				_CalcP010 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010 [1]));
				return _CalcP010;
			}
			set {
				_CalcP010 = value;
			}
		}
		/// <summary>
		/// Reading this property clamps _CalcP100 in place, so after any read of CalcP100 the raw
		/// CalcP100_ view also shows clamped values. Before such a read, CalcP100_ can return
		/// out-of-range values stored through either setter.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcP100 {
			get {
				_CalcP100 = DataSetDef.SetList (_CalcP100, 2);
				_CalcP100 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P100, _CalcP100 [0]));
				_CalcP100 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P100, _CalcP100 [1]));
				return _CalcP100;
			}
			set {
				_CalcP100 = value;
			}
		}
		/// <summary>
		/// Skips clamping entirely. This setter and the CalcP100 setter both replace the same
		/// _CalcP100 list.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcP100_ {
			get {
				_CalcP100 = DataSetDef.SetList (_CalcP100, 2);
				return _CalcP100;
			}
			set {
				_CalcP100 = value;
			}
		}
		/// <summary>
		/// Works like CalcP100 with the P101 bounds. A read here normalizes what CalcP101_ returns
		/// afterwards.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcP101 {
			get {
				_CalcP101 = DataSetDef.SetList (_CalcP101, 2);
				_CalcP101 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P101, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P101, _CalcP101 [0]));
				_CalcP101 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_P101, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_P101, _CalcP101 [1]));
				return _CalcP101;
			}
			set {
				_CalcP101 = value;
			}
		}
		/// <summary>
		/// Unclamped view of _CalcP101, sharing storage with CalcP101.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcP101_ {
			get {
				_CalcP101 = DataSetDef.SetList (_CalcP101, 2);
				return _CalcP101;
			}
			set {
				_CalcP101 = value;
			}
		}
		/// <summary>
		/// CalcQ001 and CalcQ002 use the shared Q bounds, each with separate storage.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcQ001 {
			get {
				_CalcQ001 = DataSetDef.SetList (_CalcQ001, 2);
				_CalcQ001 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001 [0]));
				_CalcQ001 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001 [1]));
				return _CalcQ001;
			}
			set {
				_CalcQ001 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcQ002 {
			get {
				_CalcQ002 = DataSetDef.SetList (_CalcQ002, 2);
				_CalcQ002 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002 [0]));
				_CalcQ002 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002 [1]));
				return _CalcQ002;
			}
			set {
				_CalcQ002 = value;
			}
		}
		/// <summary>
		/// CalcR001, CalcR002 and CalcR003 each clamp to a bound pair of their own.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcR001 {
			get {
				_CalcR001 = DataSetDef.SetList (_CalcR001, 2);
				_CalcR001 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001 [0]));
				_CalcR001 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001 [1]));
				return _CalcR001;
			}
			set {
				_CalcR001 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcR002 {
			get {
				_CalcR002 = DataSetDef.SetList (_CalcR002, 2);
				_CalcR002 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R002, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002 [0]));
				_CalcR002 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R002, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002 [1]));
				return _CalcR002;
			}
			set {
				_CalcR002 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcR003 {
			get {
				_CalcR003 = DataSetDef.SetList (_CalcR003, 2);
				_CalcR003 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003 [0]));
				_CalcR003 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003 [1]));
				return _CalcR003;
			}
			set {
				_CalcR003 = value;
			}
		}
		/// <summary>
		/// Sized by COUNT_BATTLESKILLWORK_R004 instead of 2 and returned with no clamping, so any
		/// range rule for its entries must be kept by the code that writes them.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcR004 {
			get {
				_CalcR004 = DataSetDef.SetList (_CalcR004, DataSetDef.COUNT_BATTLESKILLWORK_R004);
				return _CalcR004;
			}
			set {
				_CalcR004 = value;
			}
		}
		/// <summary>
		/// CalcR005 and CalcR006 go back to the two-slot clamp-in-place pattern, each with its own
		/// bounds.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcR005 {
			get {
				_CalcR005 = DataSetDef.SetList (_CalcR005, 2);
				_CalcR005 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005 [0]));
				_CalcR005 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005 [1]));
				return _CalcR005;
			}
			set {
				_CalcR005 = value;
			}
		}
		[IgnoreDataMember]
		public List<int> CalcR006 {
			get {
				_CalcR006 = DataSetDef.SetList (_CalcR006, 2);
				_CalcR006 [0] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R006, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006 [0]));
				_CalcR006 [1] = Math.Min (DataSetDef.MAX_BATTLESKILLWORK_R006, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006 [1]));
				return _CalcR006;
			}
			set {
				_CalcR006 = value;
			}
		}

		/// <summary>
		/// Holds two ints per STR_STATUS entry, bounded with the S limits. The length follows
		/// STR_STATUS.Count, so if that count changes, the next read passes the existing list to
		/// SetList with the new length before CompListInt runs.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcSStatus {
			get {
				_CalcSStatus = DataSetDef.SetList (_CalcSStatus, DataSetDef.STR_STATUS.Count * 2, 0);
				DataSetDef.CompListInt (_CalcSStatus, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S, DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S });
				return _CalcSStatus;
			}
			set {
				_CalcSStatus = value;
			}
		}
		#endregion

	}
}
