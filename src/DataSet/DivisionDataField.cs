using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// One side's battle field (UserDataSet.Save.divisionField: 0 player, 1 enemy): the wall that
    /// softens damage and healing against the side, and the barrier that absorbs damage before HP.
    /// </summary>
    [DataContract]
    public class DivisionDataField : DataSetBase
    {
        [DataMember] public int wall;
        [DataMember] public int barrier;

        /// <summary>A battle starts with no wall and no barrier.</summary>
        public void Init()
        {
            wall = 0;
            barrier = 0;
        }

        /// <summary>
        /// Runs the field skills (the D series) of every unit of the side's divisions, after their
        /// stats are rebuilt; the results land in each unit's work (CalcD001-D004), which the field
        /// calculation then turns into wall, barrier and force.
        /// </summary>
        public void ExecSkillD(List<DivisionData> divisions)
        {
            foreach (DivisionData dd in divisions)
            {
                if (dd == null || dd.CheckUnit() == 0)
                    continue;
                for (int i = 0; i < dd.unit.Count; i++)
                {
                    if (!dd.CheckUnit(i))
                        continue;
                    UnitData ud = dd.unit[i];
                    var sc = new SkillConfig.SkillsControl { skill = ud.skills.skills.skill.FindAll(a => a.id.StartsWith("D")) };
                    sc.DelNotExecActive();
                    sc.BattleSkillExecCalc(sc, dd, divisions, ud, null);
                }
            }
        }
    }
}
