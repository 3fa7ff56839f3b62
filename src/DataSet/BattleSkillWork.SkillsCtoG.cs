/*
 * Holds pairs of integers for battle-skill calculations as List<int> properties that are left out
 * of data-contract serialization and are put back in range each time they are read. Each plain
 * getter passes its backing field through DataSetDef.SetList with a size of 2 and stores the
 * result. It then clamps positions 0 and 1 into a DataSetDef minimum/maximum pair and writes the
 * clamped numbers back before returning the list. Setters store the given list untouched, so
 * out-of-range values stay in the field until the next read. The two Unit properties size their
 * list from DataSetDef.DIVISIONDATASET_DIVS and pass bounding to DataSetDef.CompListInt.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace DataSet
{
    /// <summary>
    /// ?퍟?떥?볣朮탟풓??
    /// </summary>
    /// <remarks>
    /// ?냼?뿽?럲?릒
    /// </remarks>
    public partial class BattleSkillWork : DataSetBase
	{
        /// <summary>
        /// 梨붷씝?뵛츥
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcC004_2 {
            // Reading changes state: this getter replaces the backing field and rewrites its first
            // two entries. A caller that only reads still leaves the stored pair corrected.
            get {
                // Whatever list SetList returns replaces the backing field. The [0] and [1]
                // indexing just below relies on that list holding at least two elements; a shorter
                // List<int> would throw ArgumentOutOfRangeException there.
                _CalcC004_2 = DataSetDef.SetList<int>(_CalcC004_2, 2);
                // Math.Max raises the value to the minimum, then Math.Min caps it at the maximum.
                // With bounds of -50 and 50, a stored 80 gives Max(-50,80)=80 and then
                // Min(50,80)=50, and a stored -90 becomes -50. If a minimum were ever above its
                // maximum, this expression would always yield the maximum.
                _CalcC004_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC004_2[0]));
                // Position 1 is clamped on its own with the same _C bounds. The result is written
                // into the list, so the correction stays stored instead of applying only to this
                // one read.
                _CalcC004_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC004_2[1]));
                // The backing field itself is returned, not a copy. Edits a caller makes to the
                // list land directly in this object and are not re-bounded until the next get.
                return _CalcC004_2;
            } set {
                // The setter stores the reference as given, with no length check and no clamping.
                // Any out-of-range value waits for the next get to be corrected.
                _CalcC004_2 = value;
            }
        }
        /// <summary>
        /// ?産떑?뇣砂얙샭
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcC100 {
            // Same read pattern as CalcC004_2, but both positions are bounded by
            // MIN/MAX_BATTLESKILLWORK_A, not the _C constants its neighbour uses.
            get {
                // SetList's result replaces the field before it is indexed, so both clamped writes
                // below go into the list that is kept.
                _CalcC100 = DataSetDef.SetList<int>(_CalcC100, 2);
                _CalcC100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcC100[0]));
                _CalcC100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcC100[1]));
                // Clamping is idempotent: once both values are inside the range, a second read
                // leaves them as they are.
                return _CalcC100;
            } set {
                // Replacing the list here does not validate it; an out-of-range pair stays stored
                // as given until the getter runs.
                _CalcC100 = value;
            }
        }
        /// <summary>
        /// ??抵얕탫
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcD001 {
            // Both positions use MIN/MAX_BATTLESKILLWORK_D. The same range also covers CalcD002
            // and position 0 of CalcD003.
            get {
                _CalcD001 = DataSetDef.SetList<int>(_CalcD001, 2);
                _CalcD001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD001[0]));
                _CalcD001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD001[1]));
                // Only positions 0 and 1 are clamped. Entries beyond them, if SetList leaves any
                // in the list, are returned unbounded.
                return _CalcD001;
            } set {
                // Assigning here swaps the whole list; clamping is applied to whatever list is
                // stored at the next read.
                _CalcD001 = value;
            }
        }
        /// <summary>
        /// ??抵??렎?굢蟯?
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcD002 {
            // Same shape and bounds as CalcD001. The backing field is separate, so reading one
            // pair does not touch the other's stored values.
            get {
                _CalcD002 = DataSetDef.SetList<int>(_CalcD002, 2);
                _CalcD002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD002[0]));
                _CalcD002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD002[1]));
                // Because the corrected values were written back above, repeated reads return the
                // same clamped numbers without further change.
                return _CalcD002;
            } set {
                _CalcD002 = value;
            }
        }
        /// <summary>
        /// ??抵횂愿
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcD003 {
            // This pair does not use a single range for both slots; each position is clamped
            // against its own constants.
            get {
                _CalcD003 = DataSetDef.SetList<int>(_CalcD003, 2);
                // Position 0 keeps the _D bounds shared with CalcD001 and CalcD002.
                _CalcD003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD003[0]));
                // Position 1 is the only slot in this file bounded by MIN/MAX_DIVISIONDATA_BARRIER
                // instead of a BATTLESKILLWORK range. The two values of this pair can therefore
                // end up with different limits.
                _CalcD003[1] = Math.Min(DataSetDef.MAX_DIVISIONDATA_BARRIER, Math.Max(DataSetDef.MIN_DIVISIONDATA_BARRIER, _CalcD003[1]));
                return _CalcD003;
            } set {
                // No clamping on set: either position may hold a value outside its range until the
                // next read.
                _CalcD003 = value;
            }
        }
        /// <summary>
        /// ??抵
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcD004 {
            // Uses its own MIN/MAX_BATTLESKILLWORK_D004 pair rather than the _D range shared by
            // CalcD001 to CalcD003.
            get {
                _CalcD004 = DataSetDef.SetList<int>(_CalcD004, 2);
                // Extreme inputs are handled without overflow. int.MaxValue is pulled down to the
                // maximum and int.MinValue up to the minimum, because only comparisons are done.
                _CalcD004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004, _CalcD004[0]));
                _CalcD004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004, _CalcD004[1]));
                return _CalcD004;
            } set {
                _CalcD004 = value;
            }
        }
        /// <summary>
        /// ?렎?굢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE001 {
            // From here through CalcE101, every pair, including each _2 variant, is bounded by
            // MIN/MAX_BATTLESKILLWORK_E on both positions.
            get {
                _CalcE001 = DataSetDef.SetList<int>(_CalcE001, 2);
                _CalcE001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[0]));
                _CalcE001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[1]));
                // The field reference is handed out, so the list stays shared between this object
                // and the caller.
                return _CalcE001;
            } set {
                _CalcE001 = value;
            }
        }
        /// <summary>
        /// ?렎?굢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE001_2 {
            // CalcE001_2 has a backing field separate from CalcE001. They share the _E range, but
            // each pair is sized, clamped and returned on its own.
            get {
                _CalcE001_2 = DataSetDef.SetList<int>(_CalcE001_2, 2);
                _CalcE001_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[0]));
                _CalcE001_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[1]));
                // Returns the stored list after the two clamped writes; callers get the same
                // instance each time unless SetList replaces it.
                return _CalcE001_2;
            } set {
                _CalcE001_2 = value;
            }
        }
        /// <summary>
        /// ?림?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE002 {
            // Reading rewrites the stored pair. A value set to 500 with an _E range of 0 to 100
            // would be stored as 100 after the first get.
            get {
                _CalcE002 = DataSetDef.SetList<int>(_CalcE002, 2);
                _CalcE002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[0]));
                _CalcE002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[1]));
                return _CalcE002;
            } set {
                // Setting a list does not trigger the clamp; only the getter corrects the values.
                _CalcE002 = value;
            }
        }
        /// <summary>
        /// ?림?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE002_2 {
            // Same _E bounds and pattern as CalcE002, with its own storage.
            get {
                _CalcE002_2 = DataSetDef.SetList<int>(_CalcE002_2, 2);
                _CalcE002_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[0]));
                _CalcE002_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[1]));
                return _CalcE002_2;
            } set {
                _CalcE002_2 = value;
            }
        }
        /// <summary>
        /// ?렡?륋?넶
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE003 {
            // A DataContractSerializer pass skips this property because of IgnoreDataMember, so
            // serialising the object does not run this clamping.
            get {
                _CalcE003 = DataSetDef.SetList<int>(_CalcE003, 2);
                _CalcE003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[0]));
                _CalcE003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[1]));
                return _CalcE003;
            } set {
                // The reference passed in is kept as is; the caller and this object then share one
                // list.
                _CalcE003 = value;
            }
        }
        /// <summary>
        /// ?렡?륋?넶
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE003_2 {
            // Paired with CalcE003 by name, but it holds an independent list under the same _E
            // range.
            get {
                _CalcE003_2 = DataSetDef.SetList<int>(_CalcE003_2, 2);
                _CalcE003_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[0]));
                _CalcE003_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[1]));
                return _CalcE003_2;
            } set {
                _CalcE003_2 = value;
            }
        }
        /// <summary>
        /// ?우?뎽
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE004 {
            // Same read-time bounding as the other _E pairs. Position 0 is corrected before
            // position 1, and neither result depends on the other.
            get {
                _CalcE004 = DataSetDef.SetList<int>(_CalcE004, 2);
                _CalcE004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[0]));
                _CalcE004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[1]));
                return _CalcE004;
            } set {
                // Stored unchecked; correction happens on read.
                _CalcE004 = value;
            }
        }
        /// <summary>
        /// ?우?뎽
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE004_2 {
            // Independent copy of the CalcE004 pattern under the _E range.
            get {
                _CalcE004_2 = DataSetDef.SetList<int>(_CalcE004_2, 2);
                _CalcE004_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[0]));
                _CalcE004_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[1]));
                return _CalcE004_2;
            } set {
                _CalcE004_2 = value;
            }
        }
        /// <summary>
        /// ?듆?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE005 {
            // Both entries are clamped into the _E range each time this getter runs.
            get {
                _CalcE005 = DataSetDef.SetList<int>(_CalcE005, 2);
                _CalcE005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[0]));
                _CalcE005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[1]));
                return _CalcE005;
            } set {
                // No range check here; an assigned list can hold any integers until read.
                _CalcE005 = value;
            }
        }
        /// <summary>
        /// ?듆?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE005_2 {
            // Same pattern and bounds as CalcE005 with a separate backing field.
            get {
                _CalcE005_2 = DataSetDef.SetList<int>(_CalcE005_2, 2);
                _CalcE005_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[0]));
                _CalcE005_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[1]));
                return _CalcE005_2;
            } set {
                _CalcE005_2 = value;
            }
        }
        /// <summary>
        /// ??땢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE006 {
            // Reading normalises positions 0 and 1 into the _E range and stores the corrected
            // values back.
            get {
                _CalcE006 = DataSetDef.SetList<int>(_CalcE006, 2);
                _CalcE006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[0]));
                _CalcE006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[1]));
                return _CalcE006;
            } set {
                // Direct assignment; clamping is deferred to the getter.
                _CalcE006 = value;
            }
        }
        /// <summary>
        /// ??땢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE006_2 {
            // Separate _2 list under the same _E bounds as CalcE006.
            get {
                _CalcE006_2 = DataSetDef.SetList<int>(_CalcE006_2, 2);
                _CalcE006_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[0]));
                _CalcE006_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[1]));
                return _CalcE006_2;
            } set {
                _CalcE006_2 = value;
            }
        }
        /// <summary>
        /// ?렎?굢諹썶꼩
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE007 {
            // A value already inside the _E range passes through both Math.Max and Math.Min
            // unchanged.
            get {
                _CalcE007 = DataSetDef.SetList<int>(_CalcE007, 2);
                _CalcE007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[0]));
                _CalcE007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[1]));
                return _CalcE007;
            } set {
                // The list is stored as given; its length is dealt with by SetList on the next
                // read.
                _CalcE007 = value;
            }
        }
        /// <summary>
        /// ?렎?굢諹썶꼩
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE007_2 {
            // Same _E range and read pattern as CalcE007, with its own storage.
            get {
                _CalcE007_2 = DataSetDef.SetList<int>(_CalcE007_2, 2);
                _CalcE007_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[0]));
                _CalcE007_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[1]));
                return _CalcE007_2;
            } set {
                _CalcE007_2 = value;
            }
        }
        /// <summary>
        /// ??抵횂愿?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE008 {
            // Clamps both positions into the _E range on every read, writing the results into the
            // stored list.
            get {
                _CalcE008 = DataSetDef.SetList<int>(_CalcE008, 2);
                _CalcE008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[0]));
                _CalcE008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[1]));
                return _CalcE008;
            } set {
                // Unchecked assignment; out-of-range entries remain until read.
                _CalcE008 = value;
            }
        }
        /// <summary>
        /// ??抵횂愿?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE008_2 {
            // _2 counterpart of CalcE008, kept in its own field and bounded by the same _E
            // constants.
            get {
                _CalcE008_2 = DataSetDef.SetList<int>(_CalcE008_2, 2);
                _CalcE008_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[0]));
                _CalcE008_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[1]));
                return _CalcE008_2;
            } set {
                _CalcE008_2 = value;
            }
        }
        /// <summary>
        /// 橙꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE009 {
            // With an _E range of 0 to 100, a stored pair of -5 and 40 is read back as 0 and 40.
            // Only the first value changes.
            get {
                _CalcE009 = DataSetDef.SetList<int>(_CalcE009, 2);
                _CalcE009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE009[0]));
                _CalcE009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE009[1]));
                return _CalcE009;
            } set {
                // Stored without checks; the getter corrects on access.
                _CalcE009 = value;
            }
        }
        /// <summary>
        /// 橙꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE009_2 {
            // Separate list from CalcE009, clamped by the same _E bounds.
            get {
                _CalcE009_2 = DataSetDef.SetList<int>(_CalcE009_2, 2);
                _CalcE009_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE009_2[0]));
                _CalcE009_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE009_2[1]));
                return _CalcE009_2;
            } set {
                _CalcE009_2 = value;
            }
        }
        /// <summary>
        /// ?렒?굢諹썶꼩
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE010 {
            // Both positions are pulled into the _E range, and the corrected numbers replace the
            // originals in the list.
            get {
                _CalcE010 = DataSetDef.SetList<int>(_CalcE010, 2);
                _CalcE010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE010[0]));
                _CalcE010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE010[1]));
                return _CalcE010;
            } set {
                // No validation on set; the next read applies the bounds.
                _CalcE010 = value;
            }
        }
        /// <summary>
        /// ?렒?굢諹썶꼩
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE010_2 {
            // Independent _2 pair with the _E range, following the same read-time correction.
            get {
                _CalcE010_2 = DataSetDef.SetList<int>(_CalcE010_2, 2);
                _CalcE010_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE010_2[0]));
                _CalcE010_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE010_2[1]));
                return _CalcE010_2;
            } set {
                _CalcE010_2 = value;
            }
        }
        /// <summary>
        /// ?렒?굢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE011 {
            // Same _E bounding as the pairs above, applied to both positions on each read.
            get {
                _CalcE011 = DataSetDef.SetList<int>(_CalcE011, 2);
                _CalcE011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE011[0]));
                _CalcE011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE011[1]));
                return _CalcE011;
            } set {
                // Assignment keeps the caller's list reference.
                _CalcE011 = value;
            }
        }
        /// <summary>
        /// ?렒?굢
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE011_2 {
            // Separate storage from CalcE011, using the same _E constants.
            get {
                _CalcE011_2 = DataSetDef.SetList<int>(_CalcE011_2, 2);
                _CalcE011_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE011_2[0]));
                _CalcE011_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE011_2[1]));
                return _CalcE011_2;
            } set {
                _CalcE011_2 = value;
            }
        }
        /// <summary>
        /// 皇굮웕?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE100 {
            // CalcE100 still uses the _E range, even though its number breaks the 001 to 011 run.
            get {
                _CalcE100 = DataSetDef.SetList<int>(_CalcE100, 2);
                _CalcE100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE100[0]));
                _CalcE100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE100[1]));
                return _CalcE100;
            } set {
                // Unchecked store; bounding happens on read.
                _CalcE100 = value;
            }
        }
        /// <summary>
        /// 鶯?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcE101 {
            // The last pair in this file bounded by the _E constants.
            get {
                _CalcE101 = DataSetDef.SetList<int>(_CalcE101, 2);
                _CalcE101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE101[0]));
                _CalcE101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE101[1]));
                return _CalcE101;
            } set {
                // The list is stored as given.
                _CalcE101 = value;
            }
        }
        /// <summary>
        /// ?사?넣?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF001 {
            // From here through CalcF009, every pair is bounded by MIN/MAX_BATTLESKILLWORK_F on
            // both positions.
            get {
                _CalcF001 = DataSetDef.SetList<int>(_CalcF001, 2);
                _CalcF001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[0]));
                _CalcF001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[1]));
                // Returns the stored, corrected list instance.
                return _CalcF001;
            } set {
                _CalcF001 = value;
            }
        }
        /// <summary>
        /// ?글?뜾꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF002 {
            // Clamps both entries into the _F range and writes them back before returning.
            get {
                _CalcF002 = DataSetDef.SetList<int>(_CalcF002, 2);
                _CalcF002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[0]));
                _CalcF002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[1]));
                return _CalcF002;
            } set {
                // No range check on set; correction waits for the getter.
                _CalcF002 = value;
            }
        }
        /// <summary>
        /// 퉸諹?뵌??
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF003 {
            // Same _F read-time bounding, applied to both positions.
            get {
                _CalcF003 = DataSetDef.SetList<int>(_CalcF003, 2);
                _CalcF003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[0]));
                _CalcF003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[1]));
                return _CalcF003;
            } set {
                _CalcF003 = value;
            }
        }
        /// <summary>
        /// ?콻?뎽?뇣
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF004 {
            // Each read re-clamps positions 0 and 1 into the _F range; values already in range are
            // left unchanged.
            get {
                _CalcF004 = DataSetDef.SetList<int>(_CalcF004, 2);
                _CalcF004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[0]));
                _CalcF004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[1]));
                return _CalcF004;
            } set {
                _CalcF004 = value;
            }
        }
        /// <summary>
        /// ??넣꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF005 {
            // Both positions are bounded by the _F constants and stored back into the list.
            get {
                _CalcF005 = DataSetDef.SetList<int>(_CalcF005, 2);
                _CalcF005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[0]));
                _CalcF005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[1]));
                return _CalcF005;
            } set {
                _CalcF005 = value;
            }
        }
        /// <summary>
        /// ??沂쎊꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF006 {
            // Same _F pattern. Because clamping writes into the list, a caller holding an earlier
            // reference sees the corrected values too.
            get {
                _CalcF006 = DataSetDef.SetList<int>(_CalcF006, 2);
                _CalcF006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[0]));
                _CalcF006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[1]));
                return _CalcF006;
            } set {
                _CalcF006 = value;
            }
        }
        /// <summary>
        /// ?み?싮??
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF007 {
            // Reads are bounded by the _F range on both positions.
            get {
                _CalcF007 = DataSetDef.SetList<int>(_CalcF007, 2);
                _CalcF007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[0]));
                _CalcF007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[1]));
                return _CalcF007;
            } set {
                _CalcF007 = value;
            }
        }
        /// <summary>
        /// 蜜똚꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF008 {
            // CalcF008 and CalcF009 share the same _F range but keep separate lists.
            get {
                _CalcF008 = DataSetDef.SetList<int>(_CalcF008, 2);
                _CalcF008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[0]));
                _CalcF008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[1]));
                return _CalcF008;
            } set {
                _CalcF008 = value;
            }
        }
        /// <summary>
        /// 蜜똚꼩?엟
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcF009 {
            // Last _F pair. It is sized, clamped into the _F range and returned like CalcF008.
            get {
                _CalcF009 = DataSetDef.SetList<int>(_CalcF009, 2);
                _CalcF009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[0]));
                _CalcF009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[1]));
                return _CalcF009;
            } set {
                // Stored unchecked until the next read.
                _CalcF009 = value;
            }
        }
        /// <summary>
        /// 谿??
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcG001 {
            // Both positions are bounded by MIN/MAX_BATTLESKILLWORK_G, the range also used by
            // CalcG001Unit, CalcG002 and CalcG002Unit.
            get {
                _CalcG001 = DataSetDef.SetList<int>(_CalcG001, 2);
                _CalcG001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[0]));
                _CalcG001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[1]));
                return _CalcG001;
            } set {
                // The setter does not touch the Unit list; the two are stored separately.
                _CalcG001 = value;
            }
        }
        /// <summary>
        /// 谿??
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcG001Unit {
            // Unlike the plain pairs, this list holds two values for each of
            // DataSetDef.DIVISIONDATASET_DIVS slots and is bounded through CompListInt.
            get {
                // Requested length is DIVISIONDATASET_DIVS * 2. If that constant were 4, SetList
                // would be asked for 8 entries.
                _CalcG001Unit = DataSetDef.SetList<int>(_CalcG001Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                // Bounding is passed to CompListInt with 2 and a four-entry array laid out as min
                // and max for the first value, then min and max for the second, both from the _G
                // range. Its result is not used, so any correction has to happen inside the list
                // passed in.
                DataSetDef.CompListInt(_CalcG001Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G,
DataSetDef.MIN_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G});
                // The same stored list is returned, so callers must index it within the length
                // SetList was asked for.
                return _CalcG001Unit;
            } set {
                // Assignment replaces the whole per-slot list without checking its length or
                // values.
                _CalcG001Unit = value;
            }
        }
        /// <summary>
        /// 貶?
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcG002 {
            // Same _G bounds as CalcG001, applied to positions 0 and 1 of a separate two-entry
            // list.
            get {
                _CalcG002 = DataSetDef.SetList<int>(_CalcG002, 2);
                _CalcG002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[0]));
                _CalcG002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[1]));
                return _CalcG002;
            } set {
                // Stored unchecked; clamping waits for the getter.
                _CalcG002 = value;
            }
        }
        /// <summary>
        /// 貶?
        /// <para>0:?? 1:?븘?뎌</para>
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcG002Unit {
            // Per-slot counterpart of CalcG002, following the same sizing and CompListInt bounding
            // as CalcG001Unit.
            get {
                // Sized to two values for each of the DIVISIONDATASET_DIVS slots, like
                // CalcG001Unit.
                _CalcG002Unit = DataSetDef.SetList<int>(_CalcG002Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                // Uses the same four-entry _G bounds array as CalcG001Unit, so both Unit lists
                // share one range for every value.
                DataSetDef.CompListInt(_CalcG002Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G,
DataSetDef.MIN_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G});
                // Returns the stored list reference rather than a copy.
                return _CalcG002Unit;
            } set {
                // The list is stored as given; its length and values are only dealt with on the
                // next read.
                _CalcG002Unit = value;
            }
        }

    }
}
