/*
 * Passive0 assist that gives skill J024 to every alive unit of each enabled same-side division
 * accepted by CheckAssistSkillExec. The amount is power stored in CalcZ063, with no root term and
 * no clamp. execCalac acts only while execActive and with assistDiv set, binds each added skill to
 * the source via setBase and location fields, and clears assistDiv at the end.
 */
using System;
using DataSet;
using System.Collections.Generic;
using Battle;

namespace SkillConfig
{
    /// <summary>
    /// スキル
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z063 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z063";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "決戦領域";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "【決戦領域】を攻撃師団に付与する。";
            count = MAXCOUNT;

            // Starting values; dominion reaches CheckAssistSkillExec unchanged.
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
                // Without a supporting division set, no J024 is granted, but the reset below still
                // runs.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The slot gets the raw power, which is then read back as the grant amount.
                    divFrom.work.CalcZ063[0] = power;
                    // Scans only the caster's side.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Each alive unit gets its own J024 carrying the unclamped power; with
                            // the default power of 0, that amount is 0.
                            SkillBase addSkill = units[k].skills.AddSkillsId("J024", divFrom.work.CalcZ063[0], 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // Resets assistDiv so the grant happens once per setting.
                assistDiv = DataSetDef.NONINDEX;
            }
            // Always null; the effect lives in the added J024 skills.
            return null;
        }
    }
}
