/*
 * Assist passive with timing 継続 that passes its raw power through CalcZ062 to btlCalc.SkillExecZ1
 * along with two string tags. It runs in execCalac only while execActive and with assistDiv set.
 * Before the call it rewrites assistDiv to the caster's division location, and it clears assistDiv
 * afterwards.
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
    public class Skill_Z062 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z062";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大強酸陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、師団全体にダメージを与える。";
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

                    // The triggering assistDiv is overwritten with divFrom's own location before
                    // the call.
                    this.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ062[0] = power;
                    // No root term or clamp is applied; the stored power is passed as is.
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ062[0], true, new string[] { "海", "蟲" });
                }
                // Clears assistDiv so another run needs assistDiv to be set again.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
