/*
 * Defines an assist passive: when assistDiv has been set, it takes power plus the square root of
 * divFrom.WISALIVE, clamps the sum, and attaches skill I011 with that amount to every alive unit
 * in each enabled division on the caster's side that passes CheckAssistSkillExec. setInfo supplies
 * the fixed descriptors. execCalac does the work once and then clears assistDiv, so each grant
 * needs assistDiv to be set again.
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
    public class Skill_Z050 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z050";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "遠隔攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "【遠隔攻撃】として師団に加算。";
            count = MAXCOUNT;

            // -1 is only the starting value; execCalac passes dominion to CheckAssistSkillExec as
            // it stands at call time.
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
                // assistDiv above NONINDEX means a supporting division has been set; otherwise
                // nothing is granted, but the reset below still runs.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    // Called before any btlCalc member is read in this branch.
                    GetBattleCalcObj();

                    // The work slot keeps the raw power, and the root term is added only to the
                    // local value; for example, power 3 and a root of 7 give 10 before clamping.
                    divFrom.work.CalcZ050[0] = power;
                    int value = divFrom.work.CalcZ050[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Bounds the total to the Z work range, so a large WISALIVE cannot push the
                    // granted amount past MAX_BATTLESKILLWORK_Z_TOTAL.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Only the caster's own side is scanned: player divisions when divFrom.PLAYER
                    // is true, enemy divisions otherwise.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Each alive unit gets its own I011 instance holding value; setBase
                            // binds it to this source division and unit and to the single target,
                            // and assistDiv/assistUnit record where the grant came from.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I011", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Clearing assistDiv means a later call does nothing until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            // Always returns null; the effect is carried by the added skills.
            return null;
        }
    }
}
