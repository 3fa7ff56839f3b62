using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A selection on the map, and the form of a queued enemy action: the town acted from
    /// (selectTown), the town acted on (targetTown), the divisions chosen in it by slot
    /// (selectUnit) and the ones left behind (unselectUnit); a reinforcement step has no town and
    /// lists the waiting divisions (reinDivision); a placed reinforcement names its town and slot
    /// (selectIndex). IsSelect: 0 nothing, 1 a town, 2 divisions.
    /// </summary>
    [DataContract]
    public class UIMapData : DataSetBase
    {
        [DataMember] public MapData selectTown;
        [DataMember] public MapData targetTown;
        [DataMember] public DivisionData[] selectUnit;
        [DataMember] public List<DivisionData> unselectUnit;
        [DataMember] public List<DivisionData> reinDivision;
        [DataMember] public int selectIndex;
        [DataMember] public int IsSelect;

        public UIMapData()
        {
            selectUnit = new DivisionData[MapData.MAPDATA_CORPS];
            unselectUnit = new List<DivisionData>();
            reinDivision = new List<DivisionData>();
            selectIndex = NONINDEX;
        }

        public void Reset()
        {
            selectTown = null;
            targetTown = null;
            ResetUnit();
            unselectUnit.Clear();
            reinDivision.Clear();
            selectIndex = NONINDEX;
            IsSelect = 0;
        }

        /// <summary>Clears the chosen divisions; the town stays selected.</summary>
        public void ResetUnit()
        {
            Array.Clear(selectUnit, 0, selectUnit.Length);
            if (IsSelect == 2)
                IsSelect = selectTown != null ? 1 : 0;
        }

        /// <summary>Selects the town alone.</summary>
        public void SetTown(MapData m)
        {
            Reset();
            selectTown = m;
            IsSelect = m != null ? 1 : 0;
        }

        public void SetSelectTown(MapData m)
        {
            selectTown = m;
        }

        public void SetTargetTown(MapData m)
        {
            targetTown = m;
        }

        /// <summary>Chooses or, when chosen already, drops the division in slot n of town m (divs: the town's divisions by slot).</summary>
        public void SetUnit(MapData m, int n, DivisionData[] divs)
        {
            selectTown = m;
            if (n >= 0 && n < selectUnit.Length && n < divs.Length && divs[n] != null)
                selectUnit[n] = selectUnit[n] == divs[n] ? null : divs[n];
            IsSelect = selectUnit.Any(a => a != null) ? 2 : 0;
        }

        /// <summary>The chosen divisions have acted this turn.</summary>
        public void SetLockDivision()
        {
            foreach (DivisionData d in GetDivisions())
                d.enable = false;
        }

        /// <summary>The chosen divisions in slot order.</summary>
        public List<DivisionData> GetDivisions()
        {
            return selectUnit.Where(a => a != null).ToList();
        }

        /// <summary>Drops the chosen divisions that no longer stand in a town (wiped out and taken off the map).</summary>
        public void RemoveDivisions()
        {
            for (int i = 0; i < selectUnit.Length; i++)
            {
                if (selectUnit[i] != null && !selectUnit[i].IsPosition)
                    selectUnit[i] = null;
            }
            unselectUnit.RemoveAll(a => !a.IsPosition);
        }
    }

    /// <summary>
    /// Divisions that move: dest, the ones going; from, the ones that stay in the town they leave
    /// (the selection's town minus dest). Count and this[i] are over dest.
    /// </summary>
    public class MapDivisions
    {
        public List<DivisionData> dest;
        public List<DivisionData> from;

        public MapDivisions(List<DivisionData> dl)
        {
            dest = dl;
            from = new List<DivisionData>();
        }

        public MapDivisions(UIMapData ud)
        {
            dest = ud.GetDivisions();
            from = ud.selectTown != null ? ud.selectTown.GetDivisionsList().FindAll(a => !dest.Contains(a)) : new List<DivisionData>();
        }

        public int Count => dest.Count;

        public DivisionData this[int i] => dest[i];
    }
}
