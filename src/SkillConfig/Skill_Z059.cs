/*
 * Adds a clamped amount straight into each target unit's CalcI023 work list through SetList2Val,
 * without creating a skill object. The amount is power alone, with no root term. The timing is 計算.
 * execCalac requires execActive and a set assistDiv, scans the caster's side, skips disabled
 * divisions and those rejected by CheckAssistSkillExec, and clears assistDiv when done.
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
    public class Skill_Z059 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z059";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "心核穿ち";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "【心核穿ち】として師団に加算。";
            count = MAXCOUNT;

            // Initial values; dominion reaches the assist check unchanged.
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
                // No supporting division location means no update; the reset still happens.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // Only power is used, clamped before storing, so the slot holds the bounded
                    // amount; a power above MAX_BATTLESKILLWORK_Z_TOTAL is stored as that maximum.
                    divFrom.work.CalcZ059[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, power));
                    // Only divisions on the caster's side are updated.
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // Adds the clamped slot amount with 加算 mode; with no local of that
                            // name, value here is the skill's own field.
                            DataSetDef.SetList2Val(units[k].work.CalcI023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, divFrom.work.CalcZ059[0], value);
                        }
                    }
                }
                // Resets assistDiv so the addition is not repeated until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
