/*
 * Holds two helper types of the battle calculator. InitiativeData records one unit's place in the
 * turn order: its side, its division, the related division, the unit and its initiative value. It
 * can be built from those parts or copied field by field from another entry. UnitBackUp gathers
 * the player save entries for the units present in a division.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using static DataSet.DataSetDef;
using DataSet;
using BattleSystem;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        public partial class InitiativeData
        {
            public InitiativeData(int sideIndex, int divIndex, DataSet.DivisionData dd,DataSet.DivisionData ed, int unitIndex, DataSet.UnitData ud, int initiativeValue)
            {
                side = sideIndex;
                dIdx = divIndex;
                div = dd;
                relative = ed;
                uIdx = unitIndex;
                unit = ud;
                value = initiativeValue;
                // Side 1 indices are shifted past one side's division count so that both sides
                // share one index range. For example, divIndex 2 on side 1 gives 2 plus
                // BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE, while divIndex 2 on side 0 stays 2.
                gIdx = (side == 1) ? (dIdx+ DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) : (dIdx);
            }
            public InitiativeData(InitiativeData dat)
            {
                side = dat.side;
                dIdx = dat.dIdx;
                div = dat.div;
                relative = dat.relative;
                uIdx = dat.uIdx;
                unit = dat.unit;
                value = dat.value;
                gIdx = dat.gIdx;
            }
        };

        public class UnitBackUp
        {
            public List<DataSet.UnitData> unit;
            public UnitBackUp()
            {
                unit = DataSetDef.SetInitialize<DataSet.UnitData>(6);
            }
            public UnitBackUp(DataSet.DivisionData dd)
            {
                unit = DataSetDef.SetInitialize<DataSet.UnitData>(6);
                // All six slots are checked; a slot where CheckUnit fails keeps the value
                // SetInitialize gave it.
                for (int l = 0;l< 6; l++)
                {
                    if (dd.CheckUnit(l))
                    {
                        Set(l, UserDataSet.Save.unitData.player[dd.unit[l].index]);
                    }
                }
            }
            void Set(int i, DataSet.UnitData ud)
            {
                unit[i] = ud;
            }
        }
    }
}
