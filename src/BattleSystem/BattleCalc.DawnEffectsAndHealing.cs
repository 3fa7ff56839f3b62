/*
 * Applies opening-phase and continuing skill damage, heals and two damage multipliers for battle
 * units. Damage and heals change only each unit's work.BattleDamages counter, not its HP. The two
 * SkillExecEndDawn methods first resolve an attack target and a reflection target through
 * Set2Target, SetSelectTarget and GetTargetUnitData. They then scale the caster's HP by amplified
 * power and a stat coefficient, and split the hit into reduced damage on the target and a
 * reflected share on the reflection unit. SkillHeeling and SkillHeelingF006 draw their amounts
 * from CalcSkillHeeling, and TacticsDeadlySmite and HarmagedonTurbulence take a damage value and
 * return it scaled by capped percentages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 計算・判定処理（ダメージの計算と、関連する処理の呼び出し）を担当するクラス.
    /// 計算や判定に直接関わる処理は、BattleCalc.*.cs に記載する.
    /// </summary>
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// #レベル継続0 スキル効果発動 開幕 師団単位・継続効果
        /// ・ターン終了時に判定すると対象が死ぬので取っておく
        /// </summary>
        /// <param name="divFrom">攻撃側師団</param>
        /// <param name="index">師団配置の位置</param>
        /// <param name="timing">有効タイミング</param>
        /// <param name="unitFrom">攻撃ユニット</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">威力</param>
        /// <param name="invalid">個別軽減</param>
        /// <param name="str">対象外</param>
        public void SkillExecEndDawnTeam(DataSet.DivisionData divFrom,
                                         int                  index,
                                         SkillBase.SkillTiming timing,
                                         DataSet.UnitData     unitFrom,
                                         string               id,
                                         string               name,
                                         int                  power,
                                         bool                 invalid,
                                         params string[]      str)
        {
            // Either work flag stops the effect before anything is selected, logged or recorded,
            // so a blocked caster gets no PanelEnv entry.
            if (unitFrom.work.CHECK_H107) { return; }
            if (unitFrom.work.CHECK_H106_2) { return; }

            CDebug.Logx(CDEnum.SKILL, string.Format("開幕継続の<b>対師団</b>スキル効果【{0}所属の{1}が  [{2}:{3}] を発動 】"
                                                   , divFrom.unique
                                                   , unitFrom.unique
                                                   , id
                                                   , name));

            // players is the caster's own side and enemies the opposing side. The attack selection
            // passes them in this order and the reflection selection passes them swapped, so both
            // stay relative to the caster rather than to the player.
            var players = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            var enemies = divFrom.PLAYER ? BTL_Enemy : BTL_Player;

            var baseDivision = GetDivisionLocation(divFrom);

            // baseUnit is the caster's slot inside its division; it is looked up only when the
            // division position is valid and otherwise stays NONINDEX.
            var baseUnit = baseDivision > DataSetDef.NONINDEX ? players[baseDivision].GetDivsIndex(unitFrom.index) : DataSetDef.NONINDEX;

            // The four target values start at NONINDEX and are overwritten in whichever side
            // branch runs.
            var targetAtkLoc = DataSetDef.NONINDEX;
            var targetAtkPos = DataSetDef.NONINDEX;

            var targetDefLoc = DataSetDef.NONINDEX;
            var targetDefPos = DataSetDef.NONINDEX;

            if (divFrom.PLAYER)
            {
                // Set2Target is called for this division right before Player2EnemyTarget is read,
                // so the call must come first; the pair read gives the division and slot the
                // attack aims at.
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, baseDivision);

                targetAtkLoc = Player2EnemyTarget[0];
                targetAtkPos = Player2EnemyTarget[1];

                // The reflection target comes from the opposite side's target list at the same
                // division position, converted by ConvertLocalLocation. When baseDivision is past
                // the end of that list, the pair built by SetInitialize(2, -1) is kept instead.
                var targetDefList = DataSetDef.SetInitialize<int>(2, -1);
                if (baseDivision < Enemy2PlayerTargetList.Count)
                {
                    targetDefList = ConvertLocalLocation(Enemy2PlayerTargetList[baseDivision], true);
                }

                targetDefLoc = targetDefList[0];
                targetDefPos = targetDefList[1];

                CDebug.Logx(CDEnum.SKILL, string.Format("【自軍攻撃側】 P2E ターゲットリスト[{0}] = {1}"
                                                        , baseDivision
                                                        , Player2EnemyTargetList[baseDivision]));
                CDebug.Logx(CDEnum.SKILL, string.Format("　攻撃用選択ターゲット：　攻撃目標敵軍師団：{0}　攻撃目標敵軍番号：{1}"
                                                        , targetAtkLoc
                                                        , targetAtkPos));
                CDebug.Logx(CDEnum.SKILL, string.Format("　反射用選択ターゲット：　反射目標敵軍師団：{0}　反射目標敵軍番号：{1}"
                                                        , targetDefLoc
                                                        , targetDefPos));
            }
            else
            {
                // Mirror of the player branch: an enemy caster aims through Enemy2PlayerTarget and
                // reflects through Player2EnemyTargetList.
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, baseDivision);

                targetAtkLoc = Enemy2PlayerTarget[0];
                targetAtkPos = Enemy2PlayerTarget[1];

                var targetDefList = DataSetDef.SetInitialize<int>(2, -1);
                if (baseDivision < Player2EnemyTargetList.Count)
                {
                    targetDefList = ConvertLocalLocation(Player2EnemyTargetList[baseDivision], true);
                }

                targetDefLoc = targetDefList[0];
                targetDefPos = targetDefList[1];

                CDebug.Logx(CDEnum.SKILL, string.Format("【敵軍攻撃側】 E2P ターゲットリスト[{0}] = {1}"
                                                        , baseDivision
                                                        , Enemy2PlayerTargetList[baseDivision]));
                CDebug.Logx(CDEnum.SKILL, string.Format("　攻撃用選択ターゲット：　攻撃目標敵軍師団：{0}　攻撃目標敵軍番号：{1}"
                                                        , targetAtkLoc
                                                        , targetAtkPos));
                CDebug.Logx(CDEnum.SKILL, string.Format("　反射用選択ターゲット：　反射目標敵軍師団：{0}　反射目標敵軍番号：{1}"
                                                        , targetDefLoc
                                                        , targetDefPos));
            }

            // ターゲット情報
            var selectDivAtk = divFrom.SetSelectTarget(players
                                                     , enemies
                                                     , DataSetDef.STR_EFFECT_TARGET[0]
                                                     , baseDivision
                                                     , baseUnit
                                                     , targetAtkLoc
                                                     , targetAtkPos
                                                     , timing);

            // Only the first selection entry is used. GetTargetUnitData returns its units, and its
            // out argument gives the division holding them, which the loop below walks.
            var xSelAtk = selectDivAtk[0];
            List<DataSet.UnitData> listSelAtk = xSelAtk.GetTargetUnitData(players, enemies, out DataSet.DivisionData divSelAtk);
            // With no attack target the method ends before power is amplified, before a reflection
            // target is chosen and before the caster is marked.
            if (listSelAtk.Count == 0) { return; }

            // The reflection target is selected with the sides swapped, using the first attacked
            // unit's division position and slot as the base, so it is chosen from the struck
            // side's point of view.
            var selectDivDef = divFrom.SetSelectTarget(enemies
                                                     , players
                                                     , DataSetDef.STR_EFFECT_TARGET[0]
                                                     , GetDivisionLocation(divSelAtk)
                                                     , divSelAtk.GetDivsIndex(listSelAtk[0].index)
                                                     , targetDefLoc
                                                     , targetDefPos
                                                     , timing);

            var xSelDef = selectDivDef[0];
            // listSelDef[0] receives every reflected share in the loop, so it collects one defDmg
            // per target hit.
            List<DataSet.UnitData> listSelDef = xSelDef.GetTargetUnitData(enemies, players, out DataSet.DivisionData divSelDef);


            // 基礎ダメージは攻撃側で計算
            power = CalcAmplification(unitFrom, power, id);

            // Each alive slot of the attacked division is processed, not only the units in
            // listSelAtk. Power was amplified once above, so every hit uses the same amplified
            // value.
            for (var i=0; i<divSelAtk.divs.Count; i++)
            {
                if (divSelAtk.CheckAlive(i))
                {
                    // A unit whose tribe matches str under NTCompareStr is skipped entirely; it
                    // takes no damage and causes no reflection.
                    if (divSelAtk.unit[i].tribe.NTCompareStr(str))
                    {
                        //対象外のIDだったらパス
                        continue;
                    }

                    CDebug.Logx(CDEnum.SKILL, string.Format("　＋＋＋ 攻撃対象：{0} ＋＋＋", divSelAtk.unit[i].unique));

                    // The skill id goes on the caster's PanelEnv once, however many targets are
                    // hit. The lookup keeps the list free of duplicates.
                    if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == -1)
                    {
                        unitFrom.work.PanelEnv.Add(id);
                    }

                    int pow, coefficient, def, diff;

                    // Opening timing compares caster POW with target DEF, and any other timing
                    // compares WIS with WIS. Both take half the difference around 100 with integer
                    // division: POW 130 against DEF 100 gives 115, and a diff of -7 gives 100 +
                    // (-3) = 97, before the clamp.
                    if (timing == SkillBase.SkillTiming.開幕)
                    {
                        pow = unitFrom.POW;
                        def = divSelAtk.unit[i].DEF;
                        diff = pow - def;

                        CDebug.Logx(CDEnum.SKILL, string.Format("　基礎ダメージパラメータ素値【{0}】", diff));

                        coefficient = 100 + (diff / 2);
                        // The clamp holds the coefficient between MIN_COEFF_START and
                        // MAX_COEFF_START, so stat gaps beyond those bounds stop changing the
                        // damage.
                        coefficient = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, coefficient));

                        CDebug.Logx(CDEnum.SKILL, string.Format("　開幕ダメージ係数：{0} = 100 + ({1}.攻撃：{2} - {3}[{4}].防御：{5}) / 2"
                               , coefficient
                               , unitFrom.unique
                               , unitFrom.POW
                               , divSelAtk.unit[i].unique
                               , i
                               , divSelAtk.unit[i].DEF));
                    }
                    else
                    {
                        pow   = unitFrom.WIS;
                        def   = divSelAtk.unit[i].WIS;
                        diff  = pow - def;

                        CDebug.Logx(CDEnum.SKILL, string.Format("　基礎ダメージパラメータ素値【{0}】", diff));

                        coefficient = 100 + (diff / 2);
                        // The continuing branch clamps to the same START bounds as the opening
                        // one.
                        coefficient = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, coefficient));

                        CDebug.Logx(CDEnum.SKILL, string.Format("　継続ダメージ係数：{0} = 100 + ({1}.知力：{2} - {3}[{4}].知力：{5}) / 2"
                               , coefficient
                               , unitFrom.unique
                               , unitFrom.WIS
                               , divSelAtk.unit[i].unique
                               , i
                               , divSelAtk.unit[i].WIS));
                    }

                    // Base damage scales the caster's current HP, not the target's. HP 1000, power
                    // 20 and coefficient 115 give 1000 × 20 / 100 × 1.15 = 230.
                    DOUBLE damage = unitFrom.HP * power / 100d * coefficient / 100d;

                    CDebug.Logx(CDEnum.SKILL, string.Format("　基礎ダメージ：{0} = {1}.HP:{2} * power:{3} / 100 * ダメージ係数：{4}"
                                                , damage
                                                , unitFrom.unique
                                                , unitFrom.HP
                                                , power
                                                , coefficient / 100d));

                    // 反射ダメージ
                    int defDmg = 0;

                    CDebug.Logx(CDEnum.SKILL, string.Format("　軽減無効スキル？: {0} タイミング： {1}", invalid, timing));

                    // When invalid is false, the target's own values at index 0 apply. The opening
                    // branch reads CalcE005_2 to CalcE008_2, and the continuing branch reads
                    // CalcE001_2 to CalcE004_2.
                    if (!invalid)
                    {
                        if (timing == SkillBase.SkillTiming.開幕)
                        {
                            CDebug.Logx(CDEnum.SKILL, string.Format("　### 開幕軽減効果 ###"));
                            // The reflected and absorbed shares are both taken from damage before
                            // any reduction, so they must stay ahead of the multiplication below.
                            // For example, damage 230 with CalcE007_2[0] of 20 gives defDmg 46.
                            defDmg = (int)(damage * (divSelAtk.unit[i].work.CalcE007_2[0] / 100d));
                            CDebug.Logx(CDEnum.SKILL, string.Format("　・反射効果　ダメージ：{0} 反射値:{1}"
                                                , defDmg
                                                , divSelAtk.unit[i].work.CalcE007_2[0]));

                            //吸収値は吸収量（%）× 当該ダメージ
                            var absorbed = (int)(damage * (divSelAtk.unit[i].work.CalcE008_2[0] / 100d));
                            // The absorbed amount is added both to the target unit and to its
                            // division, so the division total builds up across every unit hit in
                            // the loop.
                            divSelAtk.unit[i].work.Absorption += absorbed;
                            divSelAtk.work.Absorption         += absorbed;

                            CDebug.Logx(CDEnum.SKILL, string.Format("　・吸収効果　(累計吸収量：{0})吸収量：{1} 吸収値:{2}"
                                                , divSelAtk.work.Absorption
                                                , divSelAtk.unit[i].work.Absorption
                                                , divSelAtk.unit[i].work.CalcE008_2[0]));

                            // Each value cuts damage as a separate percentage; the factors are
                            // multiplied in turn and truncated once. For example, 230 with E005
                            // 10, E006 0, E007 20 and E008 0 gives 230 × 0.9 × 0.8 = 165.6, stored
                            // as 165. The reflected and absorbed percentages also lower what the
                            // target keeps.
                            damage = (int)(damage
                                                * (1 - divSelAtk.unit[i].work.CalcE005_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE006_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE007_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE008_2[0] / 100d));

                            CDebug.Logx(CDEnum.SKILL, string.Format("　・低減効果　ダメージ：{0} 対砲値: {1} 対砲アシスト:{2} 反射値:{3} 吸収値:{4}"
                                                , damage
                                                , divSelAtk.unit[i].work.CalcE005_2[0]
                                                , divSelAtk.unit[i].work.CalcE006_2[0]
                                                , divSelAtk.unit[i].work.CalcE007_2[0]
                                                , divSelAtk.unit[i].work.CalcE008_2[0]));
                        }
                        else
                        {
                            CDebug.Logx(CDEnum.SKILL, string.Format("　### 継続軽減効果 ###"));
                            // Same order as the opening branch, using the continuing values:
                            // reflection from CalcE003_2, absorption from CalcE004_2, then the
                            // four cuts from E001 to E004.
                            defDmg = (int)(damage * (divSelAtk.unit[i].work.CalcE003_2[0] / 100d));
                            CDebug.Logx(CDEnum.BTL,string.Format("　・反射効果　ダメージ：{0} 反射値:{1}"
                                                , defDmg
                                                , divSelAtk.unit[i].work.CalcE003_2[0]));

                            //吸収値は吸収量（%）× 当該ダメージ
                            var absorbed = (int)(damage * (divSelAtk.unit[i].work.CalcE004_2[0] / 100d));
                            divSelAtk.unit[i].work.Absorption += absorbed;
                            divSelAtk.work.Absorption         += absorbed;

                            CDebug.Logx(CDEnum.SKILL, string.Format("　・吸収効果　(累計吸収量：{0}) 吸収量：{1} 吸収値：{2}"
                                                , divSelAtk.work.Absorption
                                                , divSelAtk.unit[i].work.Absorption
                                                , divSelAtk.unit[i].work.CalcE004_2[0]));

                            damage = (int)(damage
                                                * (1 - divSelAtk.unit[i].work.CalcE001_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE002_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE003_2[0] / 100d)
                                                * (1 - divSelAtk.unit[i].work.CalcE004_2[0] / 100d));

                            CDebug.Logx(CDEnum.SKILL, string.Format("　・低減効果　ダメージ：{0} 対術値：{1} 対術アシスト：{2} 反射値：{3} 吸収値：{4}"
                                                , damage
                                                , divSelAtk.unit[i].work.CalcE001_2[0]
                                                , divSelAtk.unit[i].work.CalcE002_2[0]
                                                , divSelAtk.unit[i].work.CalcE003_2[0]
                                                , divSelAtk.unit[i].work.CalcE004_2[0]));
                        }
                    }
                    else
                    {
                        // With invalid set, C100 follows its own halving rules and every other id
                        // goes through CalcReductions instead of the E-value cuts. This path
                        // computes no reflection or absorption, so defDmg stays 0.
                        CDebug.Logx(CDEnum.SKILL, "　竜の吐息？: " + id);

                        //竜の吐息チェック
                        if ( id == "C100" )
                        {
                            CDebug.Logx(CDEnum.SKILL, "「竜の吐息」 効果半減検索【" + divSelAtk.unit[i].unique + "】");

                            // The four checks share one flag, so damage is halved once even when
                            // several of them hold. A target that owns C100 itself gets a second,
                            // separate halving: for example, 200 becomes 100 and then 50.
                            bool halveFlg = false;

                            if (divSelAtk.unit[i].work.CalcM055[0] > 0)
                            {
                                halveFlg     = true;
                                CDebug.Logx(CDEnum.SKILL, "　「血の起源」による効果半減");
                            }
                            if (divSelAtk.unit[i].work.CalcJ020[0] > 0)
                            {
                                halveFlg     = true;
                                CDebug.Logx(CDEnum.SKILL, "　「竜鱗守護」による効果半減");
                            }
                            if (divSelAtk.unit[i].tribe.NTCompareStr("竜"))
                            {
                                halveFlg     = true;
                                CDebug.Logx(CDEnum.SKILL, "　種族「竜」による効果半減");
                            }

                            // This check reads the active J039 count of the whole target division,
                            // while the three checks above read the target unit.
                            if (divSelAtk.GetActiveSkills("J039") > 0)
                            {
                                halveFlg = true;
                                CDebug.Logx(CDEnum.SKILL,"　「竜王守護」による効果半減");
                            }

                            // 半減実行
                            if (halveFlg)
                            {
                                damage = damage / 2d;
                                CDebug.Logx(CDEnum.SKILL, "　「竜の吐息」効果半減実行：" + damage);
                            }

                            if (divSelAtk.unit[i].skills.skills.GetSkillId("C100").Count > 0)
                            {
                                damage = damage / 2d;
                                CDebug.Logx(CDEnum.SKILL, "　竜の吐息持ちで、さらに効果半減実行：" + damage);
                            }
                        }
                        else
                        {
                            CDebug.Logx(CDEnum.SKILL, "　各低半減スキル効果(対師団系):");
                            damage = CalcReductions(divSelAtk, divSelAtk.unit[i], id, damage);
                        }
                    }

                    //ブロック効果分低減
                    if (damage > 0d && divSelAtk.unit[i].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
                    {
                        // A block quarters the damage with truncation, so 165 becomes 41. The test
                        // uses the caster's active I027 count and runs only while damage is above
                        // zero, and J012 is added to the target's PanelDef once.
                        damage = (int)(damage / 4d);
                        CDebug.Logx(CDEnum.SKILL, "　ブロックによる効果低減:" + damage);
                        if (divSelAtk.unit[i].work.PanelDef.FindIndex(a => a == "J012") == -1)
                        {
                            divSelAtk.unit[i].work.PanelDef.Add("J012");
                        }
                    }

                    // 反射ダメージの計算
                    CDebug.Logx(CDEnum.SKILL, string.Format("　＋反射側ブロック判定＋【{0}】反射側ブロック値：{1} 【{2}】反射側集約攻撃：{3}"
                                   , listSelDef[0].unique
                                   , listSelDef[0].work.CalcJ012[ 0 ]
                                   , divSelAtk.unit[i].unique
                                   , divSelAtk.unit[i].skills.skills.GetSkillIdActiveCount("I027")));

                    // The reflected share gets its own block test, made by the reflection unit
                    // against the hit target's active I027 count. On a block, 46 becomes 11 and
                    // the J012 mark goes on the reflection unit.
                    if (defDmg > 0 && listSelDef[0].BTL_CheckBlock(divSelAtk.unit[i].skills.skills.GetSkillIdActiveCount("I027"), 0))
                    {
                        // 一本あたり4分の1に低減
                        defDmg = (int)(defDmg / 4f);
                        CDebug.Logx(CDEnum.SKILL, "　反射側ブロックによる効果低減:" + defDmg);
                        if (listSelDef[0].work.PanelDef.FindIndex(a => a == "J012") == -1)
                        {
                            listSelDef[0].work.PanelDef.Add("J012");
                        }
                    }

                    // 払う
                    divSelAtk.unit[i].work.BattleDamages += (int)damage;
                    // Both amounts are only added to BattleDamages here rather than taken from HP,
                    // so several effects in the same phase stack in the counter. The target's
                    // damage is truncated to int at this point.
                    listSelDef[0].work.BattleDamages     += defDmg;

                    CDebug.Logx(CDEnum.SKILL, string.Format("　【{0}】.継続ダメージ値：{1}"
                                                            , divSelAtk.unit[i].unique
                                                            , divSelAtk.unit[i].work.BattleDamages));
                    CDebug.Logx(CDEnum.SKILL, string.Format("　【{0}】.反射ダメージ値：{1}"
                                                            , listSelDef[0].unique
                                                            , listSelDef[0].work.BattleDamages));
                }
            }
        }


        /// <summary>
        /// #レベル継続0 スキル効果発動 開幕 単体・継続効果
        /// ・ターン終了時に判定すると対象が死ぬので取っておく
        /// </summary>
        /// <param name="divFrom">攻撃側師団</param>
        /// <param name="index">師団配置の位置</param>
        /// <param name="timing">有効タイミング</param>
        /// <param name="unitFrom">攻撃ユニット</param>
        /// <param name="id">スキルID</param>
        /// <param name="name">スキル名</param>
        /// <param name="power">威力</param>
        /// <param name="invalid">個別軽減</param>
        /// <param name="str">対象外</param>
        public void SkillExecEndDawnRadiation(DataSet.DivisionData divFrom
                                                , int                  index
                                                , SkillBase.SkillTiming timing
                                                , DataSet.UnitData     unitFrom
                                                , string               id
                                                , string               name
                                                , int                  power
                                                , bool                 invalid
                                                , params string[]      str)
        {
            // Same caster checks as SkillExecEndDawnTeam.
            if (unitFrom.work.CHECK_H107) { return; }
            if (unitFrom.work.CHECK_H106_2) { return; }

            var players = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            var enemies = divFrom.PLAYER ? BTL_Enemy : BTL_Player;

            var baseDivision = GetDivisionLocation(divFrom);

            var baseUnit = baseDivision > DataSetDef.NONINDEX ? players[baseDivision].GetDivsIndex(unitFrom.index) : DataSetDef.NONINDEX;

            var targetAtkLoc = DataSetDef.NONINDEX;
            var targetAtkPos = DataSetDef.NONINDEX;

            var targetDefLoc = DataSetDef.NONINDEX;
            var targetDefPos = DataSetDef.NONINDEX;

            // Target resolution follows SkillExecEndDawnTeam step for step, without the logging.
            if (divFrom.PLAYER)
            {
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, baseDivision);

                targetAtkLoc = Player2EnemyTarget[0];
                targetAtkPos = Player2EnemyTarget[1];

                var targetDefList = DataSetDef.SetInitialize<int>(2, -1);
                if (baseDivision < Enemy2PlayerTargetList.Count)
                {
                    targetDefList = ConvertLocalLocation(Enemy2PlayerTargetList[baseDivision], true);
                }

                targetDefLoc = targetDefList[0];
                targetDefPos = targetDefList[1];
            }
            else
            {
                Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, baseDivision);

                targetAtkLoc = Enemy2PlayerTarget[0];
                targetAtkPos = Enemy2PlayerTarget[1];

                var targetDefList = DataSetDef.SetInitialize<int>(2, -1);
                if (baseDivision < Player2EnemyTargetList.Count)
                {
                    targetDefList = ConvertLocalLocation(Player2EnemyTargetList[baseDivision], true);
                }

                targetDefLoc = targetDefList[0];
                targetDefPos = targetDefList[1];
            }

            // ターゲット情報
            var selectDivAtk = divFrom.SetSelectTarget(players
                                                     , enemies
                                                     , DataSetDef.STR_EFFECT_TARGET[0]
                                                     , baseDivision
                                                     , baseUnit
                                                     , targetAtkLoc
                                                     , targetAtkPos
                                                     , timing);

            var xSelAtk = selectDivAtk[0];
            List<DataSet.UnitData> listSelAtk = xSelAtk.GetTargetUnitData(players, enemies, out DataSet.DivisionData divSelAtk);
            // As in the division version, having no attack target ends the method before anything
            // is recorded or amplified.
            if (listSelAtk.Count == 0) { return; }

            var selectDivDef = divFrom.SetSelectTarget(enemies
                                                     , players
                                                     , DataSetDef.STR_EFFECT_TARGET[0]
                                                     , GetDivisionLocation(divSelAtk)
                                                     , divSelAtk.GetDivsIndex(listSelAtk[0].index)
                                                     , targetDefLoc
                                                     , targetDefPos
                                                     , timing);

            var xSelDef = selectDivDef[0];
            List<DataSet.UnitData> listSelDef = xSelDef.GetTargetUnitData(enemies, players, out DataSet.DivisionData divSelDef);

            // 基礎ダメージは攻撃側で計算
            power = CalcAmplification(unitFrom, power, id);
            if (listSelAtk.Count > 0)
            {
                // Only the first attacked unit is hit. An excluded tribe ends the method here,
                // after targets are chosen and power is amplified but before the caster is marked
                // or any damage is queued.
                if (listSelAtk[0].tribe.NTCompareStr(str))
                {
                    //対象外のIDだったらパス
                    return;
                }

                if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == -1)
                {
                    unitFrom.work.PanelEnv.Add(id);
                }

                // The coefficient is WIS against WIS whatever timing is passed. For example, 80
                // against 60 gives 100 + 10 = 110, which is then clamped to the START range.
                var coefficient = 100 + ((unitFrom.WIS - listSelAtk[0].WIS) / 2);
                coefficient = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, coefficient));

                // Unlike the division version, base damage is truncated to int at once. HP 500,
                // power 30 and coefficient 110 give 500 × 30 / 100 × 1.1 = 165.
                DOUBLE damage = (int)(unitFrom.HP * power / 100d * coefficient / 100d);

                // 反射ダメージ
                int defDmg = 0;

                if (!invalid)
                {
                    // Only continuing values apply here. Reflection comes from CalcE003_2, the
                    // absorbed share is added to the division's CalcE004[0] rather than to
                    // Absorption, and the cuts use E001, E003 and E004 without E002.
                    defDmg = (int)(damage * (listSelAtk[0].work.CalcE003_2[0] / 100d));

                    divSelAtk.work.CalcE004[0] += (int)(damage * (listSelAtk[0].work.CalcE004_2[0] / 100d));

                    damage = (int)(damage
                                        * (1 - listSelAtk[0].work.CalcE001_2[0] / 100d)
                                        * (1 - listSelAtk[0].work.CalcE003_2[0] / 100d)
                                        * (1 - listSelAtk[0].work.CalcE004_2[0] / 100d));
                }
                else
                {
                    CDebug.Logx(CDEnum.SKILL, "　各低半減スキル効果(対単体系):");
                    // With invalid set, every id, C100 included, goes through CalcReductions, and
                    // defDmg stays 0.
                    damage = CalcReductions(divSelAtk, listSelAtk[0], id, damage);
                }


                //ブロック効果分低減
                if (listSelAtk[0].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
                {
                    // Quartering and J012 marking work as in the division version, but this block
                    // test runs even when damage is already zero.
                    damage = (int)(damage / 4d);
                    if (listSelAtk[0].work.PanelDef.FindIndex(a => a == "J012") == -1)
                    {
                        listSelAtk[0].work.PanelDef.Add("J012");
                    }
                }

                // 反射ダメージの計算
                if (listSelDef[0].BTL_CheckBlock(listSelAtk[0].skills.skills.GetSkillIdActiveCount("I027"), 0))
                {
                    // 一本あたり4分の1に低減
                    defDmg = (int)(defDmg / 4f);
                    // On a reflection block the J012 mark is added to the reflection unit even
                    // when defDmg is zero, because this test does not check the share first.
                    if (listSelDef[0].work.PanelDef.FindIndex(a => a == "J012") == -1)
                    {
                        listSelDef[0].work.PanelDef.Add("J012");
                    }
                }

                // 払う
                listSelAtk[0].work.BattleDamages += (int)damage;
                // As in the division version, both amounts are queued in BattleDamages rather than
                // taken from HP.
                listSelDef[0].work.BattleDamages += defDmg;
            }
        }


        /// <summary>
        /// #レベル継続0 通常型スキル効果処理 スキル効果発動 回復
        /// </summary>
        /// <param name="unitFrom">攻撃側ユニット</param>
        /// <param name="unitTo">防御側ユニット</param>
        /// <param name="power">威力</param>
        /// <param name="name">スキル名</param>
        public void SkillHeeling(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, int power, string name)
        {
            // The caster cannot heal when GetAilment()[5] is 1 or its H106 power value exceeds 1.
            // A target whose GetAilment()[3] is 1 cannot be healed. Both checks run before the
            // caster is marked.
            if (unitFrom.skills.skills.GetAilment()[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) { return; }
            if (unitTo.skills.skills.GetAilment()[3] == 1) { return; }

            // The passive entry is looked up by its name. When found, its id is put once on the
            // caster's PanelDef; a miss only skips the mark and the heal still happens.
            var d = UserDataSet.passiveDataSet.Find(a => a.name == name);
            if (d != null)
            {
                if (unitFrom.work.PanelDef.FindIndex(a => a == d.id) == -1)
                {
                    unitFrom.work.PanelDef.Add(d.id);
                }
            }

            int calc = CalcSkillHeeling(unitFrom, power);
            // The heal is subtracted from the damage queued in BattleDamages, so it offsets hits
            // from the same phase; a target with nothing queued ends with a negative value. The
            // log prints the new BattleDamages, not the heal amount.
            unitTo.work.BattleDamages -= calc;
            CDebug.Logx(CDEnum.BTL,string.Format("{0} の回復値： {1}", unitTo.unique, unitTo.work.BattleDamages));
        }


        /// <summary>
        /// #レベル継続0 通常型スキル効果処理 スキル効果発動 回復
        /// </summary>
        /// <param name="unitFrom">攻撃側ユニット</param>
        /// <param name="power">威力</param>
        /// <param name="name">スキル名</param>
        public void SkillHeelingF006(DataSet.UnitData unitFrom, int power, string name)
        {
            // Same caster checks as SkillHeeling. The per-target ailment check happens inside the
            // loop below, unit by unit.
            if (unitFrom.skills.skills.GetAilment()[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) { return; }

            var d = UserDataSet.passiveDataSet.Find(a => a.name == name);
            if (d != null)
            {
                if (unitFrom.work.PanelDef.FindIndex(a => a == d.id) == -1)
                {
                    unitFrom.work.PanelDef.Add(d.id);
                }
            }

            // The amount is computed once, so every division and unit below receives the same
            // value.
            int calc = CalcSkillHeeling(unitFrom, power);

            // dominion 0 picks the player divisions, and any other value picks the enemy
            // divisions.
            var Team = unitFrom.dominion == 0 ? BTL_Player : BTL_Enemy;

            for (var i=0; i<Team.Count; i++)
            {
                var workf006 = Team[i].work;
                var old = Team[i].work.CalcF006;
                var n = new List<int>();
                n.Add(calc);
                n.Add(0);
                // The pair [calc, 0] is merged into each division's CalcF006 through SetList2List
                // in the 加算 mode, and the result is assigned back.
                workf006.CalcF006 = DataSetDef.SetList2List(old, n, DataSetDef.ENUM_SETPOWVAL.加算);

                // Only alive units are healed. A unit whose GetAilment()[3] is 1 is skipped, while
                // the others in its division still heal.
                List<DataSet.UnitData> ul = Team[i].GetAliveUnitData();
                for (var u=0; u<ul.Count; u++)
                {
                    if (ul[u].skills.skills.GetAilment()[3] != 1)
                    {
                        ul[u].work.BattleDamages -= calc;
                    }
                }
            }
        }


        /// <summary>
        /// 回復値の計算
        /// 強化された回復スキルは、どこのスキルでもこれを使用するように
        /// </summary>
        /// <param name="unitFrom"></param>
        /// <param name="power"></param>
        /// <returns></returns>
        private int CalcSkillHeeling(DataSet.UnitData unitFrom, int power)
        {
            // The recovery coefficient is 99 plus WIS, clamped to the RECOVERY range. HP 1000,
            // power 20 and WIS 21 give suc 120 and a base of 1000 × 20 / 100 × 1.2 = 240. That
            // base is truncated before the CalcC001_2 bonus is applied, so a bonus of 25 yields
            // 240 × 1.25 = 300.
            int suc = 99 + unitFrom.WIS;
            suc = Math.Min(DataSetDef.MAX_COEFF_RECOVERY, Math.Max(DataSetDef.MIN_COEFF_RECOVERY, suc));
            return (int)((int)(unitFrom.HP * power / 100d * suc / 100d) * (1 + unitFrom.work.CalcC001_2[0] / 100d));
        }


        /// <summary>
        /// 回復値の計算
        /// </summary>
        /// <param name="unitFrom"></param>
        /// <returns></returns>
        public int CalcSkillHeeling(DataSet.UnitData unitFrom)
        {
            int rtn;

            // 回復値の計算式
            int suc = 99 + unitFrom.WIS;
            suc     = Math.Min(DataSetDef.MAX_COEFF_RECOVERY, Math.Max(DataSetDef.MIN_COEFF_RECOVERY, suc));

            // This overload uses the same 99 + WIS coefficient, but takes battle max HP times
            // CalcJ041[0] percent in place of power and adds no CalcC001_2 bonus. MAXHPBATTLE
            // 2000, J041 10 and suc 120 give 2000 × 10 / 100 × 1.2 = 240.
            rtn = (int)(unitFrom.MAXHPBATTLE * unitFrom.work.CalcJ041[0] / 100d * suc / 100d);
            CDebug.Logx(CDEnum.BTL, string.Format("【終の奇跡：{0}】回復量[{1}] ＝ 最大HP[{2}] × 奇跡[{3}] ÷ 100 × 係数[{4}]"
                                                    , unitFrom.unique
                                                    , rtn
                                                    , unitFrom.MAXHPBATTLE
                                                    , unitFrom.work.CalcJ041[0]
                                                    , suc));

            return rtn;
        }


        /// <summary>
        /// #レベル継続0 通常型スキル効果処理 スキル効果発動 回復
        /// </summary>
        /// <remarks>強化された回復スキルは、CalcSkillHeeling を経由するように</remarks>
        /// <param name="unitFrom"></param>
        /// <param name="unitTo"></param>
        /// <param name="power"></param>
        /// <param name="name"></param>
        public void RegressionHealing(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, int power, string name)
        {
            // Same caster and target checks as SkillHeeling.
            if (unitFrom.skills.skills.GetAilment()[5] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) { return; }
            if (unitTo.skills.skills.GetAilment()[3] == 1) { return; }

            // The heal runs only when hp.PER is below power; a value at or above power leaves the
            // unit untouched and unmarked.
            if (unitTo.hp.PER < power)
            {
                // As in SkillHeeling, a name with no match only skips the marking.
                var p = UserDataSet.passiveDataSet.Find(a => a.name == name);
                if (p != null && unitFrom.work.PanelDef.FindIndex(a => a == p.id) == -1)
                {
                    unitFrom.work.PanelDef.Add(p.id);
                }

                // calc is power percent of battle max HP, and only its gap to current HP is
                // removed from BattleDamages, whatever the counter already holds. MAXHPBATTLE
                // 1000, power 50 and HP 300 give calc 500, so BattleDamages drops by 200.
                DOUBLE calc = unitTo.MAXHPBATTLE * power / 100d;

                unitTo.work.BattleDamages -= (int)(calc - unitTo.HP);
            }
        }

        /// <summary>
        /// 戦術強撃計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="divTo"></param>
        /// <param name="unitTo"></param>
        /// <param name="damage"></param>
        /// <param name="debugText"></param>
        /// <returns></returns>
        public DOUBLE TacticsDeadlySmite(DataSet.DivisionData divFrom,
                                         DataSet.DivisionData divTo,
                                         DataSet.UnitData unitTo,
                                         DOUBLE damage,
                                         string debugText = "")
        {
            // callValue is the O005 value that GetMultipleDivisionSkill returns for the attacking
            // division, with MAX_BATTLESKILLWORK_O005 as its third argument. Only a positive value
            // changes damage.
            int callValue = GetMultipleDivisionSkill(divFrom, "O005", DataSetDef.MAX_BATTLESKILLWORK_O005);
            if (callValue > 0)
            {
                DOUBLE calc;
                // The value acts as a percentage increase: damage 150 with callValue 20 becomes
                // 150 × 1.2 = 180. calc is kept only for the log.
                damage *= calc = 1 + (callValue / 100d);
                CDebug.Logx(CDEnum.BTL, string.Format("戦術強撃：攻撃値増加補正  {0} {1}ダメージ増加[{2}] = ↑{3}  攻撃側【戦術強撃】値 = {4}"
                                                     , unitTo.unique
                                                     , debugText
                                                     , calc
                                                     , damage
                                                     , callValue));
            }

            return damage;
        }

        /// <summary>
        /// 【聖戦の導】【凍傷気流】値計算
        /// </summary>
        /// <param name="divFrom">攻撃側【師団】</param>
        /// <param name="divTo">防御側【師団】</param>
        /// <param name="unitFrom">攻撃側【ユニット】</param>
        /// <param name="unitTo">防御側【ユニット】</param>
        /// <param name="damage">ダメージ値</param>
        /// <returns>ダメージ値</returns>
        public DOUBLE HarmagedonTurbulence(DataSet.DivisionData divFrom,
                                           DataSet.DivisionData divTo,
                                           DataSet.UnitData unitFrom,
                                           DataSet.UnitData unitTo,
                                           DOUBLE damage,
                                           string debugText = "")
        {
            // 聖戦の導と凍傷気流の評価を行う
            CDebug.Logx(CDEnum.BTL, "＃＃<P10X> 聖戦の導と凍傷気流のダメージ計算 攻撃側[" + unitFrom.unique + "]  防御側[" + unitTo.unique + "]");
            // Harmagedon and Turbulence each return a pair. Index 0 feeds the attack difference
            // and index 1 feeds the counter difference, with the order of subtraction reversed
            // between the two.
            var pow_h = Harmagedon(divFrom, divTo, unitFrom, unitTo);
            var pow_t = Turbulence(divFrom, divTo, unitFrom, unitTo);
            // baseDamage keeps the incoming value only for the logs below.
            DOUBLE baseDamage = damage;

            CDebug.Logx(CDEnum.BTL, "　<P10X> " + divFrom.unique + " -> " + unitFrom.unique);
            CDebug.Logx(CDEnum.BTL, string.Format("　<P10X> 　->　聖戦の導[{0}]＆凍傷気流[{1}]： 攻撃差分 = {2}", pow_h[0], pow_t[0], pow_h[0] - pow_t[0]));
            CDebug.Logx(CDEnum.BTL, string.Format("　<P10X> 　->　聖戦の導[{0}]＆凍傷気流[{1}]： 反撃差分 = {2}", pow_h[1], pow_t[1], pow_t[1] - pow_h[1]));

            // powX grows with Harmagedon's first value and powY with Turbulence's second, so each
            // effect raises damage through one index and lowers it through the other.
            var powX = pow_h[0] - pow_t[0];
            var powY = pow_t[1] - pow_h[1];

            //攻撃上限は規定値でキャップ
            powX = powX > ExtraConstants.P10X_EACH_MAX  ? ExtraConstants.P10X_EACH_MAX
                 : powX < -ExtraConstants.P10X_EACH_MAX ? -ExtraConstants.P10X_EACH_MAX : powX;

            //反撃上限は規定値でキャップ
            powY = powY > ExtraConstants.P10X_EACH_MAX  ? ExtraConstants.P10X_EACH_MAX
                 : powY < -ExtraConstants.P10X_EACH_MAX ? -ExtraConstants.P10X_EACH_MAX : powY;

            //合計補正値=キャップ後の攻撃側差分＋キャップ後の防御側差分
            var pow = powX + powY;


            // Each difference was clamped to plus or minus P10X_EACH_MAX before summing, so
            // neither alone can move the total past that cap. With pairs h = [30, 5] and t = [10,
            // 15], powX is 20, powY is 10 and pow is 30, assuming the caps allow those values.
            CDebug.Logx(CDEnum.BTL, string.Format("　<P10X> 　->　倍率値：{0} ＝ 攻撃差分[{1}] + 反撃差分[{2}]", pow, powX, powY));

            // A positive total is capped at P10X_TOTAL_MAX and applied as an increase: pow 30
            // turns damage 200 into 200 × 1.3 = 260.
            if ( pow > 0 )
            {
                //正補正で増加
                pow = pow > ExtraConstants.P10X_TOTAL_MAX ? ExtraConstants.P10X_TOTAL_MAX : pow;
                DOUBLE calc;
                damage *= calc = 1 + (pow / 100d);
                CDebug.Logx(CDEnum.BTL, string.Format("　<P10X> 　->　[{0}] {1} のダメージ： {2} * 増加倍率[{3}]：{4} = [{5}]"
                                                     , debugText
                                                     , unitFrom.unique
                                                     , baseDamage
                                                     , pow
                                                     , calc
                                                     , damage));
                CDebug.Logx(CDEnum.BTL, "## <P10X> 増加終了 ##################################### ");
                return damage;
            }

            // A negative total is turned into its magnitude, capped at P10X_TOTAL_MAX and applied
            // as a decrease. For example, pow -45 turns damage 200 into 200 × 0.55 = 110, and the
            // log shows the positive magnitude.
            if ( pow < 0 )
            {
                //負補正で減少
                pow = -pow > ExtraConstants.P10X_TOTAL_MAX ? ExtraConstants.P10X_TOTAL_MAX : -pow;
                DOUBLE calc;
                damage *= calc = 1 - (pow / 100d);
                CDebug.Logx(CDEnum.BTL, string.Format("　<P10X> 　->　[{0}] {1} のダメージ： {2} * 減少倍率[{3}]：{4} = [{5}]"
                                                     , debugText
                                                     , unitFrom.unique
                                                     , baseDamage
                                                     , pow
                                                     , calc
                                                     , damage));
                CDebug.Logx(CDEnum.BTL, "## <P10X> 減少終了 ##################################### ");
                return damage;
            }

            // A total of zero returns damage unchanged.
            CDebug.Logx(CDEnum.BTL, "## <P10X> 同数終了 ##################################### ");
            return damage;
        }
    }
}
