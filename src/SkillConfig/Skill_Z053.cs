/*
 * Adds skill I016 to the alive units of allied divisions as an assist effect, with an amount of
 * power plus the root of divFrom.WISALIVE, clamped to the Z total range. setInfo fills in the
 * fixed descriptors. execCalac acts only when execActive is true and assistDiv is above NONINDEX,
 * loops over enabled same-side divisions accepted by CheckAssistSkillExec, and finally clears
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
    public class Skill_Z053 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z053";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "次元斬撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【次元斬撃】として師団に加算。";
            count = MAXCOUNT;

            // Initial -1 values; dominion reaches CheckAssistSkillExec unchanged.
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
                // Skips the grant when no supporting division is set; the reset below runs either
                // way.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The work slot keeps raw power, and the root is added only in the local sum;
                    // power 5 and a root of 6 give 11 before clamping.
                    divFrom.work.CalcZ053[0] = power;
                    int value = divFrom.work.CalcZ053[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // A sum outside the range is pulled to MIN_ or MAX_BATTLESKILLWORK_Z_TOTAL.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Only divisions on the caster's side are candidates.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Divisions that fail the assist check for this dominion and assistDiv are
                        // skipped.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Every alive unit gets a separate I016 carrying value; setBase ties
                            // it to the source and to that single target, and the source locations
                            // are stored on it.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I016", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Resets assistDiv so execCalac will not grant again until it is set.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
