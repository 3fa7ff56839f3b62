using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// One target group a skill or attack hits: a division (divNo) of the attacking or the defending side's
    /// list, and the slots hit in it (unitNo; the main target first). target is the effect range name,
    /// skill the attack skill that chose it. flgJ007 marks a choice that counts as an area attack (the
    /// target's defence skill 6 was up); flgJ031 marks a choice forced by 先陣の誉 (J031).
    /// </summary>
    public class BattleSelectTarget
    {
        public DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side;
        public int divNo;
        public List<int> unitNo;
        public string target;
        public string skill;
        public bool flgJ007;
        public bool flgJ031;

        public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side, int div, int unitNo, string target, string skill)
            : this(side, div, unitNo, target, skill, false, false)
        {
        }

        public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side, int div, int unitNo, string target, string skill, bool flgJ007, bool flgJ031)
        {
            this.side = side;
            divNo = div;
            this.unitNo = new List<int>();
            if (unitNo > DataSetDef.NONINDEX)
                this.unitNo.Add(unitNo);
            this.target = target;
            this.skill = skill;
            this.flgJ007 = flgJ007;
            this.flgJ031 = flgJ031;
        }

        public List<UnitData> GetTargetUnitData(List<DivisionData> attdd, List<DivisionData> defdd)
        {
            return GetTargetUnitData(attdd, defdd, out _);
        }

        /// <summary>The units hit, in unitNo order (empty slots left out); div is the division hit.</summary>
        public List<UnitData> GetTargetUnitData(List<DivisionData> attdd, List<DivisionData> defdd, out DivisionData div)
        {
            var ret = new List<UnitData>();
            List<DivisionData> list = side == DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側 ? attdd : defdd;
            div = (list != null && divNo > DataSetDef.NONINDEX && divNo < list.Count) ? list[divNo] : null;
            if (div == null)
                return ret;
            foreach (int n in unitNo)
            {
                if (div.CheckUnit(n))
                    ret.Add(div.unit[n]);
            }
            return ret;
        }

        /// <summary>
        /// Puts this target into a skill run's target lists: side is the attacker's side (0 the player),
        /// so its own list is player or enemy. With clear the lists are emptied first.
        /// </summary>
        public void SetToBattleSelectTarget(int side, List<DivisionData> player, List<DivisionData> enemy,
            ref List<DivisionData> divs, ref List<UnitData> units, bool clear)
        {
            divs = divs ?? new List<DivisionData>();
            units = units ?? new List<UnitData>();
            if (clear)
            {
                divs.Clear();
                units.Clear();
            }
            List<DivisionData> attdd = side == 0 ? player : enemy;
            List<DivisionData> defdd = side == 0 ? enemy : player;
            List<UnitData> hit = GetTargetUnitData(attdd, defdd, out DivisionData div);
            if (div != null && !divs.Contains(div))
                divs.Add(div);
            units.AddRange(hit);
        }
    }
}
