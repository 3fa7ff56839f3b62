/*
 * Holds two-value integer working figures for battle skill calculations as properties that
 * DataContract serialization skips. Every list getter first stores the result of
 * DataSetDef.SetList back into its field and then reads entries 0 and 1. Many getters clamp those
 * two entries into a MIN/MAX pair from DataSetDef and write them back, so a read can change stored
 * state, while every setter stores the given list unchecked. Getters that go through AddC002003
 * clamp that method's result instead, and each has an underscore-suffixed twin on the same field
 * that returns the raw list. The Unit variants size their lists from
 * DataSetDef.DIVISIONDATASET_DIVS and leave bounds to DataSetDef.CompListInt.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// CalcI024 is the plain pattern: the clamp runs on every read and is written into
		/// _CalcI024 itself. For example, with bounds of 0 and 100, a stored 150 reads back as 100
		/// and stays 100 afterwards.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcI024
		{
			get
			{
				// The field is reassigned from SetList before any indexing, so the [0] and [1]
				// accesses below depend on the returned list holding at least two entries.
				this._CalcI024 = DataSetDef.SetList<int>(this._CalcI024, 2);
				// Math.Max lifts the value to the minimum first and Math.Min then caps it at the
				// maximum, so if a MIN constant ever exceeded its MAX, the result would always be
				// that MAX.
				this._CalcI024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, this._CalcI024[0]));
				this._CalcI024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, this._CalcI024[1]));
				return (this._CalcI024);
			}
			// No range check here: out-of-range values are corrected only when the getter next
			// runs, and the caller's list object becomes the stored one.
			set { this._CalcI024 = value; }
		}
		/// <summary>
		/// CalcI025 reads the same _CalcI025 list as CalcI025_ below, but returns it passed through
		/// AddC002003 and then clamped to the I025 bounds.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcI025
		{
			get
			{
				this._CalcI025 = DataSetDef.SetList<int>(this._CalcI025, 2);
				// The clamp below acts on the list AddC002003 returns, not on the field by name,
				// so whether _CalcI025 itself changes depends on that method.
				List<int> varRetValue = this.AddC002003(this._CalcI025);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I025, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I025, varRetValue[1]));
				return (varRetValue);
			}
			// Writes the shared field, so a set through CalcI025 and one through CalcI025_
			// overwrite each other.
			set { this._CalcI025 = value; }
		}
		//1020_CC-001	サイレンスは『サイレンス状態異常』で解除される対応			start
		//複数故に、リストとして確保
		[IgnoreDataMemberAttribute]
		public List<int> CalcI025_
		{
			// Unlike CalcI025, this getter skips both AddC002003 and clamping, so callers get the
			// stored list as it is, with no bounds applied.
			get
			{
				this._CalcI025 = DataSetDef.SetList<int>(this._CalcI025, 2);
				return (this._CalcI025);
			}
			// Replaces the same _CalcI025 field that CalcI025 reads.
			set { this._CalcI025 = value; }
		}
		//1020_CC-001	サイレンスは『サイレンス状態異常』で解除される対応			end
		[IgnoreDataMemberAttribute]
		public List<int> CalcI026
		{
			// Same clamp-and-write-back pattern as CalcI024, bounded by the I026 constants.
			get
			{
				this._CalcI026 = DataSetDef.SetList<int>(this._CalcI026, 2);
				this._CalcI026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, this._CalcI026[0]));
				this._CalcI026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, this._CalcI026[1]));
				return (this._CalcI026);
			}
			set { this._CalcI026 = value; }
		}
		/// <summary>
		/// Clamped in place to the I027 bounds on every read.
		/// </summary>
		[IgnoreDataMemberAttribute]
		public List<int> CalcI027
		{
			get
			{
				this._CalcI027 = DataSetDef.SetList<int>(this._CalcI027, 2);
				this._CalcI027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, this._CalcI027[0]));
				this._CalcI027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, this._CalcI027[1]));
				return (this._CalcI027);
			}
			set { this._CalcI027 = value; }
		}
		/// <summary>
		/// Clamped in place to the I028 bounds on every read; like the other plain lists it returns
		/// the field itself, not a copy.
		/// </summary>
		[IgnoreDataMemberAttribute]
		public List<int> CalcI028
		{
			get
			{
				this._CalcI028 = DataSetDef.SetList<int>(this._CalcI028, 2);
				this._CalcI028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, this._CalcI028[0]));
				this._CalcI028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, this._CalcI028[1]));
				return (this._CalcI028);
			}
			set { this._CalcI028 = value; }
		}
		/// <summary>
		/// CalcI029 passes its list through AddC002003 and clamps the result to the I029 bounds.
		/// Its raw twin is CalcI029_, while CalcI029_2 keeps a separate list that this getter does
		/// not read.
		/// </summary>
		[IgnoreDataMemberAttribute]
		public List<int> CalcI029
		{
			get
			{
				this._CalcI029 = DataSetDef.SetList<int>(this._CalcI029, 2);
				// As in CalcI025, the clamp applies to what AddC002003 returns.
				List<int> varRetValue = this.AddC002003(this._CalcI029);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcI029 = value; }
		}
		//1020_CC-001	使役者にかかるインストールスキル効果		start
		//複数故に、リストとして確保
		[IgnoreDataMemberAttribute]
		public List<int> CalcI029_
		{
			// Returns _CalcI029 without AddC002003 and without clamping.
			get
			{
				this._CalcI029 = DataSetDef.SetList<int>(this._CalcI029, 2);
				return (this._CalcI029);
			}
			// Replaces the same field that CalcI029 reads.
			set { this._CalcI029 = value; }
		}
		//1020_CC-001	使役者にかかるインストールスキル効果		end
		//マスターフィールド用の追加機能	//1020_CC-001	サンダルフォンのアッパーフォージ効果で、強獄門にかかる効果を実装		start
		[IgnoreDataMemberAttribute]
		public List<int> CalcI029_2
		{
			// Has its own field _CalcI029_2 and no clamping, so values here never pass through the
			// I029 bounds.
			get
			{
				this._CalcI029_2 = DataSetDef.SetList<int>(this._CalcI029_2, 2);
				return (this._CalcI029_2);
			}
			set { this._CalcI029_2 = value; }
		}
		//1020_CC-001	サンダルフォンのアッパーフォージ効果で、強獄門にかかる効果を実装		end
		[IgnoreDataMemberAttribute]
		public List<int> CalcI032
		{
			// CalcI032 clamps with the I029 constants rather than a range of its own, and unlike
			// CalcI029 it does not call AddC002003.
			get
			{
				this._CalcI032 = DataSetDef.SetList<int>(this._CalcI032, 2);
				this._CalcI032[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, this._CalcI032[0]));
				this._CalcI032[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, this._CalcI032[1]));
				return (this._CalcI032);
			}
			set { this._CalcI032 = value; }
		}
		//-------- メリフィカリウムで拡張(スキル用) ここから --------
		/// <summary>
		/// インストールスキルの損傷(ユニット計算時はユニット計算の都度必要)
		/// </summary>
		[IgnoreDataMemberAttribute]
		public int DamageLinks
		{
			// A plain pass-through with no range check or reset, so a value left from an earlier
			// calculation stays until a caller overwrites it.
			get { return (this._damageLinks); }
			set { this._damageLinks = value; }
		}
		/// <summary>
		/// インストールスキルの発現で鎖が必要な個数
		/// </summary>
		[IgnoreDataMemberAttribute]
		public int LinkCount
		{
			// Stored as given: zero or negative counts are not rejected here.
			get { return (this._linkCount); }
			set { this._linkCount = value; }
		}
		/// <summary>
		/// インストールスキルの発現で鎖が必要な属性
		/// </summary>
		[IgnoreDataMemberAttribute]
		public bool LinkAttack
		{
			// A plain flag with no side effects on read or write.
			get { return (this._linkAttack); }
			set { this._linkAttack = value; }
		}
		//-------- メリフィカリウムで拡張(スキル用) ここまで --------
		//-------- メリフィカリウムで拡張(ＢＦ用) ここから --------
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ001
		{
			// CalcJ001 through CalcJ007 all clamp against the shared MIN/MAX_BATTLESKILLWORK_J
			// range instead of per-item constants, so changing those two constants changes the
			// bounds of all of them at once.
			get
			{
				this._CalcJ001 = DataSetDef.SetList<int>(this._CalcJ001, 2);
				this._CalcJ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ001[0]));
				this._CalcJ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ001[1]));
				return (this._CalcJ001);
			}
			set { this._CalcJ001 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ001Unit
		{
			// The Unit lists use the same shared J range, but through DataSetDef.CompListInt
			// instead of inline clamping.
			get
			{
				// The list is sized to DataSetDef.DIVISIONDATASET_DIVS * 2 entries; for example, a
				// DIVS value of 4 gives 8 entries, against 2 for CalcJ001.
				this._CalcJ001Unit = DataSetDef.SetList<int>(this._CalcJ001Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				// The bounds array gives one MIN/MAX pair for each of the 2 values, both from the
				// J range. The getter itself clamps nothing, so any bounds handling for this list
				// rests with CompListInt.
				DataSetDef.CompListInt(this._CalcJ001Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				// Returns the stored field reference, so edits by the caller change the held list
				// directly.
				return (this._CalcJ001Unit);
			}
			set { this._CalcJ001Unit = value; }
		}
		// ２引数用を追加（ユニット部隊計算と同時に呼ばれる物）
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ002
		{
			// Clamped like CalcJ001 against the shared J range. It has its own backing field, so
			// J001 and J002 do not affect each other.
			get
			{
				this._CalcJ002 = DataSetDef.SetList<int>(this._CalcJ002, 2);
				this._CalcJ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ002[0]));
				this._CalcJ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ002[1]));
				return (this._CalcJ002);
			}
			set { this._CalcJ002 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ002Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over its own _CalcJ002Unit list.
			get
			{
				this._CalcJ002Unit = DataSetDef.SetList<int>(this._CalcJ002Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ002Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ002Unit);
			}
			set { this._CalcJ002Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ003
		{
			// Clamped in place to the shared J range.
			get
			{
				this._CalcJ003 = DataSetDef.SetList<int>(this._CalcJ003, 2);
				this._CalcJ003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ003[0]));
				this._CalcJ003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ003[1]));
				return (this._CalcJ003);
			}
			set { this._CalcJ003 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ003Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over _CalcJ003Unit.
			get
			{
				this._CalcJ003Unit = DataSetDef.SetList<int>(this._CalcJ003Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ003Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ003Unit);
			}
			set { this._CalcJ003Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ004
		{
			// Clamped in place to the shared J range.
			get
			{
				this._CalcJ004 = DataSetDef.SetList<int>(this._CalcJ004, 2);
				this._CalcJ004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ004[0]));
				this._CalcJ004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ004[1]));
				return (this._CalcJ004);
			}
			set { this._CalcJ004 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ004Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over _CalcJ004Unit.
			get
			{
				this._CalcJ004Unit = DataSetDef.SetList<int>(this._CalcJ004Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ004Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ004Unit);
			}
			set { this._CalcJ004Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ005
		{
			// Clamped in place to the shared J range.
			get
			{
				this._CalcJ005 = DataSetDef.SetList<int>(this._CalcJ005, 2);
				this._CalcJ005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ005[0]));
				this._CalcJ005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ005[1]));
				return (this._CalcJ005);
			}
			set { this._CalcJ005 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ005Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over _CalcJ005Unit.
			get
			{
				this._CalcJ005Unit = DataSetDef.SetList<int>(this._CalcJ005Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ005Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ005Unit);
			}
			set { this._CalcJ005Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ006
		{
			// Clamped in place to the shared J range.
			get
			{
				this._CalcJ006 = DataSetDef.SetList<int>(this._CalcJ006, 2);
				this._CalcJ006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ006[0]));
				this._CalcJ006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ006[1]));
				return (this._CalcJ006);
			}
			set { this._CalcJ006 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ006Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over _CalcJ006Unit.
			get
			{
				this._CalcJ006Unit = DataSetDef.SetList<int>(this._CalcJ006Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ006Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ006Unit);
			}
			set { this._CalcJ006Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ007
		{
			// Clamped in place to the shared J range; this is the last list on that shared range
			// without a per-item pair of its own.
			get
			{
				this._CalcJ007 = DataSetDef.SetList<int>(this._CalcJ007, 2);
				this._CalcJ007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ007[0]));
				this._CalcJ007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, this._CalcJ007[1]));
				return (this._CalcJ007);
			}
			set { this._CalcJ007 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ007Unit
		{
			// Same sizing and CompListInt call as CalcJ001Unit, over _CalcJ007Unit.
			get
			{
				this._CalcJ007Unit = DataSetDef.SetList<int>(this._CalcJ007Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ007Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ007Unit);
			}
			set { this._CalcJ007Unit = value; }
		}
		/// <summary>
		/// From here the plain lists use their own MIN/MAX constants, starting with the J010 pair.
		/// </summary>
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ010
		{
			get
			{
				this._CalcJ010 = DataSetDef.SetList<int>(this._CalcJ010, 2);
				this._CalcJ010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, this._CalcJ010[0]));
				this._CalcJ010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, this._CalcJ010[1]));
				return (this._CalcJ010);
			}
			set { this._CalcJ010 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ011
		{
			// CalcJ011 follows the CalcI025 pattern: AddC002003 is applied first and its result is
			// clamped to the J011 bounds.
			get
			{
				this._CalcJ011 = DataSetDef.SetList<int>(this._CalcJ011, 2);
				// The clamp below acts on this returned list, not on _CalcJ011 by name.
				List<int> varRetValue = this.AddC002003(this._CalcJ011);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcJ011 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ011_
		{
			// The raw twin of CalcJ011 on the same field, with no AddC002003 and no clamp.
			get
			{
				this._CalcJ011 = DataSetDef.SetList<int>(this._CalcJ011, 2);
				return (this._CalcJ011);
			}
			set { this._CalcJ011 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ012
		{
			// Same AddC002003-then-clamp pattern, bounded by the J012 constants.
			get
			{
				this._CalcJ012 = DataSetDef.SetList<int>(this._CalcJ012, 2);
				List<int> varRetValue = this.AddC002003(this._CalcJ012);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcJ012 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ012_
		{
			// The raw twin of CalcJ012: both setters write _CalcJ012, so the last one set wins.
			get
			{
				this._CalcJ012 = DataSetDef.SetList<int>(this._CalcJ012, 2);
				return (this._CalcJ012);
			}
			set { this._CalcJ012 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ013
		{
			// Same AddC002003-then-clamp pattern, bounded by the J013 constants.
			get
			{
				this._CalcJ013 = DataSetDef.SetList<int>(this._CalcJ013, 2);
				List<int> varRetValue = this.AddC002003(this._CalcJ013);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcJ013 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ013_
		{
			// The raw twin of CalcJ013, returning _CalcJ013 unclamped.
			get
			{
				this._CalcJ013 = DataSetDef.SetList<int>(this._CalcJ013, 2);
				return (this._CalcJ013);
			}
			set { this._CalcJ013 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ014
		{
			// Clamped in place to the J014 bounds.
			get
			{
				this._CalcJ014 = DataSetDef.SetList<int>(this._CalcJ014, 2);
				this._CalcJ014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, this._CalcJ014[0]));
				this._CalcJ014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, this._CalcJ014[1]));
				return (this._CalcJ014);
			}
			set { this._CalcJ014 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ015
		{
			// Clamped in place to the J015 bounds.
			get
			{
				this._CalcJ015 = DataSetDef.SetList<int>(this._CalcJ015, 2);
				this._CalcJ015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, this._CalcJ015[0]));
				this._CalcJ015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, this._CalcJ015[1]));
				return (this._CalcJ015);
			}
			set { this._CalcJ015 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ016
		{
			// Clamped in place to the J016 bounds.
			get
			{
				this._CalcJ016 = DataSetDef.SetList<int>(this._CalcJ016, 2);
				this._CalcJ016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, this._CalcJ016[0]));
				this._CalcJ016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, this._CalcJ016[1]));
				return (this._CalcJ016);
			}
			set { this._CalcJ016 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ017
		{
			// Clamped in place to the J017 bounds.
			get
			{
				this._CalcJ017 = DataSetDef.SetList<int>(this._CalcJ017, 2);
				this._CalcJ017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, this._CalcJ017[0]));
				this._CalcJ017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, this._CalcJ017[1]));
				return (this._CalcJ017);
			}
			set { this._CalcJ017 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ019
		{
			// Same AddC002003-then-clamp pattern, bounded by the J019 constants.
			get
			{
				this._CalcJ019 = DataSetDef.SetList<int>(this._CalcJ019, 2);
				List<int> varRetValue = this.AddC002003(this._CalcJ019);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcJ019 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ019_
		{
			// The raw twin of CalcJ019, sharing _CalcJ019.
			get
			{
				this._CalcJ019 = DataSetDef.SetList<int>(this._CalcJ019, 2);
				return (this._CalcJ019);
			}
			set { this._CalcJ019 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ020
		{
			// Clamped in place to the J020 bounds.
			get
			{
				this._CalcJ020 = DataSetDef.SetList<int>(this._CalcJ020, 2);
				this._CalcJ020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, this._CalcJ020[0]));
				this._CalcJ020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, this._CalcJ020[1]));
				return (this._CalcJ020);
			}
			set { this._CalcJ020 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ021
		{
			// Clamped in place to the J021 bounds.
			get
			{
				this._CalcJ021 = DataSetDef.SetList<int>(this._CalcJ021, 2);
				this._CalcJ021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, this._CalcJ021[0]));
				this._CalcJ021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, this._CalcJ021[1]));
				return (this._CalcJ021);
			}
			set { this._CalcJ021 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ022
		{
			// Clamped in place to the J022 bounds. CalcJ022_2 below keeps a separate list, unlike
			// the underscore twins, which share their field.
			get
			{
				this._CalcJ022 = DataSetDef.SetList<int>(this._CalcJ022, 2);
				this._CalcJ022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, this._CalcJ022[0]));
				this._CalcJ022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, this._CalcJ022[1]));
				return (this._CalcJ022);
			}
			set { this._CalcJ022 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ022_2
		{
			// Returns _CalcJ022_2 with no clamping, so nothing here holds it to the J022 range.
			get
			{
				this._CalcJ022_2 = DataSetDef.SetList<int>(this._CalcJ022_2, 2);
				return (this._CalcJ022_2);
			}
			set { this._CalcJ022_2 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ023
		{
			// Clamped in place to the J023 bounds.
			get
			{
				this._CalcJ023 = DataSetDef.SetList<int>(this._CalcJ023, 2);
				this._CalcJ023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, this._CalcJ023[0]));
				this._CalcJ023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, this._CalcJ023[1]));
				return (this._CalcJ023);
			}
			set { this._CalcJ023 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ023Unit
		{
			// Uses the shared J range even though CalcJ023 uses its own J023 constants, so the two
			// lists can be held to different limits.
			get
			{
				this._CalcJ023Unit = DataSetDef.SetList<int>(this._CalcJ023Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ023Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ023Unit);
			}
			set { this._CalcJ023Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ024
		{
			// Clamped in place to the J024 bounds.
			get
			{
				this._CalcJ024 = DataSetDef.SetList<int>(this._CalcJ024, 2);
				this._CalcJ024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, this._CalcJ024[0]));
				this._CalcJ024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, this._CalcJ024[1]));
				return (this._CalcJ024);
			}
			set { this._CalcJ024 = value; }
		}
		// ２引数スケール用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ024Unit
		{
			// Like CalcJ023Unit, this list is bounded by the shared J range rather than the J024
			// constants.
			get
			{
				this._CalcJ024Unit = DataSetDef.SetList<int>(this._CalcJ024Unit, (DataSetDef.DIVISIONDATASET_DIVS * 2));
				DataSetDef.CompListInt(this._CalcJ024Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
				return (this._CalcJ024Unit);
			}
			set { this._CalcJ024Unit = value; }
		}
		// ２引数用を追加
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ025
		{
			// Same AddC002003-then-clamp pattern, bounded by the J025 constants.
			get
			{
				this._CalcJ025 = DataSetDef.SetList<int>(this._CalcJ025, 2);
				List<int> varRetValue = this.AddC002003(this._CalcJ025);
				varRetValue[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, varRetValue[0]));
				varRetValue[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, varRetValue[1]));
				return (varRetValue);
			}
			set { this._CalcJ025 = value; }
		}
		[IgnoreDataMemberAttribute]
		public List<int> CalcJ025_
		{
			// The raw twin of CalcJ025, returning _CalcJ025 without AddC002003 or clamping.
			get
			{
				this._CalcJ025 = DataSetDef.SetList<int>(this._CalcJ025, 2);
				return (this._CalcJ025);
			}
			set { this._CalcJ025 = value; }
		}
		//-------- メリフィカリウムで拡張(ＢＦ用) ここまで --------
	}
}
