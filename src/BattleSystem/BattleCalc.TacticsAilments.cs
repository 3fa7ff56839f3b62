/*
 * Applies tactics-type skills and army-wide opening or continuous damage, using the shared
 * BTL_Player and BTL_Enemy division lists and the per-side target lists. TacticsAilment picks
 * targets through SetSelectTarget and checks each unit against resistance values, guard skills and
 * excluded tribes. It records an ailment as an added skill plus a work.ailment flag, or for 治療付与
 * heals its own side. SkillExecEndDawnSuper amplifies the skill value once with CalcAmplification,
 * then derives damage, reflection and absorption per opposing unit, using CalcReductions instead
 * when invalid is true. Results build up in work fields such as BattleDamages rather than HP.
 */
using DataSet;
using MyStringExtension;
using SkillConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    ///     作戦系スキルの提供クラス
    /// </summary>
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        ///     作戦系での「効果対象から異常が治った師団」向けの戦闘処理【作戦】系スキル・状態異常
        /// </summary>
        /// <param name="divFrom">スキル発動師団インスタンス</param>
        /// <param name="unitFrom">スキル発動ユニットインスタンス</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">スキル値</param>
        /// <param name="target">スキル効果範囲</param>
        /// <param name="index">スキル発動者ユニット</param>
        /// <param name="tribes">スキル効果対象互い排他の種族</param>
        public string TacticsAilment(DivisionData divFrom, UnitData unitFrom, string id, string name, int power,
            string target, int index, SkillBase.SkillTiming timing, params string[] tribes)
        {
            // The caster division's location is used as an index into Player2EnemyTargetList or
            // Enemy2PlayerTargetList below, so it must be a valid index for those lists.
            int divisionLocation = GetDivisionLocation(divFrom);
            // The switch matches on the name returned here. A name that maps to none of the cases
            // does nothing, and the method returns "異常".
            name = GetTacticsAilmentName(name);
            // The returned label stays "異常" for every ailment case and for unmatched names; only
            // 治療付与 replaces it.
            string rScanPanelStr = "異常";
            switch (name)
            {
                case "毒化攻撃":
                case "麻痺攻撃":
                case "呪の一撃":
                case "解除攻撃":
                case "凍結攻撃":
                    List<DivisionData> ary_div;
                    List<DivisionData> ary_enemy;
                    // DOMINIONS 0 marks the player side. The caster's own side goes into ary_div
                    // and the opposing side into ary_enemy, and both are passed to SetSelectTarget
                    // and GetTargetUnitData in that order.
                    ary_div = divFrom.DOMINIONS == 0 ? BTL_Player : BTL_Enemy;
                    ary_enemy = divFrom.DOMINIONS == 0 ? BTL_Enemy : BTL_Player;

                    // Both target coordinates come from the caster's entry in the target list. The
                    // quotient by DIVISIONDATASET_DIVS is the first, reduced by 3 for the player
                    // side only, and the remainder is the second. For example, an entry of 4 ×
                    // DIVISIONDATASET_DIVS + 1 gives 1 for a player caster, or 4 for an enemy
                    // caster, with a remainder of 1.
                    List<BattleSelectTarget> targets_ailment = divFrom.SetSelectTarget(ary_div, ary_enemy, target, divisionLocation, index,
                        divFrom.DOMINIONS == 0 ? (Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS) - 3 : Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS,
                        divFrom.DOMINIONS == 0 ? Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS : Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS, timing);

                    for (int ij = 0; ij < targets_ailment.Count; ij++)
                    {
                        // Each selected target yields its units and, through the out parameter,
                        // the division they belong to. That division's work data is read for
                        // resistance below.
                        List<UnitData> enemy_units = targets_ailment[ij].GetTargetUnitData(ary_div, ary_enemy, out DivisionData enemyDivision);

                        // One division-wide resistance value is computed per target division. Any
                        // non-zero value blocks these five ailments for every unit in that
                        // division.
                        int antiAilment = GetAntiAilment(name, enemyDivision.work);

                        for (int ik = 0; ik < enemy_units.Count; ik++)
                        {
                            bool isBerserk = false;
                            // Only 解除攻撃 is stopped by an active 狂戦士化 on the target; the other four
                            // ailments in this group ignore it.
                            if (name == "解除攻撃" && enemy_units[ik].skills.skills.GetSkillNameActiveCount("狂戦士化") > 0)
                            {
                                isBerserk = true;
                            }

                            // Every condition must hold for the ailment to apply. The unit's
                            // CalcG006 plus CalcJ034 at the JUST slot must be zero, and so must
                            // the division's CalcG005 and the division resistance. The case must
                            // not be a berserk one, and the unit's tribe must match none of
                            // tribes. A single positive value in any of these means no skill is
                            // added and no flag is set.
                            if (enemy_units[ik].work.CalcG006[(int)DataSetDef.TIMING.JUST] + enemy_units[ik].work.CalcJ034[(int)DataSetDef.TIMING.JUST] == 0 &&
                                enemyDivision.work.CalcG005[(int)DataSetDef.TIMING.JUST] == 0 && antiAilment == 0 &&
                                !isBerserk &&
                                !enemy_units[ik].tribe.NTCompareStr(tribes))
                            {
                                // The ailment is added under the skill ID mapped from the name.
                                // The array carries power, an empty skill reference, the caster's
                                // location, the caster's side and SkillBase.MAXCOUNT.
                                enemy_units[ik].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name],
                                      new int[] { power, (int)SKILLID.None, unitFrom.location, divFrom.DOMINIONS,
                                          SkillBase.MAXCOUNT });
                                // work.ailment is set only together with the added skill, marking
                                // this unit as having received an ailment in this pass.
                                enemy_units[ik].work.ailment = true;
                            }
                        }
                    }
                    break;
                case "封印攻撃":
                case "停止攻撃":
                    // Side selection and target derivation are the same as in the first group. The
                    // list variables declared there are reused because all cases share one switch
                    // scope.
                    ary_div = divFrom.DOMINIONS == 0 ? BTL_Player : BTL_Enemy;
                    ary_enemy = divFrom.DOMINIONS == 0 ? BTL_Enemy : BTL_Player;

                    List<BattleSelectTarget> targets_ailment2 = divFrom.SetSelectTarget(ary_div, ary_enemy, target, divisionLocation, index,
                        divFrom.DOMINIONS == 0 ? (Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS) - 3 : Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS,
                        divFrom.DOMINIONS == 0 ? Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS : Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS, timing);

                    for (int ik = 0; ik < targets_ailment2.Count; ik++)
                    {
                        List<UnitData> enemy_units = targets_ailment2[ik].GetTargetUnitData(ary_div, ary_enemy, out DivisionData enemyDivision);

                        for (int ij = 0; ij < enemy_units.Count; ij++)
                        {
                            // 勇猛果敢 shields only against 封印攻撃; 停止攻撃 still applies to units that
                            // hold it. Units skipped here are not logged.
                            if (!(name == "封印攻撃" && enemy_units[ij].skills.skills.GetSkillNameActiveCount("勇猛果敢") > 0))
                            {
                                CDebug.Logx(CDEnum.SKILL, $" ターゲット師団 : {enemyDivision.unique}  ターゲットユニット : [{enemy_units[ij]}] {enemy_units[ij].unique}");
                                // Unlike the first group, neither the division's CalcG005 nor a
                                // GetAntiAilment resistance is checked. Only the unit's CalcG006
                                // plus CalcJ034 and the tribe exclusion decide.
                                if (enemy_units[ij].work.CalcG006[(int)DataSetDef.TIMING.JUST] + enemy_units[ij].work.CalcJ034[(int)DataSetDef.TIMING.JUST] == 0 &&
                                    !enemy_units[ij].tribe.NTCompareStr(tribes))
                                {
                                    // The parameter layout is the same as in the first group:
                                    // power, caster location, caster side and MAXCOUNT.
                                    enemy_units[ij].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name],
                                        new int[] { power, (int)SKILLID.None, unitFrom.location, divFrom.DOMINIONS,
                                            SkillBase.MAXCOUNT });
                                    enemy_units[ij].work.ailment = true;
                                }
                            }
                        }
                    }
                    break;
                case "魅了攻撃":
                    ary_div = divFrom.DOMINIONS == 0 ? BTL_Player : BTL_Enemy;
                    ary_enemy = divFrom.DOMINIONS == 0 ? BTL_Enemy : BTL_Player;

                    List<BattleSelectTarget> targets_ailment3 = divFrom.SetSelectTarget(ary_div, ary_enemy, target, divisionLocation, index,
                        divFrom.DOMINIONS == 0 ? (Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS) - 3 : Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS,
                        divFrom.DOMINIONS == 0 ? Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS : Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS, timing);

                    for (int ij = 0; ij < targets_ailment3.Count; ij++)
                    {
                        List<UnitData> enemy_units = targets_ailment3[ij].GetTargetUnitData(ary_div, ary_enemy, out DivisionData enemyDivision);

                        for (int ik = 0; ik < enemy_units.Count; ik++)
                        {
                            CDebug.Logx(CDEnum.SKILL, $"ターゲット師団 : {enemyDivision.unique} ターゲットユニット : [{enemy_units[ik]}] {enemy_units[ik].unique}");
                            // Charm is refused when the unit's CalcG006 plus CalcJ034 is non-zero,
                            // or when it has 思考停止, 狂戦士化 or 勇猛果敢 active. It is also refused when
                            // the unit's tribe is excluded. No division-level check applies.
                            if (enemy_units[ik].work.CalcG006[(int)DataSetDef.TIMING.JUST] + enemy_units[ik].work.CalcJ034[(int)DataSetDef.TIMING.JUST] == 0 &&
                                   enemy_units[ik].skills.skills.GetSkillNameActiveCount("思考停止") == 0 &&
                                   enemy_units[ik].skills.skills.GetSkillNameActiveCount("狂戦士化") == 0 &&
                                   enemy_units[ik].skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 &&
                                   !enemy_units[ik].tribe.NTCompareStr(tribes))
                            {

                                // Only a caster and target of opposite tribes, 男 and 女, get the
                                // named charm. Same-sex pairs, and pairs where either unit has
                                // neither tribe, fall to the else branch.
                                if ((unitFrom.tribe.NTCompareStr("男") && enemy_units[ik].tribe.NTCompareStr("女")) ||
                                   (unitFrom.tribe.NTCompareStr("女") && enemy_units[ik].tribe.NTCompareStr("男")))
                                {
                                    enemy_units[ik].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name],
                                        new int[] { power, (int)SKILLID.None, unitFrom.location, divFrom.DOMINIONS,
                                            SkillBase.MAXCOUNT });
                                    enemy_units[ik].work.ailment = true;
                                }
                                else
                                {
                                    // For a pair that does not match, H104 is added with the
                                    // single value 1 instead of the five-value array. The unit is
                                    // still flagged with work.ailment.
                                    enemy_units[ik].skills.AddSkillsId("H104",
                                        new int[] { 1 });
                                    enemy_units[ik].work.ailment = true;
                                }
                            }
                        }
                    }
                    break;
                // This case acts only on the caster's own side, and ignores target, index and
                // tribes.
                case "治療付与":
                    ary_div = divFrom.DOMINIONS == 0 ? BTL_Player : BTL_Enemy;

                    for (int ij = 0; ij < ary_div.Count; ij++)
                    {
                        // Divisions for which CheckUnit() returns 0 are skipped entirely, so they
                        // get neither the G005 skill nor any cure flag.
                        if (ary_div[ij].CheckUnit() != 0)
                        {
                            for (int k = 0; k < ary_div[ij].unit.Count; k++)
                            {
                                if (ary_div[ij].CheckAlive(k))
                                {
                                    // G005 is granted with count 1 to the first alive unit found,
                                    // and the break limits it to one unit per division. If no unit
                                    // is alive, nothing is granted, but the ailment clearing below
                                    // still runs.
                                    ary_div[ij].unit[k].skills.AddSkillsId("G005",
                                        new int[] { power, (int)SKILLID.None, unitFrom.location, divFrom.DOMINIONS, 1 }).SetCount(1);

                                    // 一人隊員に当たったら治療は終わり
                                    break;
                                }
                            }


                            // DelAilment2All returns one bool per unit, in the same order as unit,
                            // and each is copied into that unit's cure flag. The list must be at
                            // least as long as unit for the loop below.
                            List<bool> ary = ary_div[ij].DelAilment2All();

                            for (int k = 0; k < ary_div[ij].unit.Count; k++)
                            {
                                if (ary_div[ij].CheckUnit(k))
                                {
                                    // Units for which CheckUnit(k) is false keep whatever cure
                                    // value they already had.
                                    ary_div[ij].unit[k].work.cure = ary[k];
                                }
                            }
                            // The division is flagged as cured whether or not any unit had an
                            // ailment removed.
                            ary_div[ij].work.cure = true;
                        }
                    }
                    rScanPanelStr = "治療";
                    // The "治" panel entry is registered at most once per side, so repeated casts
                    // leave its stored value at 1.
                    if (!tacticsEffectPanel[divFrom.DOMINIONS].ContainsKey("治"))
                    {
                        tacticsEffectPanel[divFrom.DOMINIONS].Add("治", 1);
                    }

                    break;
            }
            return rScanPanelStr;
        }

        /// <summary>
        ///     作戦系での終了時行動処理を処理する
        /// </summary>
        public string ResetRound()
        {
            string rScanPanelStr = "Ｒ終了";
            // Setting the cursor to initiativeList.Count places it one past the last entry of the
            // initiative list. theWorld is raised at the same time, and "Ｒ終了" is returned as the
            // panel label.
            currentInitiative = initiativeList.Count;
            theWorld = true;
            return rScanPanelStr;
        }

        /// <summary>
        ///    開幕継続スキル増幅効果
        /// </summary>
        /// <param name="unitFrom">スキル発動ユニットインスタンス</param>
        /// <param name="power">スキル値</param>
        /// <param name="id">スキルID</param>
        /// <returns>結果</returns>
        private int CalcAmplification(UnitData unitFrom, int power, string id)
        {
            // The caster's CalcC001_2 at the JUST slot is a percentage bonus that applies to every
            // skill ID.
            DOUBLE amplificationValue1 = unitFrom.work.CalcC001_2[(int)DataSetDef.TIMING.JUST] / 100.0;
            // The CalcC004_2 percentage is added only when the ID is in POISONACID_SKILL_ID;
            // otherwise it contributes 0.
            DOUBLE amplificationValue2 = (ExtraConstants.POISONACID_SKILL_ID.Contains(id) ? unitFrom.work.CalcC004_2[(int)DataSetDef.TIMING.JUST] / 100.0 : 0);

            // Both bonuses are added to a base of 1, and the product is truncated. For example,
            // power 30 with C001_2 at 20 and C004_2 at 10 gives 30 × 1.3 = 39 for a poison or acid
            // ID, and 30 × 1.2 = 36 for any other ID.
            power = (int)(power * ((DOUBLE)1f + amplificationValue1 + amplificationValue2));
            CDebug.Logx(CDEnum.SKILL, $"　【増幅効果】　スキル値＋：{power}  {unitFrom.unique}の増幅値[ C001 = {amplificationValue1} & C004 = {amplificationValue2} ]");

            return power;
        }

        /// <summary>
        ///    開幕継続スキル低減効果
        /// </summary>
        /// <param name="dd">師団</param>
        /// <param name="ud">ユニット</param>
        /// <param name="id">被スキルID</param>
        /// <param name="dm">ダメージ</param>
        /// <returns>結果</returns>
        private int CalcReductions(DivisionData dd, UnitData ud, string id, DOUBLE dm)
        {
            // The reduction is a fraction summed from the sources below. An ID in both the poison
            // and acid sets collects both groups, and an ID in neither set just has dm truncated.
            DOUBLE reduction = (DOUBLE)0f;

            //毒系
            if (ExtraConstants.POISON_SKILL_ID.Contains(id))
            {
                //毒系抗体
                if (ud.work.CalcE009[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    // Each antibody value is a percentage, so a value of 30 adds 0.3.
                    reduction += ud.work.CalcE009[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　毒系抗体による減算:" + reduction);
                }

                //腐敗の繭
                if (ud.work.CalcC004_2[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    // CalcC004_2 is the same field that CalcAmplification reads on the caster.
                    // Here it is read on the defending unit, and it counts for both poison and
                    // acid.
                    reduction += ud.work.CalcC004_2[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　腐敗の繭による減算:" + reduction);
                }

                //万能抗体
                if (ud.work.CalcE011[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    reduction += ud.work.CalcE011[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　万能抗体による減算:" + reduction);
                }

                //解毒治療の効果（被）
                if (dd.GetActiveSkills(new string[] { "G001" }) > 0)
                {
                    // An active G001 on the defending division adds a flat 0.5, regardless of the
                    // unit's own values.
                    reduction += 0.5;
                    CDebug.Logx(CDEnum.SKILL, "　解毒治療による効果半減(+0.5)：" + reduction);
                }
            }

            //酸系          
            if (ExtraConstants.ACID_SKILL_ID.Contains(id))
            {
                //酸系抗体
                if (ud.work.CalcE010[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    reduction += ud.work.CalcE010[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　酸系抗体による減算:" + reduction);
                }

                //腐敗の繭
                if (ud.work.CalcC004_2[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    reduction += ud.work.CalcC004_2[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　腐敗の繭による減算:" + reduction);
                }

                //万能抗体
                if (ud.work.CalcE011[(int)DataSetDef.TIMING.JUST] > 0)
                {
                    reduction += ud.work.CalcE011[(int)DataSetDef.TIMING.JUST] / 100.0;
                    CDebug.Logx(CDEnum.SKILL, "　万能抗体による減算:" + reduction);
                }

                // 削減治療の効果（被）
                if (dd.GetActiveSkills(new string[] { "G004" }) > 0)
                {
                    // In the acid group, an active G004 on the division adds the same flat 0.5.
                    reduction += 0.5;
                    CDebug.Logx(CDEnum.SKILL, "　削減治療による効果半減(+0.5)：" + reduction);
                }
            }

            if (reduction > 0.0)
            {
                // The sum is capped at 1, so damage can drop at most to zero. For example, E009 at
                // 30, E011 at 40 and an active G001 sum to 1.2, which is capped to 1 and removes
                // all damage.
                if (reduction > 1)
                {
                    reduction = (DOUBLE)1f;
                }


                CDebug.Logx(CDEnum.SKILL, $"　{ud.unique}の低減実行：{dm} - {dm} * {reduction} = {(int)(dm - (dm * reduction))}");
                // Only the truncated reduction is subtracted. For example, dm 101 with a reduction
                // of 0.5 removes (int)50.5 = 50, leaving 51.
                dm -= (int)(dm * reduction);


                // Clamps the result to zero so it is never negative.
                dm = dm < 0.0 ? (DOUBLE)0f : dm;
            }

            // The result is truncated to int; when there is no reduction, dm is only truncated.
            return (int)dm;
        }

        /// <summary>
        ///    対軍団上限時（指揮継続・副将継続）スキル後効果
        /// </summary>
        /// <param name="divFrom">スキル発動師団</param>
        /// <param name="index">スキル発動者が所属する師団個別</param>
        /// <param name="unitFrom">スキル発動ユニット</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">スキル値</param>
        /// <param name="invalid">無視性能判定用</param>
        /// <param name="str">無視種族</param>
        public void SkillExecEndDawnSuper(DivisionData divFrom, int index, SkillBase.SkillTiming timing, UnitData unitFrom, string id,
            string name, int power, bool invalid, params string[] str)
        {
            // 士気効果による使用不可の場合は効果を処理しない（判定不要の場合があるとのことなので対応）
            if (unitFrom.work.CHECK_H107)
            {
                // When CHECK_H107 is set, the skill has no effect at all: no damage, no panel
                // entry and no log.
                return;
            }

            // スキル効果発動可判定
            if (unitFrom.work.CHECK_H106_2)
            {
                // CHECK_H106_2 also stops the skill before any target or damage work.
                return;
            }
            CDebug.Logx(CDEnum.SKILL, $"開幕継続の<b>対軍団</b>スキル効果【{divFrom.unique}所属の{unitFrom.unique}が  [{id}:{name}] を発動 】");

            // Sides are chosen here by divFrom.PLAYER, whereas TacticsAilment chooses them by
            // DOMINIONS == 0.
            List<DivisionData> ary_div = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            List<DivisionData> ary_enemy = divFrom.PLAYER ? BTL_Enemy : BTL_Player;
            int nDivLocation = GetDivisionLocation(divFrom);

            if (nDivLocation <= DataSetDef.NONINDEX)
            {
            }
            else
            {
                ary_div[nDivLocation].GetDivsIndex(unitFrom.index);
            }
            // The attack coordinates filled in below are only written to the log. The reflection
            // coordinates are the ones passed to SetSelectTarget.
            int nSelectAtkDiv = DataSetDef.NONINDEX;
            int nSelectAtkLocal = DataSetDef.NONINDEX;
            int nSelectRefDiv = DataSetDef.NONINDEX;
            int nSelectRefLocal = DataSetDef.NONINDEX;

            if (divFrom.PLAYER)
            {
                // Set2Target fills Player2EnemyTarget for this division before its two entries are
                // read.
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, nDivLocation);

                nSelectAtkDiv = Player2EnemyTarget[0];                                              // 味方軍視点のターゲット軍
                nSelectAtkLocal = Player2EnemyTarget[1];                                            // 味方軍視点のターゲット軍に所属しているターゲット師団位置
                // The reflection coordinates default to -1, -1. They are converted from the
                // opposite side's list entry only when nDivLocation falls inside that list.
                List<int> divs = DataSetDef.SetInitialize(2, -1);     // 敵軍ターゲットリストから味方視点情報を取得
                if (nDivLocation < Enemy2PlayerTargetList.Count)
                {
                    divs = ConvertLocalLocation(Enemy2PlayerTargetList[nDivLocation], true); ;
                }
                nSelectRefDiv = divs[0];
                nSelectRefLocal = divs[1];

                CDebug.Logx(CDEnum.SKILL, $"【自軍攻撃側】 P2E ターゲットリスト[{nDivLocation}] = {Player2EnemyTargetList[nDivLocation]}");
                CDebug.Logx(CDEnum.SKILL, $"　攻撃用選択ターゲット：　攻撃目標敵軍師団：{nSelectAtkDiv}　攻撃目標敵軍番号：{nSelectAtkLocal}");       // 攻撃用のターゲット軍
                CDebug.Logx(CDEnum.SKILL, $"　反射用選択ターゲット：　反射目標敵軍師団：{nSelectRefDiv}　反射目標敵軍番号：{nSelectRefLocal}");       // 反射用のターゲット軍
            }
            else
            {
                // This mirrors the player branch: Set2Target fills Enemy2PlayerTarget, and the
                // reflection coordinates come from Player2EnemyTargetList.
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, nDivLocation);

                nSelectAtkDiv = Enemy2PlayerTarget[0];                                              // 敵軍視点のターゲット軍
                nSelectAtkLocal = Enemy2PlayerTarget[1];                                            // 敵軍視点のターゲット軍に所属しているターゲット師団位置                                                                                                    
                List<int> divs = DataSetDef.SetInitialize(2, -1);     // 味方軍ターゲットリストから敵軍視点情報を取得
                if (nDivLocation < Player2EnemyTargetList.Count)
                {
                    divs = ConvertLocalLocation(Player2EnemyTargetList[nDivLocation], true);
                }
                nSelectRefDiv = divs[0];
                nSelectRefLocal = divs[1];

                CDebug.Logx(CDEnum.SKILL, $"【敵軍攻撃側】 E2P ターゲットリスト[{nDivLocation}] = {Enemy2PlayerTargetList[nDivLocation]}");
                CDebug.Logx(CDEnum.SKILL, $"　攻撃用選択ターゲット：　攻撃目標敵軍師団：{nSelectAtkDiv}　攻撃目標敵軍番号：{nSelectAtkLocal}");       // 攻撃用のターゲット軍
                CDebug.Logx(CDEnum.SKILL, $"　反射用選択ターゲット：　反射目標敵軍師団：{nSelectRefDiv}　反射目標敵軍番号：{nSelectRefLocal}");       // 反射用のターゲット軍
            }

            // The lists are passed in the reverse order from TacticsAilment, together with range
            // 敵全体 and the reflection coordinates. The result locates where reflected damage is
            // booked.
            List<BattleSelectTarget> targets = divFrom.SetSelectTarget(ary_enemy, ary_div,
                   DataSetDef.STR_EFFECT_TARGET[(int)DataSetDef.RANGE.敵全体] /* 発動範囲 */,
                   GetDivisionLocation(divFrom) /* 対象軍ロケーション */,
                   divFrom.GetDivsIndex(unitFrom.index) /* スキル発動軍 */,
                   nSelectRefDiv, nSelectRefLocal, timing);

            // Only the first target's units are used, and of those only index 0. Every reflected
            // hit from every opposing unit therefore lands on that one unit, so the list must be
            // non-empty.
            List<UnitData> dam_select_units = targets[0].GetTargetUnitData(ary_enemy, ary_div, out _);

            // Power is amplified once, before the loop, so every target is damaged from the same
            // amplified value.
            power = CalcAmplification(unitFrom, power, id);
            // The damage loop walks every opposing division and slot, independent of targets. A
            // slot is hit when its unit is alive and its tribe matches none of str.
            for (int i = 0; i < ary_enemy.Count; i++)
            {
                for (int j = 0; j < ary_enemy[i].divs.Count; j++)
                {
                    if (ary_enemy[i].CheckAlive(j)
                       && !ary_enemy[i].unit[j].tribe.NTCompareStr(str)/*無視種族判定*/)
                    {
                        CDebug.Logx(CDEnum.SKILL, "　＋＋＋ 攻撃対象：" + ary_enemy[i].unit[j].unique + " ＋＋＋");
                        // The skill ID is recorded in the caster's PanelEnv only once, however
                        // many units are hit.
                        if (unitFrom.work.PanelEnv.FindIndex(_ => _ == id) == -1)
                        {
                            unitFrom.work.PanelEnv.Add(id);
                        }

                        // Opening timing compares the caster's POW with the target's DEF; any
                        // other timing compares the caster's WIS with the target's WIS.
                        int nBasicCoefficient = timing == SkillBase.SkillTiming.開幕 ? unitFrom.POW - ary_enemy[i].unit[j].DEF : unitFrom.WIS - ary_enemy[i].unit[j].WIS;
                        CDebug.Logx(CDEnum.SKILL, $"　基礎ダメージパラメータ素値【{nBasicCoefficient}】");

                        // Half the difference, truncated toward zero, shifts a base of 100, and
                        // the result is then clamped between MIN_COEFF_START and MAX_COEFF_START.
                        // For example, POW 80 against DEF 50 gives 100 + 15 = 115, and a
                        // difference of -7 gives 100 + (-3) = 97, both before clamping.
                        int nCoefficient = 100 + (nBasicCoefficient / 2);
                        nCoefficient = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, nCoefficient));

                        if (timing == SkillBase.SkillTiming.開幕)
                        {
                            CDebug.Logx(CDEnum.SKILL, $"　開幕ダメージ係数：{nCoefficient} = 100 + ({unitFrom.unique}.攻撃：{unitFrom.POW} - {ary_enemy[i].unit[j].unique}[{j}].防御：{ary_enemy[i].unit[j].DEF}) / 2");
                        }
                        else
                        {
                            CDebug.Logx(CDEnum.SKILL, $"　継続ダメージ係数：{nCoefficient} = 100 + ({unitFrom.unique}.知力：{unitFrom.WIS} - {ary_enemy[i].unit[j].unique}[{j}].知力：{ary_enemy[i].unit[j].WIS}) / 2");
                        }

                        // Base damage is a percentage of the caster's HP, scaled by the
                        // coefficient and truncated. For example, HP 1000, power 20 and
                        // coefficient 115 give 1000 × 20 / 100 × 115 / 100 = 230.
                        DOUBLE dam = (int)(unitFrom.HP * power / 100.0 * nCoefficient / 100.0);
                        CDebug.Logx(CDEnum.SKILL, $"　基礎ダメージ：{dam} = {unitFrom.unique}.HP:{unitFrom.HP} * power:{power} / 100 * ダメージ係数：{nCoefficient / 100.0f}");

                        int refDam = 0;
                        // When invalid is false, the target's resist, reflect and absorb
                        // percentages apply. When it is true, those are skipped and only the
                        // poison and acid reductions from CalcReductions apply.
                        if (!invalid)
                        {
                            if (timing == SkillBase.SkillTiming.開幕)
                            {
                                CDebug.Logx(CDEnum.SKILL, "　### 開幕軽減効果 ###");

                                // Reflection is computed from the undiminished damage, so 230
                                // damage with E007_2 at 10 reflects 23.
                                refDam = (int)(dam * (ary_enemy[i].unit[j].work.CalcE007_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                CDebug.Logx(CDEnum.SKILL, $"　・反射効果　ダメージ：{refDam} 反射値:{ary_enemy[i].unit[j].work.CalcE007_2[(int)DataSetDef.TIMING.JUST]}");

                                // The absorbed amount is also taken from the undiminished damage,
                                // and it is added to both the unit's and its division's totals.
                                var absorbed = (int)(dam * (ary_enemy[i].unit[j].work.CalcE008_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                ary_enemy[i].unit[j].work.Absorption = ary_enemy[i].unit[j].work.Absorption + absorbed;
                                // This adds only this hit's absorbed share to the division.
                                ary_enemy[i].work.Absorption += absorbed;
                                CDebug.Logx(CDEnum.SKILL, $"　・吸収効果　(累計吸収量：{ary_enemy[i].work.Absorption})吸収量：{ary_enemy[i].unit[j].work.Absorption} 吸収値:{ary_enemy[i].unit[j].work.CalcE008_2[(int)DataSetDef.TIMING.JUST]}");

                                // The four factors multiply, so the reflected and absorbed shares
                                // are also removed from the hit itself. Only the first three
                                // factors sit inside the int cast; the absorption factor is
                                // applied afterwards, and the final truncation happens when dam is
                                // added to BattleDamages. For example, 230 with E005_2 at 20 and
                                // the others at 0 gives 184.
                                dam = (int)(((dam * (1.0 - (ary_enemy[i].unit[j].work.CalcE005_2[(int)DataSetDef.TIMING.JUST] / 100.0))) *
                                                        (1.0 - (ary_enemy[i].unit[j].work.CalcE006_2[(int)DataSetDef.TIMING.JUST] / 100.0))) * (1.0 - (ary_enemy[i].unit[j].work.CalcE007_2[(int)DataSetDef.TIMING.JUST] / 100.0))) * (1.0 - (ary_enemy[i].unit[j].work.CalcE008_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                CDebug.Logx(CDEnum.SKILL, $"　・低減効果　ダメージ：{dam} 対砲値: {ary_enemy[i].unit[j].work.CalcE005_2[(int)DataSetDef.TIMING.JUST]} 対砲アシスト:{ary_enemy[i].unit[j].work.CalcE006_2[(int)DataSetDef.TIMING.JUST]} 反射値:{ary_enemy[i].unit[j].work.CalcE007_2[(int)DataSetDef.TIMING.JUST]} 吸収値:{ary_enemy[i].unit[j].work.CalcE008_2[(int)DataSetDef.TIMING.JUST]}");
                            }
                            else
                            {
                                //*************
                                //指揮継続スキル専用
                                //*************
                                CDebug.Logx(CDEnum.SKILL, "　### 継続軽減効果 ###");

                                // Continuous timing uses E001_2 to E004_2 in the same roles, with
                                // E003_2 as reflection and E004_2 as absorption.
                                refDam = (int)(dam * (ary_enemy[i].unit[j].work.CalcE003_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                CDebug.Logx(CDEnum.BTL, $"　・反射効果　ダメージ：{refDam} 反射値:{ary_enemy[i].unit[j].work.CalcE003_2[(int)DataSetDef.TIMING.JUST]}");

                                var absorbed = (int)(dam * (ary_enemy[i].unit[j].work.CalcE004_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                ary_enemy[i].unit[j].work.Absorption = ary_enemy[i].unit[j].work.Absorption + absorbed;
                                // As in the opening branch, only this hit's absorbed share is
                                // added to the division.
                                ary_enemy[i].work.Absorption += absorbed;
                                CDebug.Logx(CDEnum.SKILL, $"　・吸収効果　(累計吸収量：{ary_enemy[i].work.Absorption}) 吸収量：{ary_enemy[i].unit[j].work.Absorption} 吸収値：{ary_enemy[i].unit[j].work.CalcE008_2[(int)DataSetDef.TIMING.JUST]}");

                                // The formula and cast placement are the same as in the opening
                                // branch, with E001_2 and E002_2 as the resist factors.
                                dam = (int)(((dam * (1.0 - (ary_enemy[i].unit[j].work.CalcE001_2[(int)DataSetDef.TIMING.JUST] / 100.0))) *
                                                        (1.0 - (ary_enemy[i].unit[j].work.CalcE002_2[(int)DataSetDef.TIMING.JUST] / 100.0))) * (1.0 - (ary_enemy[i].unit[j].work.CalcE003_2[(int)DataSetDef.TIMING.JUST] / 100.0))) * (1.0 - (ary_enemy[i].unit[j].work.CalcE004_2[(int)DataSetDef.TIMING.JUST] / 100.0));
                                CDebug.Logx(CDEnum.SKILL, $"　・低減効果　ダメージ：{dam} 対術値：{ary_enemy[i].unit[j].work.CalcE001_2[(int)DataSetDef.TIMING.JUST]} 対術アシスト：{ary_enemy[i].unit[j].work.CalcE002_2[(int)DataSetDef.TIMING.JUST]} 反射値：{ary_enemy[i].unit[j].work.CalcE003_2[(int)DataSetDef.TIMING.JUST]} 吸収値：{ary_enemy[i].unit[j].work.CalcE004_2[(int)DataSetDef.TIMING.JUST]}");
                            }
                        }
                        else
                        {
                            CDebug.Logx(CDEnum.SKILL, "　各低半減スキル効果(対軍団系):");
                            // CalcReductions returns an int, so on this path dam is already a
                            // whole number before blocking.
                            dam = CalcReductions(ary_enemy[i], ary_enemy[i].unit[j], id, dam);
                        }

                        // The block check uses the caster's active I027 count. A successful block
                        // quarters the damage with truncation, so 184 becomes 46, and adds J012 to
                        // the target's PanelDef once. Zero damage skips the check.
                        if (dam > 0 && /*ブロック判定*/
                            ary_enemy[i].unit[j].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027")))
                        {
                            // 被ブロック成立時の軽減効果1/4
                            dam = (int)(dam / 4);

                            CDebug.Logx(CDEnum.SKILL, $"　ブロックによる効果低減:{dam}");

                            if (ary_enemy[i].unit[j].work.PanelDef.FindIndex(_ => _ == "J012") == -1)
                            {
                                ary_enemy[i].unit[j].work.PanelDef.Add("J012");
                            }
                        }

                        CDebug.Logx(CDEnum.SKILL, $"　＋反射側ブロック判定＋【{dam_select_units[0].unique}】反射側ブロック値：{dam_select_units[0].work.CalcJ012[(int)DataSetDef.TIMING.JUST]} 【{ary_enemy[i].unit[j].unique}】反射側集約攻撃：{ary_enemy[i].unit[j].skills.skills.GetSkillIdActiveCount("I027")}");
                        // Reflected damage gets its own block check on the reflection unit, using
                        // the hit unit's I027 count, and is quartered the same way.
                        if (refDam > 0 && /*ブロック判定*/
                            dam_select_units[0].BTL_CheckBlock(ary_enemy[i].unit[j].skills.skills.GetSkillIdActiveCount("I027")))
                        {
                            // 被ブロック成立時の軽減効果1/4
                            refDam = (int)(refDam / 4);

                            if (dam_select_units[0].work.PanelDef.FindIndex(_ => _ == "J012") == -1)
                            {
                                dam_select_units[0].work.PanelDef.Add("J012");
                            }
                        }

                        // Damage is accumulated rather than subtracted from HP here. Both the
                        // target's BattleDamages and the reflection unit's BattleDamages grow with
                        // each hit on top of earlier values.
                        ary_enemy[i].unit[j].work.BattleDamages += (int)dam;
                        dam_select_units[0].work.BattleDamages += refDam;

                        CDebug.Logx(CDEnum.SKILL, $"　【{ary_enemy[i].unit[j].unique}】.継続ダメージ値：{ary_enemy[i].unit[j].work.BattleDamages}");
                        CDebug.Logx(CDEnum.SKILL, $"　【{dam_select_units[0].unique}】.反射ダメージ値：{dam_select_units[0].work.BattleDamages}");
                    }
                }
            }
        }
    }
}
