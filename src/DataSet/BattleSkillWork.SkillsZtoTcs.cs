/*
 * Keeps each skill work value as a two-entry list of integers and holds both entries inside a
 * numeric range whenever the property is read. Every getter passes its backing field through
 * DataSetDef.SetList with a length of 2 and stores the result back in the field. It then clamps
 * entries 0 and 1 with Mathf.Max against a minimum and Mathf.Min against a maximum, both taken
 * from DataSetDef. Setters store the given list unchanged, so clamping happens lazily on the next
 * read and rewrites the stored list in place. Most properties share one Z range, while some Z
 * entries and the TCS entries use their own constant pairs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// ロジックテスト、バトルスキルで使用するワーク要素
    /// DataSetResult(数値）と区別するために "Work"を付けています
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// Reading has side effects: each get replaces _CalcZ032 with the SetList result and writes
        /// the clamped numbers back into it, so after any read the field holds in-range values.
        /// IgnoreDataMember keeps the property itself out of data-contract serialization.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ032
        {
            get
            {
                // The result is assigned back to the field before indexing. The two reads below
                // need it to hold at least two entries, because a shorter list would make index 0
                // or 1 throw ArgumentOutOfRangeException.
                _CalcZ032 = DataSetDef.SetList(_CalcZ032, 2);
                // Max lifts the value to at least the minimum, then Min caps it at the maximum.
                // With a range of 0 to 100, 150 becomes 100, -5 becomes 0 and 42 stays 42. If the
                // minimum constant were above the maximum, every value would come out as the
                // maximum, because Min is applied last.
                _CalcZ032[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[0]));
                // The second entry is clamped with the same pair of constants, independently of
                // the first; nothing here ties the two entries to each other.
                _CalcZ032[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[1]));
                // The stored list itself is returned, not a copy, so a caller that edits it
                // changes this object's state. An out-of-range edit stays in the field until the
                // next get clamps it again.
                return _CalcZ032;
            }
            // No length check or clamping happens on set. Code that reads the backing field
            // directly right after a set may see raw values, because only the getter normalizes
            // them.
            set { _CalcZ032 = value; }
        }
        /// <summary>
        /// Same shape as CalcZ032 and bounded by the shared MIN/MAX_BATTLESKILLWORK_Z pair.
        /// Changing those constants changes the range of every property that uses them at once.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ033
        {
            get
            {
                _CalcZ033 = DataSetDef.SetList(_CalcZ033, 2);
                _CalcZ033[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[0]));
                _CalcZ033[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[1]));
                return _CalcZ033;
            }
            set { _CalcZ033 = value; }
        }
        /// <summary>
        /// Both entries share one range; no property in this part of the class has a per-index
        /// bound.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ034
        {
            get
            {
                _CalcZ034 = DataSetDef.SetList(_CalcZ034, 2);
                _CalcZ034[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[0]));
                _CalcZ034[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[1]));
                return _CalcZ034;
            }
            set { _CalcZ034 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ035
        {
            get
            {
                _CalcZ035 = DataSetDef.SetList(_CalcZ035, 2);
                _CalcZ035[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[0]));
                _CalcZ035[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[1]));
                return _CalcZ035;
            }
            set { _CalcZ035 = value; }
        }
        /// <summary>
        /// Reading this property twice in a row gives the same values. The first read already
        /// stored clamped numbers, and clamping an in-range value leaves it unchanged.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ036
        {
            get
            {
                _CalcZ036 = DataSetDef.SetList(_CalcZ036, 2);
                _CalcZ036[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[0]));
                _CalcZ036[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[1]));
                return _CalcZ036;
            }
            set { _CalcZ036 = value; }
        }
        /// <summary>
        /// Last of the first run of shared-range properties, CalcZ032 to CalcZ037, before the
        /// dedicated Z038 and Z039 bounds.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ037
        {
            get
            {
                _CalcZ037 = DataSetDef.SetList(_CalcZ037, 2);
                _CalcZ037[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ037[0]));
                _CalcZ037[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ037[1]));
                return _CalcZ037;
            }
            set { _CalcZ037 = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this property clamps with its own Z038 constants rather than the
        /// shared Z pair, so its range can be adjusted without touching the others.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ038
        {
            get
            {
                _CalcZ038 = DataSetDef.SetList(_CalcZ038, 2);
                // If the Z038 maximum is lower than the shared Z maximum, a value that CalcZ037
                // would keep is cut down here to the Z038 maximum.
                _CalcZ038[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z038, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z038, _CalcZ038[0]));
                _CalcZ038[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z038, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z038, _CalcZ038[1]));
                return _CalcZ038;
            }
            set { _CalcZ038 = value; }
        }
        /// <summary>
        /// Also uses a dedicated pair, the Z039 constants, for both of its entries.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ039
        {
            get
            {
                _CalcZ039 = DataSetDef.SetList(_CalcZ039, 2);
                _CalcZ039[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z039, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z039, _CalcZ039[0]));
                _CalcZ039[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z039, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z039, _CalcZ039[1]));
                return _CalcZ039;
            }
            set { _CalcZ039 = value; }
        }
        /// <summary>
        /// Back to the shared Z range: CalcZ040 through CalcZ043 all clamp with
        /// MIN/MAX_BATTLESKILLWORK_Z.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ040
        {
            get
            {
                _CalcZ040 = DataSetDef.SetList(_CalcZ040, 2);
                _CalcZ040[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ040[0]));
                _CalcZ040[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ040[1]));
                return _CalcZ040;
            }
            set { _CalcZ040 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ041
        {
            get
            {
                _CalcZ041 = DataSetDef.SetList(_CalcZ041, 2);
                _CalcZ041[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ041[0]));
                _CalcZ041[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ041[1]));
                return _CalcZ041;
            }
            set { _CalcZ041 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ042
        {
            get
            {
                _CalcZ042 = DataSetDef.SetList(_CalcZ042, 2);
                _CalcZ042[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ042[0]));
                _CalcZ042[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ042[1]));
                return _CalcZ042;
            }
            set { _CalcZ042 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ043
        {
            get
            {
                _CalcZ043 = DataSetDef.SetList(_CalcZ043, 2);
                _CalcZ043[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ043[0]));
                _CalcZ043[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ043[1]));
                return _CalcZ043;
            }
            set { _CalcZ043 = value; }
        }
        /// <summary>
        /// CalcZ044 to CalcZ048 each clamp with constants carrying their own number, Z044 through
        /// Z048, so each of these five has an independent range.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ044
        {
            get
            {
                _CalcZ044 = DataSetDef.SetList(_CalcZ044, 2);
                _CalcZ044[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z044, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z044, _CalcZ044[0]));
                _CalcZ044[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z044, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z044, _CalcZ044[1]));
                return _CalcZ044;
            }
            set { _CalcZ044 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ045
        {
            get
            {
                _CalcZ045 = DataSetDef.SetList(_CalcZ045, 2);
                // Uses the Z045 pair. Because Max runs before Min, the result lies within both
                // bounds whenever the minimum is at or below the maximum.
                _CalcZ045[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z045, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z045, _CalcZ045[0]));
                _CalcZ045[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z045, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z045, _CalcZ045[1]));
                return _CalcZ045;
            }
            set { _CalcZ045 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ046
        {
            get
            {
                _CalcZ046 = DataSetDef.SetList(_CalcZ046, 2);
                _CalcZ046[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z046, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z046, _CalcZ046[0]));
                _CalcZ046[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z046, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z046, _CalcZ046[1]));
                return _CalcZ046;
            }
            set { _CalcZ046 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ047
        {
            get
            {
                _CalcZ047 = DataSetDef.SetList(_CalcZ047, 2);
                _CalcZ047[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z047, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z047, _CalcZ047[0]));
                _CalcZ047[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z047, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z047, _CalcZ047[1]));
                return _CalcZ047;
            }
            set { _CalcZ047 = value; }
        }
        /// <summary>
        /// Last of the individually bounded Z entries; the Z048 constants apply to both indexes.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ048
        {
            get
            {
                _CalcZ048 = DataSetDef.SetList(_CalcZ048, 2);
                _CalcZ048[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z048, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z048, _CalcZ048[0]));
                _CalcZ048[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z048, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z048, _CalcZ048[1]));
                return _CalcZ048;
            }
            set { _CalcZ048 = value; }
        }
        /// <summary>
        /// From CalcZ049 to CalcZ069, every property uses the shared Z range again, so these
        /// twenty-one entries always clamp alike.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ049
        {
            get
            {
                // Clamping happens per read. If a list is set and this property is never read, any
                // out-of-range values stay in the field.
                _CalcZ049 = DataSetDef.SetList(_CalcZ049, 2);
                _CalcZ049[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ049[0]));
                _CalcZ049[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ049[1]));
                return _CalcZ049;
            }
            set { _CalcZ049 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ050
        {
            get
            {
                _CalcZ050 = DataSetDef.SetList(_CalcZ050, 2);
                _CalcZ050[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ050[0]));
                _CalcZ050[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ050[1]));
                return _CalcZ050;
            }
            set { _CalcZ050 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ051
        {
            get
            {
                _CalcZ051 = DataSetDef.SetList(_CalcZ051, 2);
                _CalcZ051[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ051[0]));
                _CalcZ051[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ051[1]));
                return _CalcZ051;
            }
            set { _CalcZ051 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ052
        {
            get
            {
                _CalcZ052 = DataSetDef.SetList(_CalcZ052, 2);
                _CalcZ052[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ052[0]));
                _CalcZ052[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ052[1]));
                return _CalcZ052;
            }
            set { _CalcZ052 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ053
        {
            get
            {
                _CalcZ053 = DataSetDef.SetList(_CalcZ053, 2);
                _CalcZ053[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ053[0]));
                _CalcZ053[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ053[1]));
                return _CalcZ053;
            }
            set { _CalcZ053 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ054
        {
            get
            {
                _CalcZ054 = DataSetDef.SetList(_CalcZ054, 2);
                _CalcZ054[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ054[0]));
                _CalcZ054[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ054[1]));
                return _CalcZ054;
            }
            set { _CalcZ054 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ055
        {
            get
            {
                _CalcZ055 = DataSetDef.SetList(_CalcZ055, 2);
                _CalcZ055[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ055[0]));
                _CalcZ055[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ055[1]));
                return _CalcZ055;
            }
            set { _CalcZ055 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ056
        {
            get
            {
                // The length argument is 2 for every property here, matching the two indexes that
                // are clamped right after.
                _CalcZ056 = DataSetDef.SetList(_CalcZ056, 2);
                _CalcZ056[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ056[0]));
                _CalcZ056[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ056[1]));
                return _CalcZ056;
            }
            set { _CalcZ056 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ057
        {
            get
            {
                _CalcZ057 = DataSetDef.SetList(_CalcZ057, 2);
                _CalcZ057[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ057[0]));
                _CalcZ057[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ057[1]));
                return _CalcZ057;
            }
            set { _CalcZ057 = value; }
        }
        /// <summary>
        /// A null or short list given to the setter is passed to SetList on the next read, and
        /// whatever comes back is what gets clamped and stored.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ058
        {
            get
            {
                _CalcZ058 = DataSetDef.SetList(_CalcZ058, 2);
                _CalcZ058[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ058[0]));
                _CalcZ058[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ058[1]));
                return _CalcZ058;
            }
            set { _CalcZ058 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ059
        {
            get
            {
                _CalcZ059 = DataSetDef.SetList(_CalcZ059, 2);
                _CalcZ059[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ059[0]));
                _CalcZ059[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ059[1]));
                return _CalcZ059;
            }
            set { _CalcZ059 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ060
        {
            get
            {
                _CalcZ060 = DataSetDef.SetList(_CalcZ060, 2);
                _CalcZ060[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ060[0]));
                _CalcZ060[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ060[1]));
                return _CalcZ060;
            }
            set { _CalcZ060 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ061
        {
            get
            {
                _CalcZ061 = DataSetDef.SetList(_CalcZ061, 2);
                _CalcZ061[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ061[0]));
                _CalcZ061[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ061[1]));
                return _CalcZ061;
            }
            set { _CalcZ061 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ062
        {
            get
            {
                _CalcZ062 = DataSetDef.SetList(_CalcZ062, 2);
                _CalcZ062[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ062[0]));
                _CalcZ062[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ062[1]));
                return _CalcZ062;
            }
            set { _CalcZ062 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ063
        {
            get
            {
                _CalcZ063 = DataSetDef.SetList(_CalcZ063, 2);
                _CalcZ063[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ063[0]));
                _CalcZ063[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ063[1]));
                return _CalcZ063;
            }
            set { _CalcZ063 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ064
        {
            get
            {
                _CalcZ064 = DataSetDef.SetList(_CalcZ064, 2);
                _CalcZ064[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ064[0]));
                _CalcZ064[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ064[1]));
                return _CalcZ064;
            }
            set { _CalcZ064 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ065
        {
            get
            {
                _CalcZ065 = DataSetDef.SetList(_CalcZ065, 2);
                _CalcZ065[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ065[0]));
                _CalcZ065[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ065[1]));
                return _CalcZ065;
            }
            set { _CalcZ065 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ066
        {
            get
            {
                _CalcZ066 = DataSetDef.SetList(_CalcZ066, 2);
                _CalcZ066[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ066[0]));
                _CalcZ066[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ066[1]));
                return _CalcZ066;
            }
            set { _CalcZ066 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ067
        {
            get
            {
                _CalcZ067 = DataSetDef.SetList(_CalcZ067, 2);
                _CalcZ067[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ067[0]));
                _CalcZ067[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ067[1]));
                return _CalcZ067;
            }
            set { _CalcZ067 = value; }
        }
        [IgnoreDataMember] public List<int> CalcZ068
        {
            get
            {
                _CalcZ068 = DataSetDef.SetList(_CalcZ068, 2);
                _CalcZ068[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ068[0]));
                _CalcZ068[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ068[1]));
                return _CalcZ068;
            }
            set { _CalcZ068 = value; }
        }
        /// <summary>
        /// Last Z entry. The TCS properties below follow the same get/set pattern but use TCS
        /// constants.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcZ069
        {
            get
            {
                _CalcZ069 = DataSetDef.SetList(_CalcZ069, 2);
                _CalcZ069[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ069[0]));
                _CalcZ069[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ069[1]));
                return _CalcZ069;
            }
            set { _CalcZ069 = value; }
        }
        /// <summary>
        /// Clamped with the TCS000 constants, which only this property uses.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcTCS000
        {
            get
            {
                _CalcTCS000 = DataSetDef.SetList(_CalcTCS000, 2);
                // With a TCS000 range of 0 to 10, for example, 12 becomes 10 and -1 becomes 0; the
                // second entry follows the same rule on the next line.
                _CalcTCS000[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS000, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS000, _CalcTCS000[0]));
                _CalcTCS000[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS000, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS000, _CalcTCS000[1]));
                return _CalcTCS000;
            }
            set { _CalcTCS000 = value; }
        }
        /// <summary>
        /// The TCS010 bounds used here also govern CalcTCS011 below, so a change to them moves both
        /// ranges together.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcTCS010
        {
            get
            {
                _CalcTCS010 = DataSetDef.SetList(_CalcTCS010, 2);
                _CalcTCS010[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS010[0]));
                _CalcTCS010[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS010[1]));
                return _CalcTCS010;
            }
            set { _CalcTCS010 = value; }
        }

        /// <summary>
        /// This property has its own backing field but is clamped with the TCS010 constants. Its
        /// range is therefore always identical to CalcTCS010's, while the stored values stay
        /// separate.
        /// </summary>
        [IgnoreDataMember] public List<int> CalcTCS011
        {
            get
            {
                _CalcTCS011 = DataSetDef.SetList(_CalcTCS011, 2);
                // A value that CalcTCS010 would clamp to its maximum is clamped to the same number
                // here, since both read the same MIN/MAX_BATTLESKILLWORK_TCS010 pair.
                _CalcTCS011[0] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS011[0]));
                _CalcTCS011[1] = Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS011[1]));
                return _CalcTCS011;
            }
            // Like every setter in this part of the class, it stores the reference without checks;
            // the getter above is what enforces length and range.
            set { _CalcTCS011 = value; }
        }
    }
}
