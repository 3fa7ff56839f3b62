/*
 * Assist passive that gives skill I020 to the alive units of allied divisions, using an amount of
 * power plus the root of divFrom.WISALIVE, clamped to the Z total range. setInfo only sets
 * descriptors. execCalac runs while execActive and with assistDiv set, checks each same-side
 * division with ENABLE and CheckAssistSkillExec, adds and binds one I020 per unit, and then clears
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
    public class Skill_Z057 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z057";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "全力攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【全力攻撃】として師団に加算。";
            count = MAXCOUNT;

            // Both start at -1; dominion goes to CheckAssistSkillExec as is.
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
                // With no supporting division set, nothing is granted, though assistDiv is still
                // reset.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // Power is written raw to the work slot, and the root term is added locally;
                    // power 6 and a root of 2 give 8 before clamping.
                    divFrom.work.CalcZ057[0] = power;
                    int value = divFrom.work.CalcZ057[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Keeps value inside the Z total bounds.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Uses the player or enemy list to match the caster's side.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Skips divisions that the assist check rejects for this dominion and
                        // assistDiv.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // One I020 per alive unit carries value; setBase and the location
                            // fields tie it to the source division and unit.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I020", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Resetting assistDiv prevents a second grant until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
