/*
 * Gives skill I021 to the alive units of allied divisions as an assist, with an amount of power
 * plus the root of the source division's WISALIVE, clamped to the Z total range. setInfo provides
 * the descriptors. execCalac works only while execActive and with assistDiv set, filters same-side
 * divisions by ENABLE and CheckAssistSkillExec, grants per unit, and then clears assistDiv.
 */
using System;
using DataSet;
using System.Collections.Generic;
using Battle;
using System.Linq;

namespace SkillConfig
{
    /// <summary>
    /// スキル
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z058 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z058";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "反撃耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【反撃耐性】として師団に加算。";
            count = MAXCOUNT;

            // Starting values; dominion is read unchanged by the assist check.
            dominion = -1;
            index = -1;

        }
        /// <summary>
        /// 指定
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                // An unset assistDiv skips granting; the reset below still runs.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The slot holds raw power, and the local value adds the root; for example,
                    // power 3 and a root of 3 give 6 before clamping.
                    divFrom.work.CalcZ058[0] = power;
                    int value = divFrom.work.CalcZ058[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Clamps the total to MIN_/MAX_BATTLESKILLWORK_Z_TOTAL.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Chooses the division list for the caster's side.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Divisions failing CheckAssistSkillExec receive no I021.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Each alive unit gets its own I021 with value, bound via setBase and
                            // stamped with the source locations.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I021", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Clears assistDiv so execCalac is idle until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
