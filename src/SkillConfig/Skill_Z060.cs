/*
 * Assist passive with timing 開幕 that hands its power to btlCalc.SkillExecZ1 once per setting of
 * assistDiv, along with the caster's division, unit, id, name and two string tags. assistDiv is
 * replaced with the caster's own division location just before the call, and cleared afterwards.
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
    public class Skill_Z060 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z060";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕強酸";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "開幕時、師団全体にダメージを与える。";
            count = MAXCOUNT;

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
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();

                    // The incoming assistDiv is only a trigger; it is overwritten with divFrom's
                    // location before SkillExecZ1 runs.
                    this.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ060[0] = power;
                    // Power is passed raw, with no root term and no clamp, after being stored in
                    // the work slot.
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ060[0], true, new string[] { "海" , "蟲" });
                }
                // Clearing assistDiv keeps the effect from firing again until it is set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
