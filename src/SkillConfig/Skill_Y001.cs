/*
 * Defines the ordinary attack skill: setInfo gives it fixed values and round timing, and execCalac
 * hands the attack to the scene's BattleExec, using the source division, the first target division
 * and the units set on the skill.
 */
using System;
using System.Collections.Generic;
using BattleSystem;

namespace SkillConfig
{
    /// <summary>
    /// 通常攻撃：UnitData.SetAttackSkill が全ユニットに付与し、ラウンド攻撃で実行される
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Y001 : SkillBase
    {
        public override void setInfo()
        {
            id = "Y001";
            // ラウンドのスキルは階層順に実行される：攻撃が参照する作業領域を埋めるスキル（I018 等）の後に攻撃する
            type = SkillType.Passive9;
            mode = SkillMode.Skill;
            name = "通常攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "対象の師団に通常攻撃を行う。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■攻撃処理（BattleExec.SkillExecAttack）を実行する
        public override List<string> execCalac()
        {
            // While the skill is inactive it returns null before looking up BattleExec or the
            // battle calculation.
            if (!execActive) return null;
            GetBattleCalcObj();
            // A BattleExec must be present in the scene, because the result is used without a null
            // check.
            BattleExec exec = UnityEngine.Object.FindObjectOfType<BattleExec>();
            // Only the first target division is attacked, so divTo needs at least one entry.
            return exec.SkillExecAttack(divFrom, divTo[0], unitFrom, unitTo, btlCalc.先陣の誉);
        }
    }
}
