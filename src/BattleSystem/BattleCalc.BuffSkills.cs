/*
 * Computes and applies battle skill modifiers between divisions of units. Harmagedon and
 * Turbulence read the P101 and P100 division skill values for both sides and return them as a
 * two-element list, attacker first and defender second. The SkillExec methods walk a division's
 * unit list and add pow/val pairs through SetList2Val into per-unit work buckets (CalcL1_,
 * CalcM1_, CalcN1_ and others). Which units they reach depends on null, caster, CHECK_H108 and
 * DEATH checks, a tribe string, divine type or the alive count. RecoveryExec and LastPrayerExec
 * turn percentages into HP recovery. SkillExecZ1 resolves a target and a reflect target on both
 * sides, then SkillExecZ1Proc adds the computed and reflected damage into each unit's
 * BattleDamages.
 */
using BattleSystem;
using DataSet;
using SkillConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static DataSet.DataSetDef;
using CoreSystem;
using static MyStringExtensions;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// 聖戦の導
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="divTo"></param>
        /// <param name="unitFrom"></param>
        /// <param name="unitTo"></param>
        /// <returns>ID:P101 value: 攻撃側補正値、防御側補正値</returns>
        public List<int> Harmagedon(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, UnitData unitTo)
        {
            // 攻撃側への処理
            var power_from = GetMultipleDivisionSkill(divFrom, "P101", 999);
            // The value is logged only when positive, but it is returned unchanged either way, so
            // zero or negative totals reach the caller as-is.
            if (power_from > 0)
                CDebug.Logx(CDEnum.BTL, $"　<P10X> 聖戦の導：攻撃側 攻撃値増加補正 {unitFrom.unique} 攻撃側【聖戦の導】値 = {power_from}");
            // The defender's P101 is read independently from divTo, so both sides can contribute
            // in the same exchange.
            var power_to = GetMultipleDivisionSkill(divTo, "P101", 999);
            if (power_to > 0)
                CDebug.Logx(CDEnum.BTL, $"　<P10X> 聖戦の導：防御側 攻撃値減少補正 {unitTo.unique} 防御側【聖戦の導】値 = {power_to}");
            // Index 0 holds the attacker-side value and index 1 the defender-side value; callers
            // depend on this order.
            var list = new List<int>()
            {
                power_from,
                power_to,
            };
            return list;
        }

        /// <summary>
        /// 凍傷気流
        /// 自分が炎、氷、星の場合と自師団に血の起源保持者がいた場合は機能しない仕様。
        /// 機能しない場合は、value: {0} で返す。
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="divTo"></param>
        /// <param name="unitFrom"></param>
        /// <param name="unitTo"></param>
        /// <returns>ID:P100 value: 攻撃側補正値、防御側補正値</returns>
        public List<int> Turbulence(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, UnitData unitTo)
        {
            // Unlike Harmagedon, this uses GetRelativeDivisionSkill. The attacker-side value is
            // gated by the opposing unit unitTo, not by unitFrom: it is kept only when unitTo's
            // tribe matches none of the three listed strings and unitTo.work.CalcM055[0] is 0.
            var power_from = GetRelativeDivisionSkill(divFrom, "P100", 999);
            if (power_from > 0 && !unitTo.tribe.NTCompareStr(new string[] { "炎", "氷", "星" })
                && unitTo.work.CalcM055[0] == 0)
                CDebug.Logx(CDEnum.BTL, $"　<P10X> 凍傷気流：攻撃側 攻撃値減少補正  {unitFrom.unique} 正面師団【凍傷気流】値 = {power_from}");
            else if(power_from > 0)
                {
                    // Zeroing happens only when the value was positive, so a negative value passes
                    // both branches untouched. For example, 20 with unitTo.tribe "氷" becomes 0,
                    // while 20 with another tribe and CalcM055[0] == 0 stays 20.
                    power_from = 0;
                    CDebug.Logx(CDEnum.BTL, $"　<P10X> 凍傷気流：攻撃側 攻撃値減少補正  {unitFrom.unique} 正面師団【凍傷気流】 無効化 [血の起源：{unitTo.work.CalcM055[0]}] [種族：{unitTo.tribe}]");
                }

            // Mirror of the first half: divTo's value is gated by unitFrom's tribe and
            // unitFrom.work.CalcM055[0].
            var power_to = GetRelativeDivisionSkill(divTo, "P100", 999);
            if (power_to > 0 && !unitFrom.tribe.NTCompareStr(new string[] { "炎", "氷", "星" })
                && unitFrom.work.CalcM055[0] == 0)
                CDebug.Logx(CDEnum.BTL, $"　<P10X> 凍傷気流：防御側 攻撃値増加補正  {unitTo.unique} 正面師団【凍傷気流】値 = {power_to}");
            else if (power_to > 0)
                {
                    power_to = 0;
                    CDebug.Logx(CDEnum.BTL, $"　<P10X> 凍傷気流：防御側 攻撃値増加補正  {unitTo.unique} 正面師団【凍傷気流】無効化  [血の起源：{unitFrom.work.CalcM055[0]}] [種族：{unitFrom.tribe}]");
                }

            // Same [attacker, defender] layout as Harmagedon, so callers can treat both results
            // alike.
            var list = new List<int>()
            {
                power_from,
                power_to,
            };
            return list;
        }


        /// <summary>
        /// K系スキル実行 Value システム 計算用
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecK(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val)
            => unitFrom.work.SetSpecialPowVal(unitFrom.work.CalcKSpecial, str, pow, val);

        /// <summary>
        /// L1.K0: スキルを発動したユニットと同じ師団に存在するユニット（自分自身は除く）の戦闘中の攻撃値、防御値、知略値が+xx％増加する。
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val)
        {
            // Passes allFlg false, so the casting unit itself is left out.
            SkillExecL1(divFrom, unitFrom, str, pow, val, false);
        }

        /// <summary>
        /// With allFlg true the caster is included. Null units, units flagged CHECK_H108 and dead
        /// units are skipped. Every remaining unit gets a SetList2Val call, with pow when it
        /// matches and 0 otherwise, while val is passed either way.
        /// </summary>
        public void SkillExecL1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg)
        {
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                // Reset on each pass so that a non-matching unit contributes a pow of 0 instead of
                // the previous unit's value.
                var power_ = 0;
                if (divFrom.unit[i] == null) continue;
                if (!allFlg && divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108 || divFrom.unit[i].DEATH) continue;
                // A unit matches when flg_M055 is set, when its tribe contains str, or when str is
                // null or equals NULL, so a null str applies pow to every eligible unit.
                if (divFrom.unit[i].work.flg_M055 || divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    power_ = pow;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL1_, 2, 0, ENUM_SETPOWVAL.加算, power_, val);
            }
        }
        /// <summary>
        /// L2系スキル実行
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public void SkillExecL2(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // 師団内の師団員が4人以上いるか
            if (divFrom.CheckAlive() > 3)
            {
                // The whole effect is gated on CheckAlive() returning more than 3. Inside the loop
                // only null and CHECK_H108 units are skipped, so the caster and dead units still
                // receive the entry.
                for (var i = 0; i < divFrom.unit.Count; i++)
                {
                    if (divFrom.unit[i] == null) continue;
                    if (divFrom.unit[i].work.CHECK_H108) continue;
                    // 力＝0 ,守＝1,速＝2,知＝3のtyp
                    DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL03Status, 2, typ * 2, ENUM_SETPOWVAL.加算, pow, val);
                }
            }
        }

        /// <summary>
        /// L3:命値＝endStr の師団員がいる師団のメインユニットを除く師団員全員に対し、
        /// 攻撃値と防御値と知略値の＋xx％増加させる。
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public void SkillExecL3(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] == null) continue;
                if (divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108) continue;
                for (var z = 0; z < divFrom.unit[i].divine.Count; z++)
                {
                    // The entry is added once for each divine slot equal to typ, so a unit listing
                    // typ twice receives it twice.
                    if (divFrom.unit[i].divine[z] == typ)
                    {
                        DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL1_, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
                    }
                }
            }
        }
        /// <summary>
        /// L4系スキル実行
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public void SkillExecL4(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // A dead caster contributes nothing.
            if (unitFrom.DEATH) return;
            // The status refresh runs on a new UnitData built from unitFrom, not on unitFrom
            // itself, and the stat is read from that new instance.
            var unit_n = new UnitData(unitFrom);
            unit_n.GetStatusRefresh(unit_n.DOMINIONS);
            // 力
            var sta = typ == 0 ? unit_n.POW : typ == 1 ? unit_n.DEF
                    : typ == 2 ? unit_n.SPD : unit_n.WIS;
            // Integer arithmetic: the stat is multiplied by pow before dividing by RATE100, so the
            // truncation happens only once, at the end.
            var power_ = (sta * pow) / RATE100;
            // typ is turned into ENUM_STATUS by parsing its decimal string. Enum.Parse maps a
            // numeric string to the member with that underlying value. The result is added to the
            // division-level CalcL04Status, not to any unit.
            divFrom.work.CalcStatusPowVal(divFrom.work.CalcL04Status, (DataSetDef.ENUM_STATUS)System.Enum.Parse(typeof(DataSetDef.ENUM_STATUS), typ.ToString(), true), DataSetDef.ENUM_SETPOWVAL.加算, power_, val);
        }
        /// <summary>
        /// Same filter as the six-argument SkillExecL1, including the DEATH skip, but it writes
        /// into CalcL1L and allFlg defaults to false.
        /// </summary>
        public void SkillExecL1L(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
        {
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                var power_ = 0;
                if (divFrom.unit[i] == null) continue;
                if (!allFlg && divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108 || divFrom.unit[i].DEATH) continue;
                if (divFrom.unit[i].work.flg_M055 || divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    power_ = pow;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL1L, 2, 0, ENUM_SETPOWVAL.加算, power_, val);
            }
        }
        /// <summary>
        /// Differs from SkillExecL1L only in the match test: it checks whether the unit holds skill
        /// M055 through CheckSkillId instead of reading flg_M055.
        /// </summary>
        public void SkillExecL1L2(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
        {
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                var power_ = 0;
                if (divFrom.unit[i] == null) continue;
                if (!allFlg && divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108 || divFrom.unit[i].DEATH) continue;
                if (divFrom.unit[i].skills.skills.CheckSkillId(new[] { "M055" }) || divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    power_ = pow;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL1L, 2, 0, ENUM_SETPOWVAL.加算, power_, val);
            }
        }
        // L5 自師団員を対象に HP吸収付与(回復量の減少スキル)
        public void SkillExecL5(DivisionData divFrom, UnitData unitFrom, int pow, int val)
        {
            // Every non-null unit receives pow/val in CalcL050, including the caster, dead units
            // and units flagged CHECK_H108.
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] == null) continue;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcL050, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
            }
        }
        // Main系スキル実行
        // M1 自分を除く 
        public void SkillExecM1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val)
        {
            // Passes allFlg false, so the caster is excluded.
            SkillExecM1(divFrom, unitFrom, str, pow, val, false);
        }
        // M1 自分を除く 
        public void SkillExecM1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg)
        {
            // Same filter as SkillExecL1 but without the DEATH check, so dead units still get an
            // entry. It writes into CalcM1_.
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                var power_ = 0;
                if (divFrom.unit[i] == null) continue;
                if (!allFlg && divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108) continue;
                if (divFrom.unit[i].work.flg_M055 || divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    power_ = pow;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcM1_, 2, 0, ENUM_SETPOWVAL.加算, power_, val);
            }
        }

        /// <summary>
        /// M046
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecM1_M046(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val)
        {
            // Only units whose tribe contains str, or all units when str is null or NULL, receive
            // pow/val. There is no flg_M055 bypass, and non-matching units get no call at all,
            // unlike SkillExecM1.
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] == null) continue;
                if (divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108) continue;
                if (divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    DataSetDef.SetList2Val(divFrom.unit[i].work.CalcM1_, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
            }
        }
        // M2 システム値用
        public void SkillExecM2(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // 師団内の師団員が4人以上いるか
            if (divFrom.CheckAlive() > 3)
            {
                // Mirrors SkillExecL2, including the more-than-3 alive gate and the typ*2 offset,
                // but writes into CalcM03Status.
                for (var i = 0; i < divFrom.unit.Count; i++)
                {
                    if (divFrom.unit[i] == null) continue;
                    if (divFrom.unit[i].work.CHECK_H108) continue;
                    // 力＝0 ,守＝1,速＝2,知＝3のtyp
                    DataSetDef.SetList2Val(divFrom.unit[i].work.CalcM03Status, 2, typ * 2, ENUM_SETPOWVAL.加算, pow, val);
                }
            }
        }
        /// <summary>
        /// SkillExecM1 variant writing into CalcM1L. Like SkillExecM1, it does not skip dead units.
        /// </summary>
        public void SkillExecM1L(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
        {
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                var power_ = 0;
                if (divFrom.unit[i] == null) continue;
                if (!allFlg && divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108) continue;
                if (divFrom.unit[i].work.flg_M055 || divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    power_ = pow;
                DataSetDef.SetList2Val(divFrom.unit[i].work.CalcM1L, 2, 0, ENUM_SETPOWVAL.加算, power_, val);
            }
        }

        /// <summary>
        /// For each unit with a positive LastRecoverys, SubHP is called with the negated amount.
        /// The side list passed is BTL_Player when the unit's dominion is 0 and BTL_Enemy
        /// otherwise.
        /// </summary>
        public string LastPrayerExec(DivisionData div)
        {
            CDebug.Logx(CDEnum.SKILL, "終の奇跡実行 利用師団[" + div.unique + "]");
            var s = "";
            for (var i = 0; i < div.unit.Count; i++)
            {
                var unit = div.unit[i];
                // Uses IsNull() rather than the == null test the other loops use.
                if (unit.IsNull()) continue;
                if (unit.work.LastRecoverys > 0)
                {
                    CDebug.Logx(CDEnum.SKILL, $"終の奇跡 回復蘇生処理：　[{div.unit[i].unique}]" +
                    $"  NouHP:{div.unit[i].HP} / MaxHP:{div.unit[i].MAXHPBATTLE} / 回復値：{div.unit[i].work.LastRecoverys}");
                    div.SubHP(unit.location, -unit.work.LastRecoverys, unit.dominion == 0 ? BTL_Player : BTL_Enemy);
                }
            }
            return s;

        }

        /// <summary>
        /// power[0] drives the Recovery path (CalcJ021) and power[1] the Revive path (CalcJ022_2);
        /// i030 is subtracted from their sum. power, name and id must each hold at least two
        /// entries, because indices 0 and 1 are read unconditionally.
        /// </summary>
        public string RecoveryExec(int i030, DivisionData divFrom, UnitData unitFrom,
            List<int> power, List<string> name, List<string> id)
        {
            CDebug.Logx(CDEnum.SKILL, $"利用師団[{divFrom.unique}]　" +
            $"利用者：{unitFrom.unique}[{id[0]}]  {name[0]}：{power[0]}[{id[1]}]  {name[1]}：{power[1]}" +
            $"　乾坤一擲値：{i030}");
            var s = "";

            // An active H105 replaces power with the list from SetInitialize<int>(2, 0), so both
            // paths are cancelled.
            if (unitFrom.skills.skills.GetSkillIdActiveCount("H105") > 0)
            {
                CDebug.Logx(CDEnum.SKILL, "呪いによるリカバリ無効");
                power = SetInitialize<int>(2, 0);
            }

            // H107 being active, or the first H106 power value exceeding 1, clears only power[0].
            // The revive share in power[1] is unaffected. The assignment writes into the list
            // object that power currently refers to.
            if (power[0] > 0)
            {
                if (unitFrom.skills.skills.GetSkillIdActiveCount("H107") > 0
                    || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
                {
                    CDebug.Logx(CDEnum.BTL, "封印によるリカバリ無効");
                    power[0] = 0;
                }
            }

            // Nothing is recovered and an empty string is returned unless the net percentage,
            // power sum minus i030, is positive.
            if (power.Sum() - i030 > 0)
            {
                // Example: MAXHPBATTLE 1234, power {10, 5}, i030 3 gives a net of 12, so r_ is
                // 148.08 and Recoverys becomes 148. With MAXHPBATTLE 5 the result 0.6 is raised to
                // 1, so any positive fraction below 1 yields 1.
                var r_ = (float)(unitFrom.MAXHPBATTLE * (power.Sum() - i030)) / 100f;
                var r_n = (double)r_;
                unitFrom.work.Recoverys = r_n >= 1.0d ? (int)r_n : r_n > 0 ? 1 : 0;
                CDebug.Logx(CDEnum.BTL,
                    $"回復値:{unitFrom.work.Recoverys}  戦闘最大HP: {unitFrom.MAXHPBATTLE}, ｽｷﾙ値合計: {power.Sum() - i030} [{power.Sum()} - {i030}] ");
                // Both branches can run. When both shares are positive, the result is "Revive"
                // because it is assigned last.
                if (power[0] > 0)
                {
                    unitFrom.work.CalcJ021[0] = 0;
                    s = "Recovery";
                }
                if (power[1] > 0)
                {
                    unitFrom.work.CalcJ022_2[0] = 0;
                    unitFrom.work.Revive = true;
                    s = "Revive";
                }
                CDebug.Logx(CDEnum.SKILL, name + "値：" + ((unitFrom.MAXHPBATTLE * power.Sum()) / 100)
                    + " = unitFrom.work.HP:" + unitFrom.MAXHPBATTLE + " * power:" + power + " / 100");
            }
            return s;
        }
        //M3 施師団内の別師団に適用
        public void SkillExecM3(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // Same divine-type matching as SkillExecL3, including the caster exclusion and
            // per-slot repetition, but writes into CalcM1_.
            for (var i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] == null) continue;
                if (divFrom.unit[i].index == unitFrom.index) continue;
                if (divFrom.unit[i].work.CHECK_H108) continue;
                for (var z = 0; z < divFrom.unit[i].divine.Count; z++)
                {
                    if (divFrom.unit[i].divine[z] == typ)
                    {
                        DataSetDef.SetList2Val(divFrom.unit[i].work.CalcM1_, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
                    }
                }
            }
        }

        public void SkillExecN1(DivisionData divTo, UnitData unitFrom, string str, int pow, int val)
        {
            // Applies to divTo with no caster, CHECK_H108 or DEATH checks. Only the tribe test, or
            // a null or NULL str, decides which units receive the entry.
            for (var i = 0; i < divTo.unit.Count; i++)
            {
                if (divTo.unit[i] == null) continue;
                if (divTo.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                {
                    DataSetDef.SetList2Val(divTo.unit[i].work.CalcN1_, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
                }
            }
        }

        public void SkillExecN2(DivisionData divTo, UnitData unitFrom, int typ, int pow, int val)
        {
            // Every non-null unit receives pow/val at offset typ*2 in CalcN03Status. Unlike
            // SkillExecL2 and SkillExecM2, there is no alive-count gate.
            for (var i = 0; i < divTo.unit.Count; i++)
            {
                if (divTo.unit[i] == null) continue;
                DataSetDef.SetList2Val(divTo.unit[i].work.CalcN03Status, 2, typ * 2, ENUM_SETPOWVAL.加算, pow, val); ;
            }
        }
        public void SkillExecN3(DivisionData divTo, UnitData unitFrom, int typ, int pow, int val)
        {
            // Adds to CalcN1_ once for each divine slot equal to typ, with no other filtering.
            for (var i = 0; i < divTo.unit.Count; i++)
            {
                if (divTo.unit[i] == null) continue;
                for (var z = 0; z < divTo.unit[i].divine.Count; z++)
                {
                    if (divTo.unit[i].divine[z] == typ)
                    {
                        DataSetDef.SetList2Val(divTo.unit[i].work.CalcN1_, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
                    }
                }
            }
        }

        /// <summary>
        /// SkillExecN1 variant writing into CalcN1L.
        /// </summary>
        public void SkillExecN1L(DivisionData divTo, UnitData unitFrom, string str, int pow, int val)
        {
            for (var i = 0; i < divTo.unit.Count; i++)
            {
                if (divTo.unit[i] == null) continue;
                if (divTo.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                    DataSetDef.SetList2Val(divTo.unit[i].work.CalcN1L, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
            }
        }
        /// <summary>
        /// str is a params list of tribes that are excluded, which is the reverse of SkillExecN1L,
        /// where str selects units.
        /// </summary>
        public void SkillExecN1L2(DivisionData divTo, UnitData unitFrom, int pow, int val, params string[] str)
        {
            // M055を師団でもってるか確認し、存在すれば実施しない
            var ex = false;
            for (var i = 0; i < divTo.unit.Count; i++)
            {
                // The scan checks only living units. If any of them has M055 among its legion
                // passive skills, the whole effect is skipped for divTo.
                if (divTo.CheckAlive(i))
                {
                    if (divTo.unit[i].skills.skills.GetLegionPassiveSkill()
                        .Find(a => a.id == "M055") != null)
                    {
                        ex = true;
                        break;
                    }
                }
            }
            if (!ex)
            {
                for (var i = 0; i < divTo.unit.Count; i++)
                {
                    if (divTo.unit[i] == null) continue;
                    // A unit is skipped when it has passive R006, J030 or M048, or when its tribe
                    // matches str. The applying loop checks only for null, so dead units can still
                    // receive the entry.
                    if(divTo.unit[i].skills.skills.GetPassiveSkill()
                        .Find(a => a.id == "R006" || a.id == "J030" || a.id == "M048") == null
                        && !divTo.unit[i].tribe.NTCompareStr(str))
                        DataSetDef.SetList2Val(divTo.unit[i].work.CalcN1L, 2, 0, ENUM_SETPOWVAL.加算, pow, val);
                }
            }
        }

        public void SkillExecZ1(DivisionData divFrom, int index,
            SkillBase.SkillTiming timing, UnitData unitFrom, string id,
            string name, int power, bool invalid, params string[] str)
        {


            // 自身が封印なら自身による効果は無効
            if (unitFrom.work.CHECK_H107)
                return;
            // Either flag on the caster cancels the effect before any target is resolved.
            if (unitFrom.work.CHECK_H106_2)
                return;

            // dbp is the caster's own side list and dbn the other side, chosen by divFrom.PLAYER.
            var dbp = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            var dbn = divFrom.PLAYER ? BTL_Enemy : BTL_Player;

            var d_loc1 = GetDivisionLocation(divFrom);
            // d_idx1 stays NONINDEX when the division location is not greater than NONINDEX.
            var d_idx1 = d_loc1 > NONINDEX ? dbp[d_loc1].GetDivsIndex(unitFrom.index) : NONINDEX;
            int d_s2, d_l2, d_s3, d_l3;

            if (divFrom.PLAYER)
            {
                // Set2Target fills Player2EnemyTarget, which is read on the next line, so this
                // call must come first. d_s3 and d_l3 stay at -1 when d_loc1 is beyond
                // Enemy2PlayerTargetList.
                Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, d_loc1);
                d_s2 = Player2EnemyTarget[0]; d_l2 = Player2EnemyTarget[1];
                var targetEnemyLocalLocation = SetInitialize<int>(2, -1);
                if(d_loc1 < Enemy2PlayerTargetList.Count)
                    targetEnemyLocalLocation = ConvertLocalLocation(Enemy2PlayerTargetList[d_loc1], false);
                d_s3 = targetEnemyLocalLocation[0];
                d_l3 = targetEnemyLocalLocation[1];
            }
            else
            {
                // Enemy-side mirror: Set2Target fills Enemy2PlayerTarget before it is read.
                Set2Target(ENUM_BATTLE_SIDE.敵側, d_loc1);
                d_s2 = Enemy2PlayerTarget[0]; d_l2 = Enemy2PlayerTarget[1];
                var targetPlayerLocalLocation = SetInitialize<int>(2, -1);
                if (d_loc1 < Player2EnemyTargetList.Count)
                    targetPlayerLocalLocation = ConvertLocalLocation(Player2EnemyTargetList[d_loc1], false);
                d_s3 = targetPlayerLocalLocation[0];
                d_l3 = targetPlayerLocalLocation[1];
            }
            // The first selection, seen from the caster's side, yields the target division and
            // unit.
            var targetDiv = divFrom.SetSelectTarget(dbp, dbn, DataSetDef.STR_EFFECT_TARGET[0],
                    d_loc1, d_idx1, d_s2, d_l2, timing);
            var target = targetDiv[0].GetTargetUnitData(dbp, dbn, out DivisionData targetDivision);
            // The second selection is made from the target's side, starting at that target's
            // location. Its first unit becomes tud2, which receives the reflected damage in
            // SkillExecZ1Proc.
            var targetDiv2 = divFrom.SetSelectTarget(dbn, dbp, DataSetDef.STR_EFFECT_TARGET[0],
                GetDivisionLocation(targetDivision), targetDivision.GetDivsIndex(target[0].index), d_s3, d_l3, timing);
            var target2 = targetDiv2[0].GetTargetUnitData(dbn, dbp, out _);

            // Z003 and Z004 hit only the selected target. Any other id hits every alive unit in
            // every division of dbn.
            var function_all_except_invalid = id.NTCompareStr(new string[] { "Z003", "Z004" });
            // Amplification is applied once before branching, so every hit uses the same power.
            power = CalcAmplification(unitFrom, power, id);

            if (function_all_except_invalid)
                SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, targetDivision, target[0], target2, str);
            else
            {
                for (var i = 0; i < dbn.Count; i++)
                {
                    for (var j = 0; j < dbn[i].divs.Count; j++)
                    {
                        // CheckAlive(j) is checked before dbn[i].unit[j] is used.
                        if (dbn[i].CheckAlive(j))
                        {
                            SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, dbn[i], dbn[i].unit[j], target2, str);
                        }
                    }
                }
            }
        }
        public void SkillExecZ1Proc(DivisionData divFrom, int index,
            SkillBase.SkillTiming timing, UnitData unitFrom, string id,
            string name, int power, bool invalid,
            DivisionData tdd, UnitData tud, List<UnitData> tud2, params string[] str)
        {
            // Units whose tribe matches str are immune: the method returns before recording
            // anything.
            if (tud.tribe.NTCompareStr(str))
                return;
            // The id is added to the caster's PanelEnv at most once.
            if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == -1)
            {
                unitFrom.work.PanelEnv.Add(id);
            }
            // 最終ダメージ計算
            var d_diff = 0;
            // At the 開幕 timing the caster's POW is compared with the target's DEF; at every other
            // timing WIS is compared with WIS.
            if (timing == SkillBase.SkillTiming.開幕)
            {
                d_diff = unitFrom.POW - tud.DEF;
            }
            else
            {
                d_diff = unitFrom.WIS - tud.WIS;
            }
            // Integer halving truncates toward zero: POW 180 against DEF 120 gives coeff 130, and
            // a diff of -5 gives 98. The result is then clamped to the range MIN_COEFF_START to
            // MAX_COEFF_START.
            var coeff = 100 + ((d_diff) / 2);
            coeff = Math.Min(MAX_COEFF_START, Math.Max(MIN_COEFF_START, coeff));
            // The base is the caster's current HP, not a stat. HP 1000, power 30 and coeff 130
            // give 390.
            double damageAdd = (int)((float)unitFrom.HP * (double)power / 100d * (double)coeff / 100d);
            int d_add2 = 0;
            // When invalid is true, CalcReductions handles the reduction instead and d_add2 stays
            // 0, so nothing is reflected.
            if (!invalid)
            {
                if (timing == SkillBase.SkillTiming.開幕)
                {
                    // The reflected share is taken from the damage before reduction. For example,
                    // 390 with CalcE007_2[0] at 20 gives d_add2 78, and the same 20 also cuts the
                    // damage in the product below, to 312.
                    d_add2 = (int)(damageAdd * ((float)tud.work.CalcE007_2[0] / 100d));
                    // Absorption accumulates on the unit across calls, and only the amount
                    // absorbed by this hit is added to the division.
                    var absorbed = (int)(damageAdd * ((float)tud.work.CalcE008_2[0] / 100d));
                    tud.work.Absorption += absorbed;
                    tdd.work.Absorption += absorbed;
                    // The four factors multiply, so reductions stack multiplicatively. For
                    // example, 10 and 20 give 0.9 × 0.8 = 0.72, not 0.7.
                    damageAdd = (int)(damageAdd * (1 - ((float)tud.work.CalcE005_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE006_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE007_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE008_2[0] / 100d)));
                }
                else
                {
                    // At timings other than 開幕, the E001–E004 lists play the same roles as
                    // E005–E008 in the 開幕 branch.
                    d_add2 = (int)(damageAdd * ((float)tud.work.CalcE003_2[0] / 100d));
                    var absorbed = (int)(damageAdd * ((float)tud.work.CalcE004_2[0] / 100d));
                    tud.work.Absorption += absorbed;
                    tdd.work.Absorption += absorbed;
                    damageAdd = (int)(damageAdd * (1 - ((float)tud.work.CalcE001_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE002_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE003_2[0] / 100d))
                        * (1 - ((float)tud.work.CalcE004_2[0] / 100d)));
                }
            }
            else
            {
                CDebug.Logx(CDEnum.SKILL, "　各低半減スキル効果(アシスト):");
                damageAdd = CalcReductions(tdd, tud, id, damageAdd);
            }

            // The target's block check uses the caster's active I027 count. A successful block
            // quarters the damage, and J012 is added once to the target's PanelDef.
            if (damageAdd > 0 &&
                tud.BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
            {
                damageAdd = (int)(damageAdd / 4);
                if (tud.work.PanelDef.FindIndex(a => a == "J012") == -1)
                {
                    tud.work.PanelDef.Add("J012");
                }
            }
            // The reflect target's block check uses the hit unit's I027 count. For example, 78
            // blocked becomes 19.
            if (d_add2 > 0 && tud2[0].BTL_CheckBlock(
                    tud.skills.skills.GetSkillIdActiveCount("I027"), 0))
            {
                d_add2 = (int)(d_add2 / 4f);
                if (tud2[0].work.PanelDef.FindIndex(a => a == "J012") == -1)
                {
                    tud2[0].work.PanelDef.Add("J012");
                }
            }
            // Damage is accumulated into BattleDamages on both units rather than subtracted from
            // HP here, so repeated calls add up.
            tud.work.BattleDamages += (int)damageAdd;
            tud2[0].work.BattleDamages += d_add2;
            CDebug.Logx(CDEnum.SKILL, $"【{tud.unique}】.継続ダメージ値：{tud.work.BattleDamages}");
            CDebug.Logx(CDEnum.SKILL, $"【{tud2[0].unique}】.反射ダメージ値：{tud2[0].work.BattleDamages}");
        }
    }
}
