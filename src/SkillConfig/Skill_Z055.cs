/*
 * Grants skill I018 to the alive units of allied divisions, using power plus the root of the
 * source division's WISALIVE, clamped to the Z total range, as the amount. setInfo holds the fixed
 * descriptors. execCalac checks execActive and assistDiv, picks the caster's side, filters
 * divisions by ENABLE and CheckAssistSkillExec, creates one I018 per unit, and then clears
 * assistDiv.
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
    public class Skill_Z055 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z055";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "カブト割";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【カブト割】として師団に加算。";
            count = MAXCOUNT;

            // Initial values; dominion is used as is in the assist check.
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
                // When assistDiv is unset the grant is skipped, but the reset after the branch
                // still runs.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The slot stores unclamped power; the local sum adds the root, so power 4 and
                    // a root of 3 give 7 before clamping.
                    divFrom.work.CalcZ055[0] = power;
                    int value = divFrom.work.CalcZ055[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Clamps the sum into MIN_..MAX_BATTLESKILLWORK_Z_TOTAL.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Walks only the list for the caster's side.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Divisions that fail CheckAssistSkillExec get no I018.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // A separate I018 per alive unit carries value, and setBase plus the
                            // location fields record the source division and unit.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I018", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Resets assistDiv so the grant is not repeated until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
