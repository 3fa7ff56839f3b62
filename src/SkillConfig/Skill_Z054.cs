/*
 * Assist passive that hands skill I017 to the alive units of allied divisions. The amount is power
 * plus the root of divFrom.WISALIVE, clamped to the Z total range. The grant happens in execCalac
 * only while execActive and with assistDiv set. Each unit is linked to the source via setBase and
 * location fields, and assistDiv is cleared afterwards. setInfo sets descriptors only.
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
    public class Skill_Z054 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z054";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "致命必殺";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【致命必殺】として師団に加算。";
            count = MAXCOUNT;

            // Start at -1; execCalac passes dominion as is to the assist check.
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
                // A missing supporting division location means no grant; the reset still follows.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // Raw power goes into the work slot, and the root term is added locally; for
                    // example, power 1 and a root of 8 give 9 before clamping.
                    divFrom.work.CalcZ054[0] = power;
                    int value = divFrom.work.CalcZ054[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Restricts value to the Z total range.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // The caster's side decides which division list is walked.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Only divisions accepted by CheckAssistSkillExec for this dominion and
                        // assistDiv are processed.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Each alive unit gets its own I017 with value, bound to the source
                            // and the single target through setBase.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I017", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Clearing assistDiv stops repeated grants until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
