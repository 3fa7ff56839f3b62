/*
 * Assist passive that turns power plus the root of the source division's WISALIVE into a clamped
 * amount and attaches skill I014 with it to the alive units of eligible allied divisions.
 * execCalac runs only while execActive and with assistDiv set. It skips disabled divisions and
 * those that CheckAssistSkillExec rejects, then clears assistDiv so the grant is not repeated.
 * setInfo just sets identity, timing and counts.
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
    public class Skill_Z052 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z052";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "必殺増加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【必殺増加】として師団に加算。";
            count = MAXCOUNT;

            // Starting values only; execCalac uses dominion in the eligibility check.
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
                // An unset assistDiv skips the grant entirely, but the reset after this branch
                // still happens.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The slot gets raw power and the local value adds the root term; for example,
                    // power 0 with a root of 4 gives 4 before clamping.
                    divFrom.work.CalcZ052[0] = power;
                    int value = divFrom.work.CalcZ052[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Keeps the granted amount within the Z total bounds.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Uses the player list when the caster is on the player side, otherwise the
                    // enemy list.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Eligibility for each division is decided by CheckAssistSkillExec from
                        // dominion and assistDiv.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // One I014 instance per alive unit, bound by setBase and tagged with
                            // the source division location and the source unit location.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I014", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Clears assistDiv so the next call does nothing until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
