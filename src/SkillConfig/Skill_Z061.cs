/*
 * Same flow as the other SkillExecZ1 assists but with timing 継続. When assistDiv is set and
 * execActive is true, execCalac records the caster's division location in assistDiv, stores power
 * in CalcZ061, passes both to btlCalc.SkillExecZ1 with two string tags, then clears assistDiv.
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
    public class Skill_Z061 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z061";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "強酸放射";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、ターゲットにダメージを与える。";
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

                    // assistDiv serves only as the trigger and is replaced by the caster's own
                    // division location for the call.
                    this.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ061[0] = power;
                    // The unclamped power from the work slot is passed, along with index, timing,
                    // id and name.
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ061[0], true, new string[] { "海", "蟲" });
                }
                // Reset after each run, so the skill acts once per setting of assistDiv.
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
