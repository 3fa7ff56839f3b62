/*
 * Keeps pairs of integer battle-skill values and clamps them into fixed ranges each time they are
 * read. Most getters work the same way: they pass the backing field through DataSetDef.SetList,
 * limit elements 0 and 1 with the DataSetDef minimum and maximum constants, write the result back
 * and return the stored list. A few getters add AddC002003 before clamping, and CalcL1 and CalcM1
 * add their L/M companion lists. Properties ending in an underscore share a backing field with the
 * property of the same stem and return it without clamping. The table-style lists (Special, Tribe,
 * Status, Divine) get their length from DataSetDef string collections and are handed to
 * CompListInt.
 */
namespace DataSet {
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    public partial class BattleSkillWork : DataSetBase {
        /// <summary>
        /// IgnoreDataMember keeps data-contract serialization away from this property, so
        /// serializing never runs the clamping getter. Each getter here reads and writes its
        /// private backing field, which is declared outside this part of the class. The setter
        /// stores the given list as is; values are limited only on the next read.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcJ026 { get {
                // The return value of SetList is assigned back to the field, so later reads and
                // the underscore-suffixed views all see the same list. The [0] and [1] accesses
                // below rely on this call leaving at least two entries.
                _CalcJ026 = DataSetDef.SetList(_CalcJ026, 2);
                // Max raises the value to the minimum, then Min lowers it to the maximum. With
                // limits 0 and 999, -5 becomes 0 and 1500 becomes 999. The clamped value is
                // written into the stored list, so a read also changes state, and a caller holding
                // the list sees the corrected numbers.
                _CalcJ026[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[0]));
                _CalcJ026[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[1]));
                return _CalcJ026;
            } set => _CalcJ026 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027 { get {
                _CalcJ027 = DataSetDef.SetList(_CalcJ027, 2);
                _CalcJ027[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[0]));
                _CalcJ027[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[1]));
                return _CalcJ027;
            } set => _CalcJ027 = value; }
        /// <summary>
        /// Keeps its own backing field but uses the same J027 limits as CalcJ027. Changing those
        /// constants changes the range of both properties.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027_2 { get {
                _CalcJ027_2 = DataSetDef.SetList(_CalcJ027_2, 2);
                _CalcJ027_2[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[0]));
                _CalcJ027_2[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[1]));
                return _CalcJ027_2;
            } set => _CalcJ027_2 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ028 { get {
                _CalcJ028 = DataSetDef.SetList(_CalcJ028, 2);
                _CalcJ028[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[0]));
                _CalcJ028[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[1]));
                return _CalcJ028;
            } set => _CalcJ028 = value; }
        /// <summary>
        /// A second J028 pair with its own field. It is clamped exactly like CalcJ028.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ028_2 { get {
                _CalcJ028_2 = DataSetDef.SetList(_CalcJ028_2, 2);
                _CalcJ028_2[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[0]));
                _CalcJ028_2[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[1]));
                return _CalcJ028_2;
            } set => _CalcJ028_2 = value; }
        /// <summary>
        /// Clamped with the J028 limits. The setter sits on its own line but behaves the same as
        /// the other setters.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027028 { get {
                _CalcJ027028 = DataSetDef.SetList(_CalcJ027028, 2);
                _CalcJ027028[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[0]));
                _CalcJ027028[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[1]));
                return _CalcJ027028;
            } set => _CalcJ027028 = value;
        }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ029 { get {
                _CalcJ029 = DataSetDef.SetList(_CalcJ029, 2);
                _CalcJ029[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[0]));
                _CalcJ029[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[1]));
                return _CalcJ029;
            } set => _CalcJ029 = value; }
        /// <summary>
        /// Shares _CalcJ029 with CalcJ029 but skips the clamp. Values assigned through either
        /// setter stay out of range here until CalcJ029 is read, because that read writes the
        /// clamped numbers back.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ029_ { get {
                _CalcJ029 = DataSetDef.SetList(_CalcJ029, 2);
                return _CalcJ029;
            } set => _CalcJ029 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ030 { get {
                _CalcJ030 = DataSetDef.SetList(_CalcJ030, 2);
                _CalcJ030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[0]));
                _CalcJ030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[1]));
                return _CalcJ030;
            } set => _CalcJ030 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ031 { get {
                _CalcJ031 = DataSetDef.SetList(_CalcJ031, 2);
                _CalcJ031[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[0]));
                _CalcJ031[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[1]));
                return _CalcJ031;
            } set => _CalcJ031 = value; }
        /// <summary>
        /// The stored pair goes through AddC002003 first. Only the list that call returns is
        /// clamped and handed back.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ032 { get {
                _CalcJ032 = DataSetDef.SetList(_CalcJ032, 2);
                // From here on the code works on the returned list rather than on the field. The
                // setter still writes _CalcJ032, so callers that need the stored, unadjusted base
                // should read CalcJ032_.
                var list = AddC002003(_CalcJ032);
                list[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, list[0]));
                list[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, list[1]));
                return list;
            } set => _CalcJ032 = value; }
        /// <summary>
        /// Raw view of _CalcJ032. It only guarantees the list through SetList, with no AddC002003
        /// step and no clamp.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ032_ { get {
                _CalcJ032 = DataSetDef.SetList(_CalcJ032, 2);
                return _CalcJ032;
            } set => _CalcJ032 = value; }
        /// <summary>
        /// Same pattern as CalcJ032, applied to its own field _CalcJ033.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ033 { get {
                _CalcJ033 = DataSetDef.SetList(_CalcJ033, 2);
                var list = AddC002003(_CalcJ033);
                list[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, list[0]));
                list[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, list[1]));
                return list;
            } set => _CalcJ033 = value; }
        /// <summary>
        /// Raw view of _CalcJ033, without the AddC002003 step or clamping.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ033_ { get {
                _CalcJ033 = DataSetDef.SetList(_CalcJ033, 2);
                return _CalcJ033;
            } set => _CalcJ033 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ034 { get {
                _CalcJ034 = DataSetDef.SetList(_CalcJ034, 2);
                _CalcJ034[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[0]));
                _CalcJ034[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[1]));
                return _CalcJ034;
            } set => _CalcJ034 = value; }
        /// <summary>
        /// Limited by the J024 constants, as CalcJ036 and CalcJ042 are. Changing those constants
        /// moves all three ranges at once.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ035 { get {
                _CalcJ035 = DataSetDef.SetList(_CalcJ035, 2);
                _CalcJ035[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ035[0]));
                _CalcJ035[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ035[1]));
                return _CalcJ035;
            } set => _CalcJ035 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ036 { get {
                _CalcJ036 = DataSetDef.SetList(_CalcJ036, 2);
                _CalcJ036[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ036[0]));
                _CalcJ036[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ036[1]));
                return _CalcJ036;
            } set => _CalcJ036 = value; }
        /// <summary>
        /// The bounds are literals rather than DataSetDef constants: 0 to 999 inclusive. For
        /// example, 1000 reads back as 999 and -1 reads back as 0.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ037 { get {
                _CalcJ037 = DataSetDef.SetList(_CalcJ037, 2);
                _CalcJ037[0] = System.Math.Min(999, System.Math.Max(0, _CalcJ037[0]));
                _CalcJ037[1] = System.Math.Min(999, System.Math.Max(0, _CalcJ037[1]));
                return _CalcJ037;
            } set => _CalcJ037 = value; }
        /// <summary>
        /// Uses the I013 limits instead of a J-specific pair.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ038 { get {
                _CalcJ038 = DataSetDef.SetList(_CalcJ038, 2);
                _CalcJ038[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013, _CalcJ038[0]));
                _CalcJ038[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013, _CalcJ038[1]));
                return _CalcJ038;
            } set => _CalcJ038 = value; }
        /// <summary>
        /// Uses the J020 limits.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ039 { get {
                _CalcJ039 = DataSetDef.SetList(_CalcJ039, 2);
                _CalcJ039[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ039[0]));
                _CalcJ039[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ039[1]));
                return _CalcJ039;
            } set => _CalcJ039 = value; }
        /// <summary>
        /// Same pattern as CalcJ032. The AddC002003 result is clamped with the J040 limits and
        /// returned, while the setter writes _CalcJ040.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ040 { get {
                _CalcJ040 = DataSetDef.SetList(_CalcJ040, 2);
                var list = AddC002003(_CalcJ040);
                list[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J040, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J040, list[0]));
                list[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J040, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J040, list[1]));
                return list;
            } set => _CalcJ040 = value; }
        /// <summary>
        /// Raw view of _CalcJ040. It has no AddC002003 step and no clamp.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ040_ { get {
                _CalcJ040 = DataSetDef.SetList(_CalcJ040, 2);
                return _CalcJ040;
            } set => _CalcJ040 = value; }
        /// <summary>
        /// Uses the F limits.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ041 { get {
                _CalcJ041 = DataSetDef.SetList(_CalcJ041, 2);
                _CalcJ041[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcJ041[0]));
                _CalcJ041[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcJ041[1]));
                return _CalcJ041;
            } set => _CalcJ041 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ042 { get {
                _CalcJ042 = DataSetDef.SetList(_CalcJ042, 2);
                _CalcJ042[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ042[0]));
                _CalcJ042[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ042[1]));
                return _CalcJ042;
            } set => _CalcJ042 = value; }
        /// <summary>
        /// Holds two entries for each item in DataSetDef.STR_SPECIAL instead of a single pair. Any
        /// code that indexes it must use item index times two, plus zero or one.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcKSpecial { get {
                // The length is derived from the collection: with 6 STR_SPECIAL items the list is
                // sized to 12. SetList also receives 0 as a third argument here, which the
                // two-element calls elsewhere in this file do not pass.
                _CalcKSpecial = DataSetDef.SetList(_CalcKSpecial, DataSetDef.STR_SPECIAL.Count * 2, 0);
                // CompListInt gets the list, the value 2 and an array that alternates the K
                // minimum and maximum for the two slots of a pair. The getter then returns the
                // stored field itself.
                DataSetDef.CompListInt(_CalcKSpecial, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_K,
                    DataSetDef.MAX_BATTLESKILLWORK_K,
                    DataSetDef.MIN_BATTLESKILLWORK_K,
                    DataSetDef.MAX_BATTLESKILLWORK_K
                });
                return _CalcKSpecial;
            } set => _CalcKSpecial = value; }
        /// <summary>
        /// Built like CalcKSpecial, but sized by STR_TRIBE and bounded with the L limits.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcLTribe { get {
                _CalcLTribe = DataSetDef.SetList(_CalcLTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcLTribe, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcLTribe;
            } set => _CalcLTribe = value; }
        /// <summary>
        /// Returns a combined result rather than stored data. Each element is the base value plus
        /// the matching CalcL1L element, clamped to the L range.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1 { get {
                _CalcL1 = DataSetDef.SetList(_CalcL1, 2);
                // The sum goes into this separate list, so _CalcL1 keeps its base value unclamped.
                // Changing the returned list does not update the stored pair.
                var calclist = DataSetDef.SetInitialize<int>(2, 0);
                // Reading CalcL1L runs that property's own getter, so _CalcL1L is clamped and
                // written back first. For example, base 30 plus L part 15 gives 45, which is then
                // limited to the L range.
                calclist[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[0] + CalcL1L[0]));
                calclist[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[1] + CalcL1L[1]));
                return calclist;
            } set => _CalcL1 = value; }
        /// <summary>
        /// Raw view of the base pair _CalcL1, without the CalcL1L addition or clamping. Use it to
        /// see or edit the stored value behind CalcL1.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1_ { get {
                _CalcL1 = DataSetDef.SetList(_CalcL1, 2);
                return _CalcL1;
            } set => _CalcL1 = value; }
        /// <summary>
        /// The L-side addend that CalcL1 uses. It is clamped independently before it is added, so
        /// each part and the sum both stay in range.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1L { get {
                _CalcL1L = DataSetDef.SetList(_CalcL1L, 2);
                _CalcL1L[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1L[0]));
                _CalcL1L[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1L[1]));
                return _CalcL1L;
            } set => _CalcL1L = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcL030 { get {
                _CalcL030 = DataSetDef.SetList(_CalcL030, 2);
                _CalcL030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[0]));
                _CalcL030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[1]));
                return _CalcL030;
            } set => _CalcL030 = value; }
        /// <summary>
        /// Sized at twice STR_STATUS.Count and checked with the L limits through CompListInt.
        /// CalcL04Status has the same shape but keeps a separate field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL03Status { get {
                _CalcL03Status = DataSetDef.SetList(_CalcL03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcL03Status, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcL03Status;
            } set => _CalcL03Status = value; }
        /// <summary>
        /// Sized at twice STR_DIVINE.Count. It follows the same CompListInt pattern as the other
        /// table lists.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcLDivine { get {
                _CalcLDivine = DataSetDef.SetList(_CalcLDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcLDivine, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcLDivine;
            } set => _CalcLDivine = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcL04Status { get {
                _CalcL04Status = DataSetDef.SetList(_CalcL04Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcL04Status, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcL04Status;
            } set => _CalcL04Status = value; }
        /// <summary>
        /// Mixes two constant families: the lower bound is MIN_BATTLESKILLWORK_L and the upper
        /// bound is MAX_SKILL_L050. CalcL200 and CalcL201 use the same pair.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL050 { get {
                _CalcL050 = DataSetDef.SetList(_CalcL050, 2);
                _CalcL050[0] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL050[0]));
                _CalcL050[1] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL050[1]));
                return _CalcL050;
            } set => _CalcL050 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcL200 { get {
                _CalcL200 = DataSetDef.SetList(_CalcL200, 2);
                _CalcL200[0] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL200[0]));
                _CalcL200[1] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL200[1]));
                return _CalcL200;
            } set => _CalcL200 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcL201 { get {
                _CalcL201 = DataSetDef.SetList(_CalcL201, 2);
                _CalcL201[0] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL201[0]));
                _CalcL201[1] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL201[1]));
                return _CalcL201;
            } set => _CalcL201 = value; }
        /// <summary>
        /// Sized by STR_TRIBE, like CalcLTribe, but stored in its own field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcMTribe { get {
                _CalcMTribe = DataSetDef.SetList(_CalcMTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcMTribe, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcMTribe;
            } set => _CalcMTribe = value; }
        /// <summary>
        /// The M counterpart of CalcL1. Each element is the base pair plus CalcM1L, clamped to the
        /// M range and returned in a list separate from the field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1 { get {
                _CalcM1 = DataSetDef.SetList(_CalcM1, 2);
                // The result list keeps _CalcM1 at its unclamped base value. Because of that,
                // CalcM1_ and CalcM1 can read differently.
                var calclist = DataSetDef.SetInitialize<int>(2, 0);
                // For example, a base of -3 plus an M part of 10 gives 7 before clamping. Reading
                // CalcM1L here also writes its clamped pair back to _CalcM1L.
                calclist[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[0] + CalcM1L[0]));
                calclist[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[1] + CalcM1L[1]));
                return calclist;
            } set => _CalcM1 = value; }
        /// <summary>
        /// Raw view of _CalcM1, with no addition and no clamp.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1_ { get {
                _CalcM1 = DataSetDef.SetList(_CalcM1, 2);  
                return _CalcM1;
            } set => _CalcM1 = value; }
        /// <summary>
        /// The addend that CalcM1 uses. It is clamped to the M limits on every read.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1L { get {
                _CalcM1L = DataSetDef.SetList(_CalcM1L, 2);
                _CalcM1L[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1L[0]));
                _CalcM1L[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1L[1]));
                return _CalcM1L;
            } set => _CalcM1L = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcM030 { get {
                _CalcM030 = DataSetDef.SetList(_CalcM030, 2);
                _CalcM030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[0]));
                _CalcM030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[1]));
                return _CalcM030;
            } set => _CalcM030 = value; }
        /// <summary>
        /// Sized at twice STR_STATUS.Count and checked against the M limits through CompListInt.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM03Status { get {
                _CalcM03Status = DataSetDef.SetList(_CalcM03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcM03Status, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_M,
                    DataSetDef.MAX_BATTLESKILLWORK_M,
                    DataSetDef.MIN_BATTLESKILLWORK_M,
                    DataSetDef.MAX_BATTLESKILLWORK_M
                });
                return _CalcM03Status;
            } set => _CalcM03Status = value; }
        /// <summary>
        /// Sized at twice STR_DIVINE.Count and handled with the same CompListInt call pattern.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcMDivine { get {
                _CalcMDivine = DataSetDef.SetList(_CalcMDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcMDivine, 2, new int[] {
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L,
                    DataSetDef.MIN_BATTLESKILLWORK_L,
                    DataSetDef.MAX_BATTLESKILLWORK_L
                });
                return _CalcMDivine;
            } set => _CalcMDivine = value; }
        /// <summary>
        /// Has its own M046 bounds instead of the shared M limits.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM046 { get {
                _CalcM046 = DataSetDef.SetList(_CalcM046, 2);
                _CalcM046[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[0]));
                _CalcM046[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[1]));
                return _CalcM046;
            } set => _CalcM046 = value; }
        /// <summary>
        /// Clamped to the shared M limits, as CalcM048 and CalcM030 are.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM047 { get {
                _CalcM047 = DataSetDef.SetList(_CalcM047, 2);
                _CalcM047[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[0]));
                _CalcM047[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[1]));
                return _CalcM047;
            } set => _CalcM047 = value; }
        [IgnoreDataMemberAttribute]
        public List<int> CalcM048 { get {
                _CalcM048 = DataSetDef.SetList(_CalcM048, 2);
                _CalcM048[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[0]));
                _CalcM048[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[1]));
                return _CalcM048;
            } set => _CalcM048 = value; }
    }
}
