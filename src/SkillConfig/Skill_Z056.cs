/*
 * Unlike the skill-granting assists, this one adds its clamped amount of power plus the root of
 * divFrom.WISALIVE straight into each target unit's CalcI019 work list through SetList2Val. No
 * skill object is created. Its timing is 計算 rather than 初期. execCalac still requires execActive
 * and a set assistDiv, filters same-side divisions by ENABLE and CheckAssistSkillExec, and clears
 * assistDiv at the end.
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
    public class Skill_Z056 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z056";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "自決自爆";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【自決自爆】として師団に加算。";
            count = MAXCOUNT;

            // Starting -1 values; dominion feeds the assist check unchanged.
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
                // An unset assistDiv skips the update, but the reset below still runs.
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The slot keeps raw power, and the root is added in the local sum; power 2
                    // and a root of 9 give 11 before clamping.
                    divFrom.work.CalcZ056[0] = power;
                    int value = divFrom.work.CalcZ056[0] + (int)((DOUBLE)divFrom.WISALIVE).Sqrt; //このスキルは師団ごとのCalcに加算しているため、ここでルートかける必要あり
                    // Limits the amount to the Z total range.
                    value = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    List<DivisionData> divs = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        if (!divs[j].ENABLE) continue;
                        // Divisions rejected for this dominion and assistDiv are left unchanged.
                        if (!btlCalc.CheckAssistSkillExec(this.dominion, divs[j], this.assistDiv)) continue;
                        List<UnitData> units = divs[j].GetAliveUnitData();
                        for (int k = 0; k < units.Count; k++)
                        {
                            // The local value is passed with the 加算 mode, and this.value is the
                            // skill's own field, which the local name hides here.
                            DataSetDef.SetList2Val(units[k].work.CalcI019, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, value, this.value);
                        }
                    }
                }
                // Clears assistDiv so the addition happens once per setting.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
