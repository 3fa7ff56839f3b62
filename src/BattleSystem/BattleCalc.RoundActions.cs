/*
 * Runs one battle round's end-of-round skill pass and its unit-by-unit attack loop for a partial
 * MonoBehaviour battle calculator, plus the checks they use. EndSkillIgnition runs three staged
 * continue-skill passes over every enabled division's living units, interleaved with
 * Passive1/Passive2 assist skills and the C/E calculation routines. It then applies poison and
 * freeze damage, spreads barrier absorption and changes HP through DawnSkillFluctuation.
 * SkillBattleUnit advances the shared cursor currentInitiative through initiativeList and hands
 * each living unit to SkillBattleUnitProc, which filters out stopped units, picks targets and runs
 * the unit's attack skills. Both return string command lists for the caller. State shared between
 * calls includes the target arrays, the preAttack trackers, attackCount, 範囲無効 and
 * barrierAbsorption.
 */
namespace BattleSystem
{
    using CoreSystem;
    using DataSet;
    using OEBIF;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TMPro;
    using UnityEngine;

    // ----
    // 計算部クラス
    // ----
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// スキル実行：残存スキル系
        /// </summary>
        /// <returns></returns>
        public List<string> EndSkillIgnition()
        {
            // 戻り値用リスト
            List<string> returns = new List<string>();
            // Called before any of the stages below touch unit work values.
            BackUpDivision();

            // For each division index, holds that division's own side: indexes below
            // BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE use BTL_Player, the rest use BTL_Enemy. The
            // same selection is repeated in every per-unit pass below.
            List<DivisionData> divs;

            // Stage 0 pass. Every enabled division's living units finish stage 0 before any unit
            // starts stage 1, so stage 1 can see the stage 0 results of all units on both sides.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // 自軍・敵軍分けリソース
                divs = (i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? BTL_Player : BTL_Enemy;

                // その師団に設定されているユニット分繰り返し
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    // 存在、かつ、生存が一人でもいた場合戦闘に参加する
                    if (!battleDivision[i].CheckAlive(j))
                        continue;

                    // ClearC is called only in this first pass, so the later passes build on the
                    // values that stage 0 leaves.
                    battleDivision[i].unit[j].work.ClearC();

                    // ラウンド継続（計算０）
                    battleDivision[i].unit[j].skills.skills.BattleRoundContinueSkillExecCalc0(battleDivision[i], divs);

                }
            }


            // Stage 1 pass, with the same division and unit filtering as stage 0.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // 自軍・敵軍分けリソース
                divs = (i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? BTL_Player : BTL_Enemy;

                // その師団に設定されているユニット分繰り返し
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    // 存在、かつ、生存が一人でもいた場合戦闘に参加する
                    if (!battleDivision[i].CheckAlive(j))
                        continue;


                    // ラウンド継続（計算１）
                    battleDivision[i].unit[j].skills.skills.BattleRoundContinueSkillExecCalc1(battleDivision[i], divs);

                }

            }


            // Division-level Passive1 assist skills run after both per-unit stages, first for the
            // 継続 timing and then for ラウンド継続.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1,
                                                      SkillBase.SkillTiming.
継続);
                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1,
                                                      SkillBase.SkillTiming.
ラウンド継続);

            }



            // ★ダメージ計算（シナリオ≫総合戦闘力：比較_BattleCalcTest）

            /*** C001DEF ***/
            CalcC003();
            // The calculation routines run in this fixed order (C003, C001, C004, then the E
            // checks), all before the stage 2 pass and the poison/freeze pass that follow.
            CalcC001();

            /*** C004DEF ***/
            CalcC004();

            /*** E001/E002CHK ***/
            CalcE001002();
            CalcE003();
            CalcE004();

            // Stage 2 pass. Each living unit also passes itself as the acting unit, then runs the
            // "F009" max calculation with a null final argument.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // 自軍・敵軍分けリソース
                divs = (i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? BTL_Player : BTL_Enemy;

                // その師団に設定されているユニット分繰り返し
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    // 存在、かつ、生存が一人でもいた場合戦闘に参加する
                    if (!battleDivision[i].CheckAlive(j))
                        continue;


                    // ラウンド継続（計算２）
                    battleDivision[i].unit[j].skills.skills.BattleRoundContinueSkillExecCalc2(battleDivision[i],
                                                                                      divs,
                                                                                      battleDivision[i].unit[j]);

                    // ラウンド累計ダメージ
                    battleDivision[i].unit[j].skills.skills.BattleSkillExecCalcMax("F009",
                                                                            battleDivision[i],
                                                                            divs,
                                                                            battleDivision[i].unit[j], null);

                }

            }

            // Passive2 assist skills mirror the Passive1 pass but run after stage 2. After this
            // come the H103 poison and H114 freeze passes, which add SkillPoison/SkillFreeze
            // results onto each living unit's BattleDamages.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2,
                                                      SkillBase.SkillTiming.継続);
                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2,
                                                      SkillBase.SkillTiming.ラウンド継続);
            }

            /*** H103CHK ***/
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // その師団に設定されているユニット分繰り返し
                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    // 存在、かつ、生存が一人でもいた場合戦闘に参加する
                    if (!battleDivision[i].CheckAlive(j))
                        continue;

                    // 毒化攻撃
                    if (battleDivision[i].unit[j].work.CalcH103[0] > 0)
                        battleDivision[i].unit[j].work.BattleDamages += (int)(double)SkillPoison(battleDivision[i].unit[j], "H105", "毒化攻撃", battleDivision[i].unit[j].work.CalcH103[0], battleDivision[i].work.CalcG001[0]);

                    // 凍結攻撃
                    if (battleDivision[i].unit[j].work.CalcH114[0] > 0)
                        battleDivision[i].unit[j].work.BattleDamages += (int)(double)SkillFreeze(battleDivision[i].unit[j], "H101", "凍結攻撃");
                }

            }



            /*** バリア吸収算出 ***/
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // もしバリア吸収の値があったら計算する
                if (battleDivision[i].work.Absorption > 0)
                {
                    // 一旦値はリセットする
                    battleDivision[i].work.Absorption = 0;
                    // The division's Absorption is used as a trigger, reset to 0 and rebuilt. Each
                    // living unit with a barrier contributes its own Absorption divided by
                    // CheckUnit(), truncated to an int. Example: units with 30 and 20 and
                    // CheckUnit() of 4 give 7 (from 7.5) plus 5, so the division holds 12. This
                    // loop runs over unit.Count rather than divs.Count.
                    for (int j = 0; j < battleDivision[i].unit.Count; j++)
                    {
                        // ユニットが存在してかつ、バリアが張っているか判定する
                        if (!battleDivision[i].CheckAlive(j) || battleDivision[i].unit[j].work.Absorption <= 0)
                            continue;

                        // 師団生存ユニットから吸収値を分配する
                        battleDivision[i].work.Absorption += (int)((float)battleDivision[i].unit[j].work.Absorption / (float)battleDivision[i].CheckUnit());
                    }
                    // 吸収の値段の表示
                    CDebug.Logx(CDEnum.SKILL, $"吸収総回復量：{string.Join("+", battleDivision[i].unit.ConvertAll(a => { return a.IsNull() ? "0" : a.work.Absorption.ToString(); }).ToArray())}　有効師団人数：{battleDivision[i].CheckUnit()}");
                    // The logged per-unit value is the truncated sum built above.
                    // DawnSkillFluctuation later subtracts it from each unit's damage.
                    CDebug.Logx(CDEnum.SKILL, $" 　⇒ 一人あたりの回復値：{battleDivision[i].work.Absorption} (端数切り捨て)");
                }
            }


            // Called with no argument after absorption is rebuilt and before any HP changes,
            // unlike the per-division overload used during unit attacks.
            AllBattleCalcTimingSkillExecCalc();



            /*** 兵力変動 ***/

            // 明けの明星による戦力上げ＆ラウンド継続DMG表示
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                // DMGダウン処理実施
                DawnSkillFluctuation(battleDivision[i], 1);


                // Mode 1 applies each unit's accumulated damage through SubHP and handles deaths.
                // The logged total reads BattleDamages after that, counting null units as 0.
                CDebug.Logx(CDEnum.SKILL, $"【{battleDivision[i].unique}】継続累計ダメージ：{battleDivision[i].unit.Sum(a => { return a.IsNull() ? 0 : a.work.BattleDamages; })}");
            }

            // 自身の栄誉歪曲の解除
            FoolsLie();



            // No entries are added to returns anywhere in this method, so the list is always
            // empty.
            return returns;
        }

        /// <summary>
        /// 消耗率表示
        /// </summary>
        /// <param name="d"></param>
        private void DawnSkillFluctuation(DivisionData d, int mode)
        {
            // The own-side list is picked from d.dominion and is passed to SubHP in mode 1 only.
            List<DivisionData> divs = d.dominion == 0 ? BTL_Player : BTL_Enemy;
            int index;

            // Cleared before the loop, which may run the J021/J022 calculations for units that die
            // in this call.
            d.ClearJ021J022();

            /*** 兵力変動 ***/
            for (int j = 0; j < d.divs.Count; j++)
            {
                // 存在、かつ、生存が一人でもいた場合戦闘に参加する
                if (!d.CheckAlive(j))
                    continue;

                // DoTダメージだからスキルＦ１１の効果は付かない
                if (!d.unit[j].work.CHECK_H105)
                    d.unit[j].work.BattleDamages -= d.work.Absorption;

                // Before this step, units without CHECK_H105 have the division's per-unit
                // absorption subtracted (for example, 50 damage minus 12 gives 38). The result of
                // HugeStature then replaces BattleDamages.
                d.unit[j].work.BattleDamages = HugeStature(d.unit[j].work.BattleDamages, d.unit[j]);

                // HP is saved before it changes so that mode 0 can recompute the damage actually
                // dealt.
                int cacheHP = d.unit[j].HP;
                // Mode 0 uses Sub1HP. Its returned amount goes into barrierAbsorption (slot
                // GetDivisionLocation(d), plus 3 when DOMINIONS isn't 0) and is taken off the
                // damage. Any positive remainder is then replaced by the real HP drop. Example: HP
                // 100, damage 40, Sub1HP returns 10, so damage becomes 30; if HP is now 70, damage
                // is set to 100−70=30.
                if (mode == 0)
                {
                    // 戦力減少率の算出
                    index = d.Sub1HP(d.unit[j].location, d.unit[j].work.BattleDamages);
                    // バリア割れ計算
                    barrierAbsorption[(d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3)] += index;
                    // Here BattleDamages keeps only the part that the returned amount didn't
                    // cover.
                    d.unit[j].work.BattleDamages -= index;

                    // バリアダメージが残っていたら逆計算する
                    if (d.unit[j].work.BattleDamages > 0)
                        d.unit[j].work.BattleDamages = cacheHP - d.unit[j].HP;
                }
                else
                {
                    // Mode 1, as called from EndSkillIgnition, uses SubHP with the side list and
                    // skips the HP-drop recompute done in mode 0.
                    index = d.SubHP(d.unit[j].location, d.unit[j].work.BattleDamages, divs);
                    // バリア割れ計算
                    barrierAbsorption[(d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3)] += index;
                    d.unit[j].work.BattleDamages -= index;

                    // Death is copied into work data. The resultNow counters go up by side: index
                    // 3 for DOMINIONS 0, index 2 for DOMINIONS 1. They are incremented before any
                    // recovery below, so a revived unit is still counted there.
                    d.unit[j].work.Death = d.unit[j].DEATH;
                    if (d.unit[j].DEATH && d.DOMINIONS == 0)
                        UserDataSet.Save.forceData.resultNow[3]++;
                    if (d.unit[j].DEATH && d.DOMINIONS == 1)
                        UserDataSet.Save.forceData.resultNow[2]++;

                    // Death sequence, in order: the dead unit's own J021, a J022 scan over the
                    // division, CalcJ022, and then RecoveryExec with the J021 and J022_2 values. A
                    // positive Recoverys result is added back to hp.now; otherwise ranking.death
                    // is incremented.
                    if (d.unit[j].DEATH)
                    {
                        // The dead unit is passed both as the acting unit and as the only target.
                        d.unit[j].skills.skills.BattleJ021ExecCalc(d, d, d.unit[j], new List<UnitData>() { d.unit[j] });
                        // Units are scanned in order and the scan stops at the first one whose
                        // CalcJ022[0] becomes positive, so only one unit can supply J022.
                        for (int b = 0; b < d.unit.Count; b++)
                        {
                            // ユニットが存在し、入れ替え済でないことを確認する
                            if (!d.CheckUnit(b))
                                continue;
                            // リカバリによる判定
                            d.unit[b].skills.skills.BattleJ022ExecCalc(d, d.unit[b]);
                            // 発見したら判定を終了する
                            if (d.unit[b].work.CalcJ022[0] > 0)
                                break;
                        }
                        // スキル私闘・足止めによる判定
                        CalcJ022(d, d.unit[j]);
                        // 回復処理
                        RecoveryExec(0, d, d.unit[j], new List<int>() { d.unit[j].work.CalcJ021[0], d.unit[j].work.CalcJ022_2[0] }, new List<string>() { "リカバリ", "リバイブ" }, new List<string>() { "J021", "J022" });
                        // 回復があったかどうか
                        if (d.unit[j].work.Recoverys > 0)
                            d.unit[j].hp.now += d.unit[j].work.Recoverys;
                        else
                            d.unit[j].ranking.death++;
                    }
                }
            }
        }
        // ==[終了スキル]======================================

        /// <summary>
        /// 遠隔攻撃による攻撃可否判定
        /// </summary>
        /// <param name="att"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        private bool CheckLongRanegAttack(UnitData att, DivisionData def)
        {
            // 遠隔攻撃持ちで、相手師団が遠隔防衛スキル（J002）を持たない場合
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                // An attacker holding I011 or I012 gets false when the defending division has no
                // active J002.
                if (def.GetActiveSkills("J002") == 0)
                    return false;
            }

            // 遠隔攻撃持ちで、夜間に夜の種族またはM062を持つ場合
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                // This second check applies only to ranged attackers at night, meaning when
                // GameData.weekTime.Day is false.
                if (!GameData.weekTime.Day)
                {
                    // A tribe string containing 夜 or an active M062 also gives false.
                    if (att.tribe.IndexOf("夜") != -1 || att.skills.skills.GetSkillIdActiveCount("M062") > 0)
                        return false;
                }
            }

            // Attackers without I011 or I012 always reach this line. In SkillBattleUnitProc, a
            // true result combines with J014, a missing I016 and CheckP010 to stop the attack.
            return true;
        }

        /// <summary>
        /// スキル実行：ユニットモード
        /// 戻り値：実行スキル情報[モーダル/指令増減/スキル発動]
        /// </summary>
        /// <returns></returns>
        public List<string> SkillBattleUnit()
        {
            // Measures real time only for the debug log at the end.
            float time = Time.realtimeSinceStartup;
            // 戻り値用リスト
            List<string> returns = new List<string>();
            InitiativeData inidat;
            // A two-slot cache: slot 0 holds the last acting division and slot 1 the last target
            // division. SkillBattleUnitProc reruns AllBattleCalcTimingSkillExecCalc only when a
            // division's index differs from its slot. The cache is rebuilt on every call.
            List<DivisionData> backDiv = DataSetDef.SetInitialize<DivisionData>(2);
            bool flgContinue = false;


            // ユニット化による初回ユニットアウトスキルチェック
            if (!ctrl.firstAttack)
            {
                // Added only on the first call, because ctrl.firstAttack then stays set.
                returns.Add("unitOut");
                ctrl.firstAttack = true;
            }


            // 先行順の師団・ユニット行動順リストが全終了するまで繰り返し
            while (currentInitiative < this.initiativeList.Count)
            {
                // 単一ユニットのターゲットを算出 ⇒ 攻撃スキルの実行
                CDebug.Logx(CDEnum.BTL, "ユニット戦闘");
                CDebug.Logx(CDEnum.BTL, "　　リスト：" + initiativeList.Count);
                CDebug.Logx(CDEnum.BTL, "　　進行中：" + currentInitiative);
                CDebug.Logx(CDEnum.BTL, "　初回攻撃：" + ctrl.firstAttack);
                // The cursor advances before the entry is processed, so an entry is consumed even
                // when its unit is dead or its action is stopped.
                inidat = initiativeList[currentInitiative++];
                CDebug.Logx(CDEnum.BTL, "行動勢力：" + inidat.side
                                  + "　行動師団：" + inidat.dIdx
                                  + "　行動ユニット：" + inidat.uIdx);
                CDebug.Logx(CDEnum.BTL, "自軍⇨敵軍リスト：" + string.Join("/", Player2EnemyTargetList.ConvertAll(a => { return a.ToString(); }).ToArray()));
                CDebug.Logx(CDEnum.BTL, "敵軍⇨自軍リスト：" + string.Join("/", Enemy2PlayerTargetList.ConvertAll(a => { return a.ToString(); }).ToArray()));

                // SkillBattleUnitProc sets flgContinue to true on entry and to false only at its
                // normal end. Early exits for stopped units therefore keep this loop going, while
                // a completed attack breaks out. As a result, each call carries out at most one
                // full attack. Dead units are skipped without calling the proc.
                if (!inidat.unit.DEATH)
                {
                    // 戻り値にリストを追加する
                    returns.AddRange(SkillBattleUnitProc(inidat, ref backDiv, ref flgContinue));
                    // メンテナンス用変数としてメソッド内でフラグの書き換えを行う
                    if (flgContinue)
                        continue;
                    else
                        break;
                }
            }

            // The end flag is set once the cursor has passed the last initiative entry.
            if (currentInitiative >= this.initiativeList.Count)
                unitBattleEndFlg = true;
            else
                unitBattleEndFlg = false;

            // Converts the start timestamp into elapsed seconds for the debug log.
            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, $"--[ラウンド累計処理時間：{time.ToString("0.00000")}]");

            return returns;
        }


        /// <summary>
        /// 単一のユニットバトルのみ実行
        /// </summary>
        /// <param name="inidat"></param>
        /// <returns></returns>
        public List<string> SkillBattleUnitProc(InitiativeData inidat, ref List<DivisionData> backDiv, ref bool flgContinue, bool flgCheckDamage = false)
        {
            // Used only for the elapsed-time debug log at the end.
            float time = Time.realtimeSinceStartup;
            List<string> returns = new List<string>();
            List<int> targetLoc = new List<int>() { -1, -1 };
            // Every early return below leaves this true, which tells SkillBattleUnit to move on to
            // the next initiative entry.
            flgContinue = true;

            // Timing skills for the acting division are recalculated only when the acting division
            // changes from the last one seen.
            if (inidat.div.index != backDiv[0].index)
            {
                AllBattleCalcTimingSkillExecCalc(inidat.div);
                backDiv[0] = inidat.div;
            }

            List<int> targetLoc2;
            List<DivisionData> calcDivs;
            List<UnitData> calcUnits;

            // With flgCheckDamage true, the provocation and target-list lookups are skipped and
            // targetLoc2 comes from SetInitialize instead.
            if (!flgCheckDamage)
            {
                #region いじられ顔（挑発行為スキル）
                // When CalcH104[0] is above 1 (for example 2), the H104 values and skill are
                // removed and a tag update is returned. The unit takes no other action this turn.
                // The tag slot is dIdx for side 0 and dIdx+3 otherwise.
                if (inidat.unit.work.CalcH104[0] > 1)
                {
                    inidat.unit.work.ClearH104();
                    inidat.unit.skills.skills.Del("H104");
                    returns.AddRange(exec.TagUpdate((inidat.side == 0 ? inidat.dIdx : inidat.dIdx + 3), inidat.unit, false));
                    return returns;
                }
                #endregion
                #region 思考停止・挑発判定
                CDebug.Logx(CDEnum.BTL, "挑発行為＆思考停止判定");
                // LocalLocation用（出力するときはKeyを指定させる）
                if (inidat.side == 0)
                {
                    // Side 0 logs the enemy-to-player list, but targetLoc2 below uses the acting
                    // side's own list, Player2EnemyTargetList for side 0.
                    CDebug.Logx(CDEnum.BTL, "敵軍 ⇨ 自軍の目標決定リスト数:" + Enemy2PlayerTargetList.Count + " > サイド内師団登録インデックス（0～2）：" + inidat.dIdx);
                    if (Enemy2PlayerTargetList.Count > inidat.dIdx)
                    {
                        targetLoc = ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx]);
                        CDebug.Logx(CDEnum.BTL, $"targetLoc.Count:{targetLoc.Count}   targetLoc[{string.Join("/", targetLoc.ConvertAll(a => { return a.ToString(); }).ToArray())}] ");
                    }
                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, "自軍 ⇨ 敵軍の目標決定リスト数:" + Player2EnemyTargetList.Count + " > サイド内師団登録インデックス（0～2）：" + inidat.dIdx);
                    if (Player2EnemyTargetList.Count > inidat.dIdx)
                    {
                        targetLoc = ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx]);
                        CDebug.Logx(CDEnum.BTL, $"targetLoc.Count:{targetLoc.Count}   targetLoc[{string.Join("/", targetLoc.ConvertAll(a => { return a.ToString(); }).ToArray())}] ");
                    }
                }

                // ここが攻撃されている師団
                targetLoc2 = inidat.side == 0 ? ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx]) : ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx]);

                #endregion
            }
            else
                targetLoc2 = DataSetDef.SetInitialize<int>(2);

            // Same cache check as above, using backDiv slot 1 and the target division.
            if (battleDivision[targetLoc2[0]].index != backDiv[1].index)
            {
                AllBattleCalcTimingSkillExecCalc(battleDivision[targetLoc2[0]]);
                backDiv[1] = battleDivision[targetLoc2[0]];
            }

            #region 専守防衛判定
            // This region only logs output and makes no decision.
            CDebug.Logx(CDEnum.BTL, "【専守防衛チェック】" + inidat.unit.unique);
            // 攻撃者が近接スキルＩ０１６＆ターゲットに遠隔無効が含まれている場合は攻撃中止
            CDebug.Logx(CDEnum.BTL, battleDivision[targetLoc2[0]].unique + ".遠隔無効：" + battleDivision[targetLoc2[0]].GetActiveSkills("遠隔無効"));
            CDebug.Logx(CDEnum.BTL, "<b> [" + inidat.side + "]　<" + inidat.unit.unitDatas.name + "> targetLoc2[0]=</b>" + targetLoc2[0]);
            #endregion

            #region 思考停止判定
            CDebug.Logx(CDEnum.BTL, $"【思考停止】{inidat.unit.work.CalcJ030[0]} / ");
            // 近距離のみ（J014）、かつ、距離効果無視スキルを持たない（I016）、かつ、向こうの師団が遠隔防衛スキル持ち（J002）→ユニット・スキル行動を行わない
            if (inidat.unit.work.CalcJ014[0] > 0 && inidat.unit.skills.skills.GetSkillIdActiveCount("I016") == 0 && CheckLongRanegAttack(inidat.unit, battleDivision[targetLoc2[0]]))
            {
                // The attack stops only if all of these hold: J014 is positive, I016 is inactive,
                // CheckLongRanegAttack returns true and CheckP010 returns true.
                if (CheckP010(inidat))
                {
                    CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}.専守防衛による攻撃停止</b></color>");
                    return returns;
                }
            }
            #endregion
            #region 魅了・凍結判定
            // Charm value 1 always stops the unit. Freeze (H114) and stop (H115) each stop it only
            // when Rand100(0) falls below their own constant.
            if (inidat.unit.work.CHECK_H106_1)
            {
                CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}魅了値１による攻撃停止</b></color>");
                return returns;
            }
            if (inidat.unit.work.CalcH114[0] > 0 && DataSetDef.Rand100(0) < DataSetDef.RAND_BATTLESKILLWORK_H114)
            {
                CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}凍結効果による攻撃停止</b></color>");
                return returns;
            }
            if (inidat.unit.work.CalcH115[0] > 0 && DataSetDef.Rand100(0) < DataSetDef.RAND_BATTLESKILLWORK_H115)
            {
                CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}停止効果による攻撃停止</b></color>");
                return returns;
            }
            #endregion
            #region 連続行動判定
            // 前回の行動者と同じかどうかの判定
            if (preAttackSide == inidat.side && preAttackDiv == inidat.dIdx && preAttackIndex == inidat.uIdx)
            {
                // The same side, division and unit acting again counts as a follow-up attack. Any
                // other actor resets the trackers, sets attackCount back to 1 and clears 範囲無効.
                attackCount++;
                CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}：同一キャラの攻撃({attackCount.ToString()})</b></color>");
            }
            else
            {
                preAttackDiv = inidat.dIdx;
                preAttackIndex = inidat.uIdx;
                preAttackSide = inidat.side;
                attackCount = 1;
                範囲無効 = false;
            }


            // 追撃時、確率追撃スキル（I013）が消去されている場合は攻撃停止
            if (attackCount > 1 && inidat.unit.work.CalcI013[0] > 0 && inidat.unit.skills.skills.GetSkillIdActive("I013").Count == 0)
            {
                // A follow-up by a unit that had I013 stops once I013 is no longer active.
                CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}嘘による確率追撃消去中につき攻撃停止({attackCount.ToString()})</b></color>");
                return returns;
            }
            #endregion
            #region 攻撃対象決定
            calcDivs = new List<DivisionData>();
            calcUnits = new List<UnitData>();

            // Passive1 assist skills for the ラウンド, ラウンド継続 and 開幕ラウンド継続 timings run again on every
            // unit action, across all enabled divisions.
            for (int i = 0; i < battleDivision.Count; i++)
            {
                // 無効フラグが立ってる場合は飛ばす
                if (!battleDivision[i].ENABLE)
                    continue;

                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1,
                                                      SkillBase.SkillTiming.
ラウンド);
                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1,
                                                      SkillBase.SkillTiming.
ラウンド継続);
                battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1,
                                                      SkillBase.SkillTiming.
開幕ラウンド継続);
            }




            // ターゲット変更
            // Player2EnemyTarget、Enemy2PlayerTargetの0番目は師団 をここに入力するための変数

            if (inidat.side == 0)
                CDebug.Logx(CDEnum.BTL, $"【自軍目標】 {Player2EnemyTarget[0]}組{Player2EnemyTarget[1]}番");
            else
                CDebug.Logx(CDEnum.BTL, $"【敵軍目標】 {Enemy2PlayerTarget[0]}組{Enemy2PlayerTarget[1]}番");

            // 初回攻撃時、または、軍団スキル所持者の場合は対象の変更は行われない
            if (attackCount == 1 || inidat.unit.work.CalcI005[0] == 0)
            {
                // Retargeting is done only on a follow-up (attackCount above 1) by a unit with a
                // nonzero CalcI005. Every other case keeps the standard target from Set2Target.
                Set2Target((DataSetDef.ENUM_BATTLE_SIDE)(inidat.side == 0 ? 0 : 1), inidat.dIdx);
            }
            else
            {
                // 軍団スキル（I005）が消去されている場合は攻撃停止
                if (inidat.unit.skills.skills.GetSkillIdActive("I005").Count == 0)
                {
                    // A follow-up that relies on I005 stops if I005 is no longer active.
                    CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>{inidat.unit.unique}嘘による軍団消去中につき攻撃停止</b></color>");
                    return returns;
                }

                // On a follow-up, the target division index moves up by one and wraps to 0.
                // Example: with 3 divisions, 2 becomes 3 and then 0. ChangeTarget then picks the
                // unit slot inside that division.
                if (inidat.side == 0)
                {
                    // ターゲットを変更する師団（一週するまでは交代可能な師団に切り替えるが、敵の数が足りない場合はもう残ってない師団へ攻撃対象を切り替える）
                    if (attackCount > 1)
                        Player2EnemyTarget[0]++;

                    if (Player2EnemyTarget[0] >= BTL_Enemy_Count)
                        Player2EnemyTarget[0] = 0;

                    // ターゲットを変更する組（0～2ユニット時のみ）
                    Player2EnemyTarget[1] = BTL_Enemy[Player2EnemyTarget[0]].ChangeTarget(Player2EnemyTarget[1]);
                    CDebug.Logx(CDEnum.BTL, $"【自軍目標】 {Player2EnemyTarget[0]}組{Player2EnemyTarget[1]}番");
                }
                else
                {
                    // ターゲットを変更する師団（一週するまでは交代可能な師団に切り替えるが、敵の数が足りない場合はもう残ってない師団へ攻撃対象を切り替える）
                    if (attackCount > 1)
                        Enemy2PlayerTarget[0]++;

                    if (Enemy2PlayerTarget[0] >= BTL_Player_Count)
                        Enemy2PlayerTarget[0] = 0;

                    // ターゲットを変更する組（0～2ユニット時のみ）
                    Enemy2PlayerTarget[1] = BTL_Player[Enemy2PlayerTarget[0]].ChangeTarget(Enemy2PlayerTarget[1]);
                    CDebug.Logx(CDEnum.BTL, $"【敵軍目標】 {Enemy2PlayerTarget[0]}組{Enemy2PlayerTarget[1]}番");
                }

            }

            // Takes the acting side's list and then the opposing list. The range flag is passed
            // only on a first attack, and only when 範囲無効 is already set.
            List<BattleSelectTarget> targetsDemo = battleDivision[inidat.gIdx].SetSelectTarget(inidat.uIdx,
                                                                                          inidat.side == 0 ? BTL_Player : BTL_Enemy,
                                                                                          inidat.side == 1 ? BTL_Player : BTL_Enemy,
                                                                                          (inidat.side == 1 ? Enemy2PlayerTarget[0] : Player2EnemyTarget[0]),
                                                                                          (inidat.side == 1 ? Enemy2PlayerTarget[1] : Player2EnemyTarget[1]),
                                                                                          true,
                                                                                          (attackCount == 1 && 範囲無効));

            // The first target flagged flgJ007 marks the action as a range attack. That overrides
            // the I005 army handling below.
            for (int b = 0; b < targetsDemo.Count; b++)
            {
                CDebug.Logx(CDEnum.BTL, $"最終ターゲット：{targetsDemo[b].divNo}組.[{string.Join(",", targetsDemo[b].unitNo.ConvertAll(a => { return a.ToString(); }).ToArray())}]番");

                // スキルＪ００７のターゲット選択方法は範囲攻撃とみなす（スキルＦ００６が発動しない）
                if (targetsDemo[b].flgJ007)
                {
                    // I005が発動していても範囲攻撃は適応する
                    範囲無効 = true;
                    break;
                }

            }

            #endregion
            #region 軍団攻撃処理
            // Once set below, tempDiv is used only in the log before the attack.
            DivisionData tempDiv;

            // 軍団攻撃の場合、target[0]に設定されてる師団とユニットをTargetに設定する
            if (inidat.unit.skills.skills.GetSkillIdActive("I005").Count > 0 && !範囲無効)
            {
                // 要はtarget[0]に設定されてる師団とユニットをPlayer2EnemyTarget[0][1]に設定するということ
                CDebug.Logx(CDEnum.BTL, "// 軍団攻撃の場合、target[0]に設定されてる師団とユニットをTargetに設定する");

                if (inidat.side == 0)
                {
                    List<UnitData> tempUnits = targetsDemo[0].GetTargetUnitData(BTL_Player, BTL_Enemy, out tempDiv);

                    // ターゲットを再定義する
                    Player2EnemyTarget[0] = GetDivisionLocation(tempDiv);
                    Player2EnemyTarget[1] = tempUnits[0].location;
                    CDebug.Logx(CDEnum.BTL, $"【自軍目標】 {Player2EnemyTarget[0]}組{Player2EnemyTarget[1]}番");
                }
                else
                {
                    List<UnitData> tempUnits = targetsDemo[0].GetTargetUnitData(BTL_Enemy, BTL_Player, out tempDiv);

                    // ターゲットを再定義する
                    Enemy2PlayerTarget[0] = GetDivisionLocation(tempDiv);
                    Enemy2PlayerTarget[1] = tempUnits[0].location;
                    CDebug.Logx(CDEnum.BTL, $"【敵軍目標】 {Enemy2PlayerTarget[0]}組{Enemy2PlayerTarget[1]}番");
                }
            }
            else if (inidat.side == 0)
            {
                tempDiv = BTL_Enemy[Player2EnemyTarget[0]];
            }
            else
            {
                tempDiv = BTL_Player[Enemy2PlayerTarget[0]];
            }
            #endregion

            // 戦闘モーダルを表示する[出力先Ⅰ]
            returns.Insert(0, "modal");


            // 声援フラグの中に、本当の攻撃対象、攻撃開始スキルフラグを入れる
            targetsDemo[0].SetToBattleSelectTarget(inidat.side, BTL_Player, BTL_Enemy, ref calcDivs, ref calcUnits, false);
            // Set from the first selection target before the attack skills run.
            先陣の誉 = targetsDemo[0].flgJ031;
            // 吸収スキルを再計算するとあれなので
            this.barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);
            CDebug.Logx(CDEnum.BTL, " --ラウンド攻撃実行--.かばう目標：" + tempDiv.work.targetBackUp +
                                                      " かばうスキル：" + tempDiv.work.changeTargetSkill);

            // ユニット攻撃
            inidat.unit.work.ClearI018I022();
            // The I018–I022 values are cleared just before the attack skills run, so they reflect
            // only this attack.
            returns.AddRange(inidat.unit.skills.skills.BattleUnitSkillExecCalc(battleDivision[inidat.gIdx], calcDivs, inidat.unit, calcUnits));

            CDebug.Logx(CDEnum.BTL, "バリアダメージ：" + string.Join("/", barrierAbsorption.ConvertAll<string>(a => { return a.ToString(); }).ToArray()));



            // タグの設定処理
            List<int> modifyTag = DataSetDef.SetInitialize<int>(2, -1);
            // modifyTag holds the player-side slot first and the enemy-side slot second. Which of
            // the two gets the actor's gIdx depends on the actor's DOMINIONS.
            if (battleDivision[inidat.gIdx].DOMINIONS == 0)
            {
                modifyTag[0] = inidat.gIdx;
                modifyTag[1] = GetDivisionLocation(calcDivs[0], false);
            }
            else
            {
                modifyTag[0] = GetDivisionLocation(calcDivs[0], false);
                modifyTag[1] = inidat.gIdx;
            }
            returns.AddRange(exec.SetFieldTag(modifyTag));

            // currentInitiative − 1 is the entry that SkillBattleUnit has just consumed.
            if (tagTestCtrl.initiative)
                ViewInitiativeList(currentInitiative - 1);
            // "lastAttack" is added only when the list is exhausted. "restore" is always added at
            // the normal end.
            if (currentInitiative >= this.initiativeList.Count)
                returns.Add("lastAttack");

            returns.Add("restore");

            if (currentInitiative >= this.initiativeList.Count)
                unitBattleEndFlg = true;
            else
                unitBattleEndFlg = false;

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, $"--[単一ラウンド処理時間：{time.ToString("0.00000")}]");

            // Cleared only here, which makes SkillBattleUnit stop after this completed attack.
            flgContinue = false;
            return returns;
        }



        /// <summary>
        /// Builds one rich-text line per initiative entry. The entry at index no is red, bold,
        /// marked with an arrow and size 17. Entries before it are white, and later entries use
        /// their side's color. The status checks override that color in order, and the last match
        /// wins, so dead units always show gray.
        /// </summary>
        public void ViewInitiativeList(int no)
        {
            StringBuilder sb = new StringBuilder();
            string color;
            string selecting_s;
            string selecting_e;
            string range_s;
            string range_e;

            for (int i = 0; i < initiativeList.Count; i++)
            {

                // カーソル選択ユニットの色と、残存ユニットの色は別にしたい
                if (i == no)
                {
                    color = "red";
                    selecting_s = "<b>→";
                    selecting_e = "</b>";
                    range_s = "<size=17>";
                    range_e = "</size>";
                }
                else
                {
                    color = (initiativeList[i].side == 1) ? "#bfff7f" : "#7fbfff";
                    color = (no > i) ? "#ffffff" : color;
                    selecting_s = "";
                    selecting_e = "";
                    range_s = "";
                    range_e = "";
                }

                if (initiativeList[i].unit.work.CHECK_H104_1)
                    color = "#ffff00";
                if (initiativeList[i].unit.work.CHECK_H104_2)
                    color = "#ffd700";

                if (initiativeList[i].unit.work.CHECK_H106_1)
                    color = "#db7093";
                if (initiativeList[i].unit.work.CHECK_H106_2)
                    color = "#ff69b4";

                if (initiativeList[i].unit.work.CHECK_H114)
                    color = "#00ced1";

                if (initiativeList[i].unit.work.CHECK_H115)
                    color = "#6a5acd";

                if (initiativeList[i].unit.DEATH)
                    color = "#cccccc";

                sb.Append($"{range_s}{selecting_s}<color={color}>{ i:00}順.{ (initiativeList[i].side == 0 ? "自軍" : "敵軍")}側{ initiativeList[i].dIdx}組{initiativeList[i].uIdx}番　値:{initiativeList[i].value:000}　【{ initiativeList[i].unit.unique}(N:{ initiativeList[i].unit.HP }/M:{initiativeList[i].unit.MAXHPBATTLE})】</color>{selecting_e}{range_e}\n");
            }
            this.tagTestCtrl.initiativeView.text = sb.ToString();
        }


        /// <summary>
        /// Reads the shared attUnit, defUnit, attDivDat and defDivDat fields. Defender status
        /// (H104_2, H106, H114 or H115) and attacker I016 block a counter first. A ranged attacker
        /// (I011/I012) can be countered only if the defending division has J002, or if the defender
        /// has I012 and the attacking division lacks J002. Melee attacks can always be countered.
        /// </summary>
        public bool CheckCounter()
        {
            // 最後に反撃制限（防御側恐怖・魅了・凍結・停止）
            if (defUnit.work.CHECK_H104_2 || defUnit.work.CHECK_H106 || defUnit.work.CHECK_H114 || defUnit.work.CHECK_H115)
                return false;

            // 反撃無効を所持で不可（I016）
            if (attUnit.skills.skills.GetSkillIdActiveCount("I016") > 0)
                return false;

            // 攻撃側が遠隔攻撃（I011/I012）の場合の反撃判定
            if (attUnit.skills.skills.GetSkillIdActiveCount("I011") > 0 || attUnit.skills.skills.GetSkillIdActiveCount("I012") > 0)
            {
                // 防御側師団が遠隔防衛スキル（J002）を持っている場合は反撃可
                if (defDivDat.GetActiveSkills("J002") > 0)
                    return true;

                // 防御側が遠隔攻撃（I012）持ちで、攻撃側師団が遠隔防衛スキル（J002）を持たない場合は反撃可
                if (defUnit.skills.skills.GetSkillIdActiveCount("I012") > 0)
                    if (attDivDat.GetActiveSkills("J002") == 0)
                        return true;

                // A ranged attack that meets neither condition above can't be countered.
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
