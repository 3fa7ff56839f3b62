/*
 * Grants skill I013 to allied units as an assist: when assistDiv is set, execCalac adds the
 * integer square root term of divFrom.WISALIVE to power and clamps the result to the Z total
 * range. It then gives one I013 instance with that amount to each alive unit of every enabled
 * same-side division accepted by CheckAssistSkillExec, and logs each grant. setInfo only fills in
 * descriptors. execCalac clears assistDiv at the end, so it acts once per setting.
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
    public class Skill_Z051 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z051";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "確率追撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【確率追撃】として師団に加算。";
            count = MAXCOUNT;

            // Both start at -1; dominion is read as is by CheckAssistSkillExec during execCalac.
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
                // Without a supporting division location there is nothing to grant; the branch is
                // skipped, but assistDiv is still reset.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // Power is stored unclamped in the division's work slot, and the sum below is
                    // built from that slot; with power 2 and a root of 5, value is 7 before
                    // clamping.
                    divFrom.work.CalcZ051[0] = power;
                    int value = divFrom.work.CalcZ051[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Clamps value between MIN_ and MAX_BATTLESKILLWORK_Z_TOTAL.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    // Picks the caster's own side's division list by divFrom.PLAYER.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Divisions rejected by CheckAssistSkillExec for this dominion and
                        // assistDiv receive nothing.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Each alive unit receives a separate I013 skill carrying value, bound
                            // by setBase to the source and to that one target.
                            SkillBase addSkill = units[k].skills.AddSkillsId("I013", value, 0, units[k].index, divFrom.dominion, MAXCOUNT);
                            addSkill.setBase(divFrom, new List<DivisionData>() { divs[j] }, unitFrom, new List<UnitData>() { units[k] });
                            addSkill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            addSkill.assistUnit = unitFrom.location;
                            // Logs each grant with the target's unique key and the source division
                            // and unit location just stored on the added skill.
                            CDebug.Logx(CDEnum.SKILL, units[k].unique + ".確率追撃付与[" + addSkill.assistDiv + "組" + addSkill.assistUnit + "番]");
                        }
                    }
                }
                // Resets assistDiv, so execCalac stays idle until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
