/*
 * Computes combined barrier, reduction and tactic values for the divisions in battleDivision,
 * where slots 0–2 face slots 3–5. Most Calc methods merge several units' percentages by
 * multiplying their (100 − p) remainders and write the truncated result into each unit's matching
 * _2 work field. Some first lower each input by the opposing division's E101 value, capped at 25,
 * and then merge the result with the unit's own percentage. The attribute helpers turn an effect
 * attribute plus a divine code or GameData.weekTime.week into a signed correction. On the tactics
 * side, InitTactics fills tacticsUintData and tacticsUsesCost, which SkillBattleTacticsExec reads
 * to spend force and run a stored unit's skills at a given timing.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;
using ConfigSet;
using CoreSystem;

using SkillConfig;

using BattleSystem;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        //=================================================================
        //
        //＜ 特性効果減算処理 ＞
        //
        //=================================================================
        //======================================
        // 結界の効果減算処理 ( O017 )
        //======================================
        public void CalcC001()
        {
            // Merges the CalcC001[0] percentages of one division's units into a single value and
            // gives that value to every unit passing CheckUnit. Divisions with ENABLE false are
            // skipped entirely and keep whatever CalcC001_2 already held.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    // tmp builds up the product of every (100 − p) remainder, and maxval becomes
                    // 100 raised to one less than the number of contributors, so tmp / maxval is
                    // the share left in percent. maxval == 0 means no unit has contributed yet.
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        // Only positive percentages take part; a unit with 0 or less leaves both
                        // accumulators untouched.
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcC001[0] > 0)
                        {
                            // The first contributor seeds tmp and later ones multiply into it. For
                            // 20 then 30: tmp is 80, then 80 × 70 = 5600, while maxval goes 1,
                            // then 100.
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcC001[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcC001[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    // calc = 100 − tmp / maxval, the percentage removed by all contributors
                    // together. For 20 and 30 that is (100 × 100 − 5600) / 100 = 44. A single 20
                    // gives (100 − 80) / 1 = 20, and no contributor gives 0.
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    // Every unit passing CheckUnit receives the same division-wide value,
                    // including units that contributed nothing.
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcC001_2[0] = (int)(double)calc;
                        }
                    }
                }
            }
        }
        //======================================
        // 結界の効果減算処理 ( O019 )
        //======================================
        public void CalcC004()
        {
            // Same merge as CalcC001, applied to CalcC004[0] and written to CalcC004_2[0],
            // followed by one debug log line per unit.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcC004[0] > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcC004[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcC004[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcC004_2[0] = (int)(double)calc;
                        }
                    }
                    // The log loop walks unit.Count and skips only null slots, so it also prints
                    // units that CheckUnit excluded, whose CalcC004_2 was not refreshed in this
                    // pass.
                    for (int u = 0; u < battleDivision[i].unit.Count; u++)
                    {
                        if (!battleDivision[i].unit[u].IsNull())
                        {
                            CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[u].unique + "のCalcC004】　増幅：" + battleDivision[i].unit[u].work.CalcC004[0] + " 最終：" + battleDivision[i].unit[u].work.CalcC004_2[0]);
                        }
                    }
                }
            }
        }
        //O18.戦術加速の処理
        public void CalcC003()
        {
            // Adds instead of multiplying. Every living unit's positive CalcC003[0] is summed, so
            // 10 and 15 give 25, and no upper cap is applied here.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    int max = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckAlive(u) && battleDivision[i].unit[u].work.CalcC003[0] > 0)
                        {
                            max = max + battleDivision[i].unit[u].work.CalcC003[0];
                        }
                    }
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            // Every unit passing CheckUnit first has CalcC003_2 reset through
                            // SetList2Val in assignment mode. As a result, a unit that passes
                            // CheckUnit but fails CheckAlive keeps the reset value instead of the
                            // sum.
                            DataSetDef.SetList2Val(battleDivision[i].unit[u].work.CalcC003_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);

                            if (battleDivision[i].CheckAlive(u))
                            {
                                battleDivision[i].unit[u].work.CalcC003_2[0] = max;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns six slots, each holding the given skill's value from the division facing that
        /// slot, not from the slot's own division. A slot whose opposing division has ENABLE false
        /// stays 0.
        /// </summary>
        public List<int> GetRelativeDivisionSkill(string id)
        {
            List<int> list = DataSetDef.SetInitialize<int>(6, 0);
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // Opposite index: 0 reads 3, 2 reads 5, 4 reads 1. This needs battleDivision to
                // hold six entries; otherwise n goes past the end of the list.
                int n = (i < 3) ? i + 3 : i - 3;
                if (battleDivision[n].ENABLE)
                {
                    list[i] = battleDivision[n].GetMultipleDivisionSkill(id);
                }
            }
            return list; //結界の歪が効力＞０を満たしていれば順番に反映
        }
        /// <summary>
        /// Finds dd by reference in battleDivision and reads the skill from the division facing it,
        /// capped at max. If dd is not in the list, or its opponent is disabled, the result is 0.
        /// </summary>
        public int GetRelativeDivisionSkill(DivisionData dd, string id, int max = 999)
        {
            int val = 0;
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i] == dd) //順番＝符号なので一致すれば
                {
                    int n = (i < 3) ? i + 3 : i - 3;
                    if (battleDivision[n].ENABLE)
                    {
                        val = battleDivision[n].GetMultipleDivisionSkill(id);
                    }
                    break;
                }
            }
            // Caps the result: with max 25, a value of 40 returns 25, while 10 passes through
            // unchanged.
            return val <= max ? val : max;
        }
        /// <summary>
        /// Unlike GetRelativeDivisionSkill, this reads the skill from dd itself and caps it at max.
        /// </summary>
        public int GetMultipleDivisionSkill(DivisionData dd, string id, int max = 999)
        {
            int val = dd.GetMultipleDivisionSkill(id);//対象の軍の使用者から持ってくる。
            return val <= max ? val : max;
        }

        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE001002()
        {
            //参照対象の結界の歪を取得
            List<int> relative = GetRelativeDivisionSkill("E101");

            // Runs two stages per enabled division. First, each unit's CalcE002, lowered by the
            // opponent's capped E101 value, is merged as in CalcC001. Second, that merged value is
            // combined with each unit's own CalcE001 percentage and written to CalcE001_2.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    ulong tmp = 0, maxval = 0;
                    // The cap overwrites relative[i] in place, so the log further down shows the
                    // capped value, not the raw one.
                    relative[i] = relative[i] > 25 ? 25 : relative[i]; //スキルが歪の上限を超えていたら上限成果にする

                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            // Subtracting first means an E101 value of 25 fully cancels any
                            // CalcE002 up to 25, and a CalcE002 of 40 only contributes 15.
                            int val = battleDivision[i].unit[u].work.CalcE002[0] - relative[i];
                            if (val > 0)
                            {
                                tmp = maxval == 0 ? (ulong)(100 - val) : tmp * (ulong)(100 - val);
                                maxval = maxval == 0 ? (ulong)1 : maxval * (ulong)100;
                            }
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            // Chooses how each unit's final value is formed: by merging with its
                            // own CalcE001, by taking CalcE001 alone, or, when it has none, by
                            // taking the division-wide merged value.
                            if (battleDivision[i].unit[u].work.CalcE001[0] > 0)
                            {
                                if ((double)calc > 0.0f) //減算が発生しているなら加算＞０「0.001（0.1％）」加算
                                {
                                    // Merges the two percentages the same way the loop above does:
                                    // 100 − (100 − calc)(100 − own) / 100, with calc truncated
                                    // first. For calc 44 and own 50: (10000 − 56 × 50) / 100 = 72.
                                    battleDivision[i].unit[u].work.CalcE001_2[0] = (10000
                                        - (100 - (int)(double)calc) * (100 - battleDivision[i].unit[u].work.CalcE001[0]))
                                        / 100;
                                }
                                else //そうは言っても
                                {
                                    // When nothing was merged in the first stage, the unit's own
                                    // percentage is used as it stands.
                                    battleDivision[i].unit[u].work.CalcE001_2[0] = battleDivision[i].unit[u].work.CalcE001[0];
                                }
                            }
                            else //加算される結界の対術を持っていないなら減算を直接適用
                            {
                                //小数点以下切捨
                                battleDivision[i].unit[u].work.CalcE001_2[0] = (int)(double)calc;
                            }
                        }
                    }

                    // Logs every non-null unit, including those CheckUnit skipped, and shows the
                    // capped relative value.
                    for (int u = 0; u < battleDivision[i].unit.Count; u++)
                    {
                        if (!battleDivision[i].unit[u].IsNull())
                        {
                            CDebug.Logx(CDEnum.SKILL, string.Format("【{0} の対術スキル】　障壁：{1} ＋ 結界：{2} ー 歪：{3}＝ 最終：{4}",
                            battleDivision[i].unit[u].unique, battleDivision[i].unit[u].work.CalcE001[0], battleDivision[i].unit[u].work.CalcE002[0], relative[i], battleDivision[i].unit[u].work.CalcE001_2[0]));
                        }
                    }
                }
            }
            // Marks that this barrier pass has run.
            flgCalcE001002 = true;
        }

        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE003M()
        {
            // Same merge as CalcC001, applied to CalcE003[0] and written to CalcE003_2[0].
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcE003[0] > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcE003[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcE003[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcE003_2[0] = (int)(double)calc;
                        }
                    }
                }
            }
        }
        //======================================
        // 防砲強化スキル加算処理 ( O021 )
        //======================================
        public void CalcE003()
        {
            // Copies each unit's CalcE003[0] directly into CalcE003_2[0] with no merging.
            // CalcE003M writes the same field, so whichever of the two runs later decides the
            // final value.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            battleDivision[i].unit[u].work.CalcE003_2[0] = battleDivision[i].unit[u].work.CalcE003[0];
                        }
                    }
                }
            }
        }
        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE004M()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    // Zeroes the division-level CalcE004[0] before merging. The values read below
                    // are the units' own work fields, not this division field.
                    battleDivision[i].work.CalcE004[0] = 0;
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcE004[0] > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcE004[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcE004[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcE004_2[0] = (int)(double)calc;
                        }
                    }
                }
            }
        }
        //======================================
        // 防砲強化スキル加算処理 ( O021 )
        //======================================
        public void CalcE004()
        {
            // Direct copy of CalcE004 into CalcE004_2, sharing its target field with CalcE004M;
            // the later call wins.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            battleDivision[i].unit[u].work.CalcE004_2[0] = battleDivision[i].unit[u].work.CalcE004[0];
                        }
                    }
                }
            }
        }
        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE007M()
        {
            // Same merge as CalcC001, applied to CalcE007[0] and written to CalcE007_2[0].
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcE007[0] > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcE007[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcE007[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcE007_2[0] = (int)(double)calc;
                        }
                    }
                }
            }
        }
        //======================================
        // 防砲強化スキル加算処理 ( O021 )
        //======================================
        public void CalcE007()
        {
            // Direct copy of CalcE007 into CalcE007_2, sharing its target field with CalcE007M;
            // the later call wins.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            battleDivision[i].unit[u].work.CalcE007_2[0] = battleDivision[i].unit[u].work.CalcE007[0];
                        }
                    }
                }
            }
        }
        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE008M()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    // Zeroes the division-level CalcE008[0] before the unit values are merged,
                    // mirroring CalcE004M.
                    battleDivision[i].work.CalcE008[0] = 0;
                    ulong tmp = 0, maxval = 0;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u) && battleDivision[i].unit[u].work.CalcE008[0] > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - battleDivision[i].unit[u].work.CalcE008[0])
                                              : tmp * (ulong)(100 - battleDivision[i].unit[u].work.CalcE008[0]);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            //小数点以下切捨
                            battleDivision[i].unit[u].work.CalcE008_2[0] = (int)(double)calc;
                        }
                    }
                }
            }
        }
        //======================================
        // 防砲強化スキル加算処理 ( O021 )
        //======================================
        public void CalcE008()
        {
            // Direct copy of CalcE008 into CalcE008_2, sharing its target field with CalcE008M;
            // the later call wins.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckUnit(u))
                        {
                            battleDivision[i].unit[u].work.CalcE008_2[0] = battleDivision[i].unit[u].work.CalcE008[0];
                        }
                    }
                }
            }
        }
        //======================================
        // 結界の効果減算処理 ( O021 )
        //======================================
        public void CalcE005006()
        {
            //参照対象の結界の歪を取得
            List<int> relative = GetRelativeDivisionSkill("E101");

            // Same two-stage calculation as CalcE001002, with CalcE006 in the merge stage and
            // CalcE005 as each unit's own value. It filters with CheckAlive instead of CheckUnit,
            // so units failing CheckAlive keep their earlier CalcE005_2.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    ulong tmp = 0, maxval = 0;
                    relative[i] = relative[i] > 25 ? 25 : relative[i]; //スキルが歪の上限を超えていたら上限成果にする

                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckAlive(u))
                        {
                            // The opponent's capped E101 value is subtracted first, so only the
                            // part of CalcE006 above it takes part in the merge.
                            int val = battleDivision[i].unit[u].work.CalcE006[0] - relative[i];
                            if (val > 0)
                            {
                                tmp = maxval == 0 ? (ulong)(100 - val) : tmp * (ulong)(100 - val);
                                maxval = maxval == 0 ? (ulong)1 : maxval * (ulong)100;
                            }
                        }
                    }
                    DOUBLE calc = maxval == 0 ? 0.0f : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckAlive(u))
                        {
                            if (battleDivision[i].unit[u].work.CalcE005[0] > 0)
                            {
                                if ((double)calc > 0.0f) //減算が発生しているなら加算＞０「0.001（0.1％）」加算
                                {
                                    // Example: merged value 30 and own CalcE005 20 give (10000 −
                                    // 70 × 80) / 100 = 44.
                                    battleDivision[i].unit[u].work.CalcE005_2[0] = (10000
                                        - (100 - (int)(double)calc) * (100 - battleDivision[i].unit[u].work.CalcE005[0]))
                                        / 100;
                                }
                                else //そうは言っても
                                {
                                    battleDivision[i].unit[u].work.CalcE005_2[0] = battleDivision[i].unit[u].work.CalcE005[0];
                                }
                            }
                            else //加算される結界の対砲を持っていないなら減算を直接適用
                            {
                                //小数点以下切捨
                                battleDivision[i].unit[u].work.CalcE005_2[0] = (int)(double)calc;
                            }
                        }
                    }

                    for (int u = 0; u < battleDivision[i].unit.Count; u++)
                    {
                        if (!battleDivision[i].unit[u].IsNull())
                        {
                            CDebug.Logx(CDEnum.SKILL, string.Format("【{0} の対砲スキル】　障壁[{1}] ＋ 結界[{2}] ー 結界の歪[{3}] ＝ 最終[{4}]",
                            battleDivision[i].unit[u].unique, battleDivision[i].unit[u].work.CalcE005[0], battleDivision[i].unit[u].work.CalcE006[0], relative[i], battleDivision[i].unit[u].work.CalcE005_2[0]));
                        }
                    }
                }
            }
            // Sets the same flag that CalcE001002 sets.
            flgCalcE001002 = true;
        }

        public void CalcJ022(DivisionData dd, UnitData targetUnit)
        {
            // Works on one division and writes only to targetUnit. Its percentages come from the
            // power of J022 skills, not from work fields, though the merge formula is the same as
            // in CalcC001.
            ulong tmp = 0, maxval = 0;
            bool flg = false;
            // The work values only decide whether any merging happens. If none is positive, calc
            // stays 0 and the target receives 0.
            for (int x = 0; x < dd.divs.Count; x++)
            {
                if (dd.CheckUnit(x) && dd.unit[x].work.CalcJ022[0] > 0)
                {
                    flg = true;
                }
            }
            if (flg)
            {
                SkillsControl tmpclass = new SkillsControl();
                for (int x = 0; x < dd.divs.Count; x++)
                {
                    if (dd.CheckUnit(x))
                    {
                        // Every J022 skill of every unit passing CheckUnit contributes, including
                        // units whose own CalcJ022[0] is 0. A unit holding two such skills
                        // contributes twice.
                        tmpclass.skill = dd.unit[x].skills.skills.GetSkillId("J022");
                        for (int i = 0; i < tmpclass.skill.Count; i++)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - tmpclass.skill[i].power)
                                              : (ulong)tmp * (ulong)(100 - tmpclass.skill[i].power);
                            maxval = maxval == 0 ? (ulong)1 : (ulong)maxval * (ulong)100;
                            // Each skill that is read has its count set to 0 and is locked through
                            // LockExecActive. Calling this method therefore changes skill state,
                            // not only the target's value.
                            tmpclass.skill[i].count = 0;
                            tmpclass.skill[i].LockExecActive();
                        }
                    }
                }
            }
            DOUBLE calc = maxval == 0 ? 0.0f
                            : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval;
            // Truncates the merged percentage; powers of 20 and 30 give 44.
            targetUnit.work.CalcJ022_2[0] = (int)(double)calc;
        }

        public void CalcJ027028()
        {
            //参照対象の結界の歪を取得
            List<int> relative = GetRelativeDivisionSkill("E101");

            // Like CalcE001002, but it adds the division's own E100 value on top of the merged
            // value. Each unit's own share is CalcJ027 plus CalcJ017, and only living units are
            // read or written.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].ENABLE)
                {
                    // val is this division's own E100 value, capped at 100. It is added linearly
                    // after the merge below.
                    int val = GetMultipleDivisionSkill(battleDivision[i], "E100", 100);
                    ulong tmp = 0, maxval = 0;
                    relative[i] = relative[i] > 25 ? 25 : relative[i]; //スキルが歪の上限を超えていたら上限成果にする

                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckAlive(u))
                        {
                            // Lowers each living unit's CalcJ028 by the opponent's E101 value,
                            // capped at 25, before merging.
                            int val2 = battleDivision[i].unit[u].work.CalcJ028[0] - relative[i];
                            if (val2 > 0)
                            {
                                tmp = maxval == 0 ? (ulong)(100 - val2) : tmp * (ulong)(100 - val2);
                                maxval = maxval == 0 ? (ulong)1 : maxval * (ulong)100;
                            }
                        }
                    }
                    // Stores the raw product tmp, not a percentage. One contributor of 30 stores
                    // 70, contributors of 20 and 30 store 5600, and no contributor stores 0.
                    battleDivision[i].work.CalcJ028[0] = (int)tmp;
                    // With contributors 20 and 30 and val 10, calc is 44 + 10 = 54. With no
                    // contributor, calc is just val.
                    DOUBLE calc = maxval == 0 ? (DOUBLE)(float)val
                        : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval + (DOUBLE)val;
                    for (int u = 0; u < battleDivision[i].divs.Count; u++)
                    {
                        if (battleDivision[i].CheckAlive(u))
                        {
                            // tmpupdate is the unit's CalcJ027 plus CalcJ017, capped at 100; for
                            // example, 70 and 50 give 100.
                            int tmpupdate = (battleDivision[i].unit[u].work.CalcJ027[0] + battleDivision[i].unit[u].work.CalcJ017[0]) > 100 ? 100 : (battleDivision[i].unit[u].work.CalcJ027[0] + battleDivision[i].unit[u].work.CalcJ017[0]);
                            if (battleDivision[i].unit[u].work.CalcJ027[0] > 0 || battleDivision[i].unit[u].work.CalcJ017[0] > 0)
                            {
                                if ((double)calc > 0.0f) //減算が発生しているなら加算＞０「0.001（0.1％）」加算
                                {
                                    // Example: calc 54 and tmpupdate 20 give (10000 − 46 × 80) /
                                    // 100 = 63 after integer division.
                                    battleDivision[i].unit[u].work.CalcJ027_2[0] = (10000
                                        - (100 - (int)(double)calc) * (100 - tmpupdate))
                                        / 100;
                                }
                                else //そうは言っても
                                {
                                    battleDivision[i].unit[u].work.CalcJ027_2[0] = tmpupdate;
                                }
                            }
                            else //加算される結界の対術を持っていないなら減算を直接適用
                            {
                                //小数点以下切捨
                                battleDivision[i].unit[u].work.CalcJ027_2[0] = (int)(double)calc;
                            }
                            CDebug.Logx(CDEnum.BTL, battleDivision[i].unit[u].unique + ".自爆結界最終減算値=" + battleDivision[i].unit[u].work.CalcJ027_2[0]);
                        }
                    }
                }
            }
            // Marks that the J027/J028 pass has run.
            flgCalcJ027028 = true;
        }
        //Ｏ０３／Ｏ０４による結界値設定
        public int CalcO003004(DivisionData defdd)
        {
            // The opponent's E101 value is capped at 999 by the overload and then at 25 here. This
            // lookup runs even when defdd is disabled.
            int val = GetRelativeDivisionSkill(defdd, "E101");
            val = val > 25 ? 25 : val;
            DOUBLE calc = 0.0f;
            // If defdd is disabled, calc stays 0, so the method returns 0 and writes no unit
            // field.
            if (defdd.ENABLE)
            {
                // val2 is defdd's own E100 value, capped at 100. It is added after the merge, as
                // val is in CalcJ027028.
                int val2 = GetMultipleDivisionSkill(defdd, "E100", 100);
                ulong tmp = 0, maxval = 0;
                for (int u = 0; u < defdd.divs.Count; u++)
                {
                    if (defdd.CheckAlive(u))
                    {
                        CDebug.Logx(CDEnum.BTL, string.Format("{0}.戦術結界[{1}] + 四方結界[{2}]", defdd.unit[u].unique, defdd.unit[u].work.CalcO004[0], val2));
                        // Only the part of a living unit's CalcO004 above the capped E101 value
                        // enters the merge.
                        int val3 = defdd.unit[u].work.CalcO004[0] - val;
                        if (val3 > 0)
                        {
                            tmp = maxval == 0 ? (ulong)(100 - val3) : tmp * (ulong)(100 - val3);
                            maxval = maxval == 0 ? (ulong)1 : maxval * (ulong)100;
                        }
                    }
                }

                // Contributions 20 and 30 with val2 5 give 44 + 5 = 49. With no contributor the
                // result is just val2.
                calc = maxval == 0 ? (DOUBLE)(float)val2
                    : (DOUBLE)(float)((ulong)maxval * 100 - tmp) / (DOUBLE)(float)maxval + (DOUBLE)val2;

                for (int u = 0; u < defdd.divs.Count; u++)
                {
                    if (defdd.CheckAlive(u))
                    {
                        // A unit with positive CalcO003 merges it with calc, or keeps CalcO003
                        // alone when calc is 0. Otherwise the unit takes calc directly.
                        if (defdd.unit[u].work.CalcO003[0] > 0)
                        {
                            if ((double)calc > 0.0d) //減算が発生しているなら加算＞０「0.001（0.1％）」加算
                            {
                                defdd.unit[u].work.CalcO003_2[0] = (10000
                                    - (100 - (int)(double)calc) * (100 - defdd.unit[u].work.CalcO003[0]))
                                    / 100;
                            }
                            else //そうは言っても
                            {
                                defdd.unit[u].work.CalcO003_2[0] = defdd.unit[u].work.CalcO003[0];
                            }
                        }
                        else //加算される結界の対術を持っていないなら減算を直接適用
                        {
                            //小数点以下切捨
                            defdd.unit[u].work.CalcO003_2[0] = (int)(double)calc;
                        }
                        CDebug.Logx(CDEnum.BTL, string.Format("{0}.戦術結界最終値[{1}]", defdd.unit[u].unique, defdd.unit[u].work.CalcO003_2[0]));
                    }
                }
            }
            // Returns the same truncated division-wide value that was applied to units lacking
            // their own CalcO003.
            return (int)(double)calc;
        }
        public int GetAttributeCorrection(int effectAtr, int divineAtr, int sameval, int otherval)
        {
            //現状、自分の属性と神の属性は一致しているが、効果属性は異なるため、神の属性のチェックも兼ねて行う。
            int addVal = 0; //対策属性か対抗属性を元にして減衰または増幅に分岐する
            // Each case pairs two divine codes. The matching code returns sameval, its partner
            // returns otherval, and any other code returns 0. 火 and 水 use codes 0 and 1 with the
            // roles swapped; 風 and 土 use 2 and 3; 光 and 闇 use 4 and 5. An attribute outside these
            // six cases also returns 0.
            switch ((DataSetDef.ENUM_EFFECT_ATTRIBUTE)effectAtr)
            {
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.火:
                    if (divineAtr == 0)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 1)
                    {
                        addVal = otherval;
                    }
                    break;
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.水:
                    if (divineAtr == 1)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 0)
                    {
                        addVal = otherval;
                    }
                    break;
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.風:
                    if (divineAtr == 2)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 3)
                    {
                        addVal = otherval;
                    }
                    break;
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.土:
                    if (divineAtr == 3)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 2)
                    {
                        addVal = otherval;
                    }
                    break;
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.光:
                    if (divineAtr == 4)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 5)
                    {
                        addVal = otherval;
                    }
                    break;
                case DataSetDef.ENUM_EFFECT_ATTRIBUTE.闇:
                    if (divineAtr == 5)
                    {
                        addVal = sameval;
                    }
                    else if (divineAtr == 4)
                    {
                        addVal = otherval;
                    }
                    break;
            }
            return addVal;
        }
        //属性によって、自分を基準に攻撃を受ける際の相性が返却される
        public int GetAttackCorrection(DataSetDef.ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            // Adds one correction per entry in targetud.divine, so an empty list gives 0. For a 火
            // attack on a target holding codes 0 and 1, the result is −75 + 50 = −25; two entries
            // of 1 give 100.
            int val = 0;
            int sameval = -75;  //属性特性の水で火属性の攻撃は火の結界効果を増幅させる
            int otherval = 50;  //属性特性の風で火属性の攻撃は火の結界効果を減額させる
            for (int u = 0; u < targetud.divine.Count; u++)
            {
                val = val + GetAttributeCorrection((int)atr, targetud.divine[u], sameval, otherval);
            }
            return val;
        }
        //属性によって、自分を基準に回復/強化スキルを受ける際の相性が返却される
        public int GetRecoveryCorrection(DataSetDef.ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            // Same summation as GetAttackCorrection with the values swapped: a matching code adds
            // 50 and its partner adds −75. A target holding 0 and 1 still totals −25 for 火.
            int val = 0;
            int sameval = 50;  //属性特性の火で火属性の回復スキルは結界効果を減額させる
            int otherval = -75;  //属性特性の水で火属性の回復スキルは結界効果を増幅させる
            for (int u = 0; u < targetud.divine.Count; u++)
            {
                val = val + GetAttributeCorrection((int)atr, targetud.divine[u], sameval, otherval);
            }
            return val;
        }
        //属性によって、自分を基準に回復/強化スキルを受ける際の相性が返却される
        public int GetRecoveryCorrectionWall(DataSetDef.ENUM_EFFECT_ATTRIBUTE atr)
        {
            int sameval = 50;  //属性特性の火で火属性の回復スキルは結界効果を減額させる
            int otherval = -75;  //属性特性の水で火属性の回復スキルは結界効果を増幅させる
            // Uses the current GameData.weekTime.week as the single divine code, so the result is
            // 50, −75 or 0 for the given attribute.
            return GetAttributeCorrection((int)atr, GameData.weekTime.week, sameval, otherval);
        }
        //属性によって、自分を基準に回復/強化スキルを受ける際の相性が返却される
        public int GetDestroyCorrectionWall(DataSetDef.ENUM_EFFECT_ATTRIBUTE atr)
        {
            int sameval = 50;  //属性特性の火で火属性の回復スキルは結界効果を減額させる
            int otherval = -75;  //属性特性の水で火属性の回復スキルは結界効果を増幅させる
            // Same body and values as GetRecoveryCorrectionWall, so both return the same number
            // for the same attribute and week.
            return GetAttributeCorrection((int)atr, GameData.weekTime.week, sameval, otherval);
        }

        //O87.戦術発動特性の計算と実行
        public void TacticsO001O004ExecCalc()
        {
            // The reset covers every division, enabled or not: it zeroes CalcO001 and CalcO002 and
            // calls BattleDamagesInit. ClearO only reaches living units of enabled divisions.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].work.CalcO001[0] = 0; //加算値更新初期化
                battleDivision[i].work.CalcO002[0] = 0; //減算値更新初期化
                battleDivision[i].BattleDamagesInit();

                for (int u = 0; u < battleDivision[i].unit.Count; u++)
                {
                    if (battleDivision[i].ENABLE && battleDivision[i].CheckAlive(u))
                    {
                        battleDivision[i].unit[u].work.ClearO();
                    }
                }
            }
            //計算に依存関係があるので、0-5を取って処理を一度回してから進めている。
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // Because resetting finished in its own pass, no division's counters are cleared
                // after any unit's skills have begun writing.
                for (int u = 0; u < battleDivision[i].unit.Count; u++)
                {
                    if (battleDivision[i].ENABLE && battleDivision[i].CheckAlive(u))
                    {
                        // The opponent passed is BTL_Enemy[i] when DOMINIONS is 0 and BTL_Player[i
                        // − 3] otherwise. A division with nonzero DOMINIONS must therefore sit at
                        // index 3 or above.
                        battleDivision[i].unit[u].skills.skills.BattleO001004SkillExecCalc(battleDivision[i], battleDivision[i].DOMINIONS == 0 ? BTL_Enemy[i] : BTL_Player[i - 3]);
                    }
                }
            }
        }

        public void InitTactics()
        {
            // Rebuilds both six-slot lists on every call. Slots of divisions with no matching
            // tactic or no assigned user keep the SetInitialize defaults, and their cost stays 0.
            tacticsUintData = DataSetDef.SetInitialize<UnitData>(6);
            tacticsUsesCost = DataSetDef.SetInitialize<int>(6, 0);
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // A tactic is taken only if its id is found in Tactics and tactics.user is not −1.
                // user is then used directly as an index into unit.
                var tmpt = Tactics.Find(a => a.id == battleDivision[i].tactics.id);
                if (tmpt != null && battleDivision[i].tactics.user > -1)
                { //戦術にユニットが割り当てられている場合
                    // Stores a new UnitData built from the assigned unit; SkillBattleTacticsExec
                    // later runs skills from this stored object.
                    tacticsUintData[i] = new UnitData(battleDivision[i].unit[battleDivision[i].tactics.user]);
                    tacticsUsesCost[i] = tmpt.cost;
                }
            }
        }
        private bool CheckAilmentTactics(DivisionData d, int u)
        {
            // Returns false if the unit is not alive or has any listed CHECK flag set, and true
            // otherwise. The else-if chain stops at the first hit, so reordering it does not
            // change the result.
            bool rtnFlg = true;
            if (!d.CheckAlive(u))
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_H104_2)
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_H107)
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_H106)
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_H114)
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_H115)
            {
                rtnFlg = false;
            }
            else if (d.unit[u].work.CHECK_M048)
            {
                rtnFlg = false;
            }

            return rtnFlg;
        }

        public List<string> SkillBattleTacticsExec(int att, int def, DataSetDef.ENUM_TACTICALDATA_TIMING tdst)
        {
            // Requires InitTactics to have filled tacticsUsesCost and tacticsUintData at index
            // att.
            List<string> logs = new List<string>();

            //戦術使用時点で計算済の装填力を減退させる
            int calcCost = tacticsUsesCost[att] + battleDivision[att].work.CalcO001[0] - battleDivision[att].work.CalcO002[0];
            // The cost is the stored tactic cost, raised by the attacker's CalcO001 and lowered by
            // its CalcO002. For cost 30, O001 5 and O002 10, the division loses 25 force. A total
            // of 0 or less costs nothing, and force is not held at or above 0 here.
            if (calcCost > 0)
            {
                battleDivision[att].force = battleDivision[att].force - calcCost;
            }

            // Any timing other than round start or round end runs the charged skill set. The
            // target list holds only the def division.
            switch (tdst)
            {
                case DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ:
                    logs.AddRange(tacticsUintData[att].skills.skills.BattleRoundStartSkillExecCalc(battleDivision[att], new List<DivisionData>() { battleDivision[def] }));
                    break;
                case DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ:
                    logs.AddRange(tacticsUintData[att].skills.skills.BattleRoundEndSkillExecCalc(battleDivision[att], new List<DivisionData>() { battleDivision[def] }));
                    break;
                default:
                    logs.AddRange(tacticsUintData[att].skills.skills.BattleRoundChargedSkillExecCalc(battleDivision[att], new List<DivisionData>() { battleDivision[def] }));
                    break;
            }

            // Runs after the skills, whatever timing was used.
            battleDivision[att].SetEnableTacticsSkill();

            return logs;
        }

        //=================================================================
        //
        //＜ 敵味方戦術 ＞
        //
        //=================================================================
        //======================================
        // 敵対軍戦術のセット
        //======================================
        public void SetEnemyTactics()
        {
            // Walks every enemy division. Under GameData.atheist, each one has its tactic cleared
            // and none receives a new one.
            for (int i = 0; i < BTL_Enemy.Count; i++)
            {
                if (!GameData.atheist)
                {
                    // Clears the tactic when CheckAlive fails for its assigned user index.
                    if (!BTL_Enemy[i].CheckAlive(BTL_Enemy[i].tactics.user))
                    {
                        //使用者候補が戦闘不能になった
                        BTL_Enemy[i].ClearTacticsData();
                    }
                    // Only divisions whose tactic id equals DataSetDef.NULL pick a new tactic, and
                    // SetSelectTactics receives both sides' division lists to choose from.
                    if (BTL_Enemy[i].tactics.id == DataSetDef.NULL)
                    { //重複しない敵戦略の設定
                        BTL_Enemy[i].SetSelectTactics(BTL_Enemy, BTL_Player);
                    }
                }
                else
                {
                    //アセイスト状態では戦術を使用しない
                    BTL_Enemy[i].ClearTacticsData();
                }
            }
        }
    }
}
