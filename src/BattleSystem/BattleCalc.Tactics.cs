/*
 * Runs the tactics step of battle calculation: resolving each player division's chosen tactic,
 * firing a division's tactic at a given timing, applying the resulting damage, force changes and
 * revivals, and returning an ordered list of string tags for display. SetPlayerTactics copies
 * tactic records into player divisions and passes target positions to SetTactics. The
 * SkillBattleTactics2/3/4 wrappers call SkillBattleTacticsExec, which stores the acting and target
 * divisions in tacDivision; NextTagTactics later advances that pair through DivisionOutput to emit
 * defense tags for the next divisions. Formula helpers compute damage, recovery, wall destruction
 * and status amounts, while TacticsSpecials and TacticsStatus write buffs into unit work fields
 * and into tacticsEffectPanel, which SkillBattleTacticsExec turns into an effect tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using UnityEngine;
using Effect = DataSet.DataSetDef.ENUM_EFFECT_ID;
using target = DataSet.DataSetDef.ENUM_TARGETRANGE;

namespace BattleSystem
{

    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// For each placed player division, either clears its tactic or fills in the tactic's index
        /// and name from the user's tactic data and sets it up against its enemy target positions.
        /// </summary>
        public void SetPlayerTactics()
        {
            for (int i = 0; i < BTL_Player.Count; i++) {
                if (BTL_Player[i].CheckUnit() != 0)
                {
                    // When GameData.atheist is set, no player division keeps a tactic; the else
                    // branch clears every placed one.
                    if (!GameData.atheist)
                    {
                        // A tactic whose user unit is no longer alive is dropped first, so the id
                        // check below then skips it.
                        if (!BTL_Player[i].CheckAlive(BTL_Player[i].tactics.user))
                        {
                            BTL_Player[i].ClearTacticsData();
                        }
                        if (!BTL_Player[i].tactics.IsNull() && !BTL_Player[i].tactics.id.IsEmpty())
                        {
                            DataSet.TacticsDataSet use = UserDataSet.tacticsDataSet.Find(a => a.id == BTL_Player[i].tactics.id);
                            // An id with no matching user tactic record leaves the division as it
                            // is and moves on to the next one.
                            if (use.IsNull()) continue;
                            // Player division i uses its own entry in Player2EnemyTargetList; its
                            // first two local positions are passed to SetTactics.
                            List<int> Local = ConvertLocalLocation(Player2EnemyTargetList[i], false);
                            BTL_Player[i].tactics.index = use.index;
                            BTL_Player[i].tactics.name = use.name;

                            BTL_Player[i].SetTactics(BTL_Player, BTL_Enemy, Local[0], Local[1]);
                        }
                    }
                    else
                    {
                        BTL_Player[i].ClearTacticsData();
                    }
                }
            }
        }
        #region Tactics

        /// <summary>
        /// Two lists indexed by DOMINIONS value 0 or 1, one per side, collect the panel ids shown
        /// after a tactic fires.
        /// </summary>
        public void ResetPanelLists()
        {
            panelLists = new List<string>[]{
                new List<string>(),
                new List<string>()
            };
        }

        /// <summary>
        /// 戦術スキル発動内容計算
        /// </summary>
        public List<string> SkillBattleTacticsExec(int divi, DataSetDef.ENUM_TACTICALDATA_TIMING tm)
        {
            // tacDivision is reset to [-1, -1] and tacTarget to false, so a call that does not
            // fire leaves no stale pair for NextTagTactics.
            tacDivision = DataSetDef.SetInitialize<int>(2, -1);
            tacTarget = false;
            var taticsResult = new List<string>();
            int target = 0;
            List<int> Local;
            // Divisions below 3 read Player2EnemyTargetList[divi]; the others read
            // Enemy2PlayerTargetList[divi - 3], so division 4 uses enemy entry 1.
            if (divi < 3) { Local = ConvertLocalLocation(Player2EnemyTargetList[divi], false); }
            else { Local = ConvertLocalLocation(Enemy2PlayerTargetList[divi - 3], false); }
            // Fires only when tactics are enabled for the division, it has a tactic index, the
            // timing matches tm, the ailment check passes and the adjusted cost fits within force.
            // Example: cost 30, CalcO001 5, CalcO002 10 gives 25, so force must be at least 25.
            if (battleDivision[divi].work.enableTacticsSkill == 0 &&
            battleDivision[divi].tactics.index > DataSetDef.NONINDEX &&
            battleDivision[divi].tactics.timing == (int)tm &&
            CheckAilmentTactics(battleDivision[divi], battleDivision[divi].tactics.user) &&
            ((tacticsUsesCost[divi] + battleDivision[divi].work.CalcO001[0]) - battleDivision[divi].work.CalcO002[0]) <= battleDivision[divi].force)
            {
                targetDivision.Clear();
                var strTmp = DataSetDef.SetInitialize<string>(2, "");
                var strTmp1 = DataSetDef.SetInitialize<string>(2, "");
                InitAllTimingSkillExecCalc();
                // The overload with a target position computes the effects and returns marker
                // strings that are checked later for "陣営" and "Ｒ終了".
                var dis = SkillBattleTacticsExec(divi, Local[0], tm);

                DataSet.TacticsDataSet use = Tactics.Find(a => a.id == battleDivision[divi].tactics.id);
                // Each of the four flags below is set when the tactic's effect list holds the
                // matching id; any one of them forces the target to be Local[0].
                bool adrenalin = false;
                for (int j = 0; j < use.effect.Count; j++)
                {
                    if (use.effect[j].id == "TCS000")
                    {
                        adrenalin = true;
                    }
                }
                bool boost = false;
                for (int j = 0; j < use.effect.Count; j++)
                {
                    if (use.effect[j].id == "TCS051")
                    {
                        boost = true;
                    }
                }
                bool reduce = false;
                for (int j = 0; j < use.effect.Count; j++)
                {
                    if (use.effect[j].id == "TCS052")
                    {
                        reduce = true;
                    }
                }
                bool tachyon = false;
                for (int j = 0; j < use.effect.Count; j++)
                {
                    if (use.effect[j].id == "TCS070")
                    {
                        tachyon = true;
                    }
                }

                battleDivision[divi].work.InitTacticsField();

                tacDivision[0] = divi;
                // Target falls back to Local[0] when the effect calculation chose no division or
                // one of the four flags is set; otherwise the first division in targetDivision is
                // used.
                tacDivision[1] = target = targetDivision.Count == 0 || adrenalin || boost || reduce || tachyon ? Local[0] : targetDivision[0];
                if (dis.FindIndex(a => a == "陣営") != -1) { tacTarget = true; }

                int divDominion = battleDivision[divi].DOMINIONS;

                // The cutin records the acting division, the tactic user's unit slot and id, and
                // the tactic's type, image, voice and text; it is encoded into the result after
                // the "modal" and optional "unitOut" tags.
                var cutin = new CutinCode();
                cutin.divi = divi;
                cutin.unit = battleDivision[divi].tactics.user;
                cutin.id = battleDivision[divi].unit[cutin.unit].id;
                cutin.type = use.type ? 1 : 0;
                cutin.image = use.image;
                cutin.voice = use.voice;
                cutin.text = use.text;
                for (int i = 0; i < 2; i++) { strTmp[i] = use.display[i]; }
                battleDivision[divi].unit[cutin.unit].work.useTactics = use.name;

                ResetPanelLists();
                AllBattleCalcTimingSkillExecCalc();

                // Six counters indexed by GetDivisionLocation add up the value SubHP returns for
                // each division during this tactic.
                barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);

                // Each pass applies pending battle damage to the units of division d, then applies
                // the force change and panel ids for the acting and target divisions.
                for (int d = 0; d < battleDivision.Count; d++)
                {

                    for (int unit = 0; unit < battleDivision[d].unit.Count; unit++)
                    {
                        //配置1人以上いる&&生存している
                        if (battleDivision[d].CheckUnit(unit) && (battleDivision[d].CheckAlive(unit) || (battleDivision[d].CheckUnit(unit) && battleDivision[d].unit[unit].MAXHPBATTLE > 0 && battleDivision[d].unit[unit].work.Resuscitation > 0)))
                        {
                            // HugeStature adjusts the stored damage before SubHP removes it;
                            // divisions up to MAX_BATTLECALC_BATTLEDIVISION_PLAYER pass
                            // BTL_Player, the rest BTL_Enemy.
                            battleDivision[d].unit[unit].work.BattleDamages = HugeStature(battleDivision[d].unit[unit].work.BattleDamages, battleDivision[d].unit[unit]);
                            barrierAbsorption[GetDivisionLocation(battleDivision[d], false)] += battleDivision[d].SubHP(battleDivision[d].unit[unit].location, battleDivision[d].unit[unit].work.BattleDamages, d <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER ? BTL_Player : BTL_Enemy);
                            //死亡演出
                            if (battleDivision[d].unit[unit].work.Resuscitation == 0)
                            {
                                battleDivision[d].unit[unit].work.Death = battleDivision[d].unit[unit].DEATH;
                            }
                            // Deaths in division 0 count toward Force.resultNow[3] and deaths in
                            // division 1 toward Force.resultNow[2].
                            if (battleDivision[d].unit[unit].DEATH && battleDivision[d].unit[unit].DEATH && d == 0)
                            {
                                Force.resultNow[3]++;
                            }
                            if (battleDivision[d].unit[unit].DEATH && d == 1)
                            {
                                Force.resultNow[2]++;
                            }
                        }
                    }

                    List<int> BDOMINIONS = new List<int>() { battleDivision[divi].DOMINIONS, battleDivision[target].DOMINIONS };
                    // When the tactic targets its own division, divTacticsForce is added once so
                    // the same change is not applied twice.
                    if (divi == target)
                    {
                        battleDivision[divi].force += battleDivision[divi].work.divTacticsForce;
                    }
                    else
                    {
                        battleDivision[divi].force += battleDivision[divi].work.divTacticsForce;
                        battleDivision[target].force += battleDivision[target].work.divTacticsForce;
                    }

                    // When the actor gains force and the target loses force, the actor's side
                    // shows TCS052 and the target's side TCS051; otherwise TCS050 marks a gain and
                    // TCS051 a loss on their own.
                    if (battleDivision[divi].work.divTacticsForce > 0 && battleDivision[target].work.divTacticsForce < 0)
                    {
                        if (panelLists[BDOMINIONS[0]].FindIndex(a => a == "TCS052") == -1) { panelLists[BDOMINIONS[0]].Add("TCS052"); }
                        if (panelLists[BDOMINIONS[1]].FindIndex(a => a == "TCS051") == -1) { panelLists[BDOMINIONS[1]].Add("TCS051"); }
                    }
                    else
                    {
                        if (battleDivision[divi].work.divTacticsForce > 0)
                        {
                            if (panelLists[BDOMINIONS[0]].FindIndex(a => a == "TCS050") == -1) { panelLists[BDOMINIONS[0]].Add("TCS050"); }
                        }
                        if (battleDivision[target].work.divTacticsForce < 0)
                        {
                            if (panelLists[BDOMINIONS[1]].FindIndex(a => a == "TCS051") == -1) { panelLists[BDOMINIONS[1]].Add("TCS051"); }
                        }
                    }
                    // The division's D001 to D003 field values are appended unless the literal ids
                    // "D001" to "D003" are already in that side's list.
                    if (panelLists[BDOMINIONS[0]].FindIndex(a => a == "D001") == -1) { panelLists[BDOMINIONS[0]].Add(battleDivision[divi].work.divTacticsD001); }
                    if (panelLists[BDOMINIONS[1]].FindIndex(a => a == "D001") == -1) { panelLists[BDOMINIONS[1]].Add(battleDivision[target].work.divTacticsD001); }
                    if (panelLists[BDOMINIONS[0]].FindIndex(a => a == "D002") == -1) { panelLists[BDOMINIONS[0]].Add(battleDivision[divi].work.divTacticsD002); }
                    if (panelLists[BDOMINIONS[1]].FindIndex(a => a == "D002") == -1) { panelLists[BDOMINIONS[1]].Add(battleDivision[target].work.divTacticsD002); }
                    if (panelLists[BDOMINIONS[0]].FindIndex(a => a == "D003") == -1) { panelLists[BDOMINIONS[0]].Add(battleDivision[divi].work.divTacticsD003); }
                    if (panelLists[BDOMINIONS[1]].FindIndex(a => a == "D003") == -1) { panelLists[BDOMINIONS[1]].Add(battleDivision[target].work.divTacticsD003); }

                    // This runs at the end of every pass of the division loop, after the force and
                    // panel steps above.
                    battleDivision[divi].work.InitTacticsFieldStatus();
                    battleDivision[target].work.InitTacticsFieldStatus();
                }
                // After damage is applied, each dead unit runs its J021 calculation and a J022
                // check, then receives any resulting recovery.
                for (int d = 0; d < battleDivision.Count; d++)
                {
                    if (battleDivision[d] != null)
                    {
                        battleDivision[d].ClearJ021J022();
                    }
                    for (int unit = 0; unit < battleDivision[d].unit.Count; unit++)
                    {
                        if (battleDivision[d].CheckDeath(unit))
                        {
                            //配置1人以上いる&&死亡
                            battleDivision[d].unit[unit].skills.skills.BattleJ021ExecCalc(battleDivision[d], battleDivision[d], battleDivision[d].unit[unit], battleDivision[d].unit.ToList());
                            // Units in the same division are checked in order for J022; the first
                            // one with a positive CalcJ022 value stops the search.
                            for (int dd = 0; dd < battleDivision[d].unit.Count; dd++)
                            {
                                if (battleDivision[d].CheckUnit(dd))
                                {
                                    battleDivision[d].unit[dd].skills.skills.BattleJ022ExecCalc(battleDivision[d], battleDivision[d].unit[dd]);
                                    if (battleDivision[d].unit[dd].work.CalcJ022[0] > 0) { break; }
                                }
                            }
                            CalcJ022(battleDivision[d], battleDivision[d].unit[unit]);
                            // RecoveryExec gets the J021 and J022_2 amounts paired with the labels
                            // "リカバリ"/"リバイブ" and the ids "J021"/"J022".
                            RecoveryExec(0, battleDivision[d], battleDivision[d].unit[unit], new List<int>() 
                              { battleDivision[d].unit[unit].work.CalcJ021[0],
                                battleDivision[d].unit[unit].work.CalcJ022_2[0] },
                                new List<string>() { "リカバリ", "リバイブ" },
                                new List<string>() { "J021", "J022" });
                            if (battleDivision[d].unit[unit].work.Recoverys > 0) { // 回復値があり
                                battleDivision[d].unit[unit].hp.now += battleDivision[d].unit[unit].work.Recoverys; // 回復を適応する
                            }
                        }
                    }
                }

                exec.SetTacticsEffects(use.display,use.sound);
                StatusDivisionAll();
                taticsResult.Add("modal");

                // "unitOut" is added only before the first attack; setting ctrl.firstAttack keeps
                // later tactics from adding it again.
                if (!ctrl.firstAttack)
                {
                    taticsResult.Add("unitOut");
                    ctrl.firstAttack = true;
                }

                taticsResult.Add(cutin.Encode());

                if (dis.FindIndex(a => a == "Ｒ終了") != -1) { taticsResult.Add("theWorld"); }

                List<DataSet.DivisionData> exceptDefense = new List<DataSet.DivisionData>();
                // When actor and target share a side, only the target is left out of the defense
                // tags; otherwise both divisions are left out.
                if (battleDivision[divi].DOMINIONS == battleDivision[target].DOMINIONS) { exceptDefense.Add(battleDivision[target]); }
                else { exceptDefense.Add(battleDivision[divi]); exceptDefense.Add(battleDivision[target]); }
                taticsResult.AddRange(exec.TagDefensAll(exceptDefense, true));

                List<int> battleOrder = DataSetDef.SetInitialize<int>(2, 0);
                // The division on side 0 always comes first in battleOrder, whichever one acted.
                if (battleDivision[divi].DOMINIONS == 0) { battleOrder[0] = divi; battleOrder[1] = target; }
                else { battleOrder[0] = target; battleOrder[1] = divi; }
                taticsResult.AddRange(exec.SetFieldTag(battleOrder));
                FoolsLie();
                taticsResult.Add(exec.CreateTacticsEffectTag(tacticsEffectPanel, true));
                // A tactic without permanency is cleared after firing, so it fires only once.
                if (!battleDivision[divi].tactics.permanency) { battleDivision[divi].ClearTacticsData(); }
                taticsResult.AddRange(exec.CreateDivisionPlate());
                // "lastAttack" is added when currentInitiative has moved past the end of
                // initiativeList.
                if (currentInitiative > initiativeList.Count) { taticsResult.Add("lastAttack"); } //最終発動です
                taticsResult.Add("restore");
            }
            // When the firing conditions fail this is an empty list.
            return taticsResult;
        }

        /// <summary>
        /// Moves each entry of the list forward by one division within its own side and returns the
        /// same list object, so tacDivision itself changes. Entry 0 wraps past 2 and entry 1 past
        /// 5; [2, 4] becomes [0, 5] and then [1, 3].
        /// </summary>
        List<int> DivisionOutput(List<int> inDiv, int count)
        {
            int[] otherDiv = { 2, 5 };
            for (int i = 0; i < inDiv.Count; i++)
            {
                inDiv[i]++;
                if (inDiv[i] > otherDiv[i]) { inDiv[i] -= 3; }
            }
            return inDiv;
        }

        /// <summary>
        /// Each call moves tacDivision on by one division per side and returns defense tags for
        /// that pair framed by "modal" and "restore".
        /// </summary>
        public List<string> NextTagTactics(int count)
        {
            List<string> rcList = new List<string>();
            var div = DivisionOutput(tacDivision, count);
            rcList.Add("modal");
            rcList.AddRange(exec.TagDefensAll(new List<DataSet.DivisionData>() { battleDivision[div[0]], battleDivision[div[1]] }, true));
            rcList.AddRange(exec.CreateDivisionPlate());
            if (currentInitiative > initiativeList.Count) { rcList.Add("lastAttack"); } //最終発動です
            rcList.Add("restore");
            return rcList;
        }
        public List<string> SkillBattleTactics2(int div)
        {
            // Fires tactics whose timing is チャージ後即発動.
            return SkillBattleTacticsExec(div, DataSetDef.ENUM_TACTICALDATA_TIMING.チャージ後即発動);
        }
        public List<string> SkillBattleTactics3(int div)
        {
            // Fires tactics whose timing is ラウンド開始時のみ.
            return SkillBattleTacticsExec(div, DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ);
        }
        public List<string> SkillBattleTactics4(int div)
        {
            // Fires tactics whose timing is ラウンド終了時のみ.
            return SkillBattleTacticsExec(div, DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ);
        }

        // 戦術ダメージ計算
        public int GetTacticsDamage(DataSet.DivisionData attdd, DataSet.UnitData attud, DataSet.DivisionData defdd, DataSet.UnitData defud, string atr, int skillpower)
        {
            DOUBLE DAMAGE = (DOUBLE)0.0f;
            // FindIndex gives -1 when atr is not in STR_EFFECT_ATTRIBUTE, and that -1 is cast to
            // the attribute enum.
            int AttackCorrection = GetAttackCorrection((DataSetDef.ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud);

            // (skillpower + POW) × (1 + 0.01 × (LEVEL + correction) − 0.02 × √DEF) × (1 − 0.02 ×
            // √wall) × (1 − 0.01 × CalcO003_2). Example: 100 + 50, level 20, DEF 100, wall 25,
            // O003_2 10 gives 150 × 1.0 × 0.9 × 0.9 = 121.5.
            DAMAGE = (DOUBLE)((skillpower + attud.POW) * (1.0 + 0.01 * (attud.LEVEL + AttackCorrection) - 0.02 * ((DOUBLE)defud.DEF).Sqrt)
                * (1.0 - 0.02 * ((DOUBLE)DivisionField[defdd.DOMINIONS].wall).Sqrt) * (1.0 - 0.01 * defud.work.CalcO003_2[0]));

            DAMAGE = TacticsDeadlySmite(attdd, defdd, defud, DAMAGE, "戦術");
            DAMAGE = DAMAGE < 0 ? (DOUBLE)0f : DAMAGE; // ダメージが0以下になった時は0にする（回復防止）
            if (defud.BTL_CheckBlock())
            { // 防御に成功した時
                // Continuing the example, a block turns 121.5 into 30.375, and the int cast
                // returns 30.
                DAMAGE /= 4; // ダメージを75%軽減する（メモ）
                defud.work.PanelDef.Add("J012");
                defud.work.IsBlock = true;
            }
            return (int)DAMAGE;
        }

        //回復スキル発動値
        public int GetTacticsRecovery(DataSet.UnitData attud, DataSet.DivisionData defdd, DataSet.UnitData defud, string atr, int skillpower)
        {
            //属性付与封印時にリカバリー発動させない
            if (defud.skills.skills.GetAilment()[3] == 1) { return 0; }
            DOUBLE RECOVERVALUE = (DOUBLE)0.0f;
            // Units with no max HP get 0; otherwise the amount is (skillpower + WIS) × (1 + 0.01 ×
            // (LEVEL + correction)). Example: 80 + 40 with level 30 and correction 10 gives 120 ×
            // 1.4 = 168.
            if (defud.MAXHPBATTLE > 0)
            { // ユニットが生存時のみ
                RECOVERVALUE = (DOUBLE)((float)skillpower + attud.WIS);
                RECOVERVALUE = RECOVERVALUE *  (1.0 + 0.01 * (attud.LEVEL + GetRecoveryCorrection((DataSetDef.ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud)));         // ×（１＋０．０１×レベル）

            }

            return (int)RECOVERVALUE;
        }
        /// <summary>
        /// Same recovery formula using the wall correction for the attribute, with no ailment or HP
        /// check; the result is truncated to int.
        /// </summary>
        public int GetTacticsRecovery(DataSet.UnitData attud, DataSet.DivisionData defdd, string atr, int skillpower)
        {
            int RECOVERVALUE = (int)((DOUBLE)((float)skillpower + attud.WIS) * (1.0 + 0.01 * 
                (attud.LEVEL + GetRecoveryCorrectionWall((DataSetDef.ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr)))));
            return RECOVERVALUE;
        }

        public int GetWallDestruct(DataSet.UnitData attud, DataSet.DivisionData defdd, string atr, int skillpower)
        {
            // (skillpower + POW) × (1 + 0.01 × (LEVEL + correction)) × (1 − 0.015 × √min(900,
            // wall)) × (1 − 0.01 × CalcO003004).
            DOUBLE RECOVERVALUE = (DOUBLE)((float)skillpower + attud.POW);
            RECOVERVALUE *= 1.0 + 0.01 * (attud.LEVEL + GetDestroyCorrectionWall((DataSetDef.ENUM_EFFECT_ATTRIBUTE)DataSetDef.STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr))); // ×（１＋０．０１×レベル）
            // The 900 cap keeps the wall factor at 0.55 or more, since √900 = 30 and 0.015 × 30 =
            // 0.45; a wall of 400 gives 0.7.
            RECOVERVALUE *= 1.0 - 0.015 * ((DOUBLE)Math.Min(900, DivisionField[defdd.DOMINIONS].wall)).Sqrt; // MINで計算にも修正
            RECOVERVALUE *= 1.0 - 0.01 * CalcO003004(defdd);
            RECOVERVALUE = RECOVERVALUE < 0 ? (DOUBLE)0f : RECOVERVALUE; // 回復値が0以下になった時に0にする （差し引き回復の防止）
            return (int)RECOVERVALUE;
        }
        public int GetStatusChange(DataSet.UnitData attud, int skillpower)
        {
            // Integer division truncates: skillpower 250 with a week coefficient of 30 gives 280 /
            // 100 = 2.
            return (skillpower + GameData.weekTime.GetWeekCoef(attud.divine)) / 100;
        }
        /// <summary>
        /// 戦術特攻
        /// </summary>
        public string TacticsSpecials(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing)
        {
            CDebug.Logx(CDEnum.BTL, $"戦術スキル： {name} 特攻付与({id})  pow = {power}");
            // Each special id maps to a slot; the unit value is stored at CalcKSpecial[type * 2].
            int type = ConvertSpecialID2number(id);
            CDebug.Logx(CDEnum.BTL, $" 戦術スキル：取得番号 = {type}");

            // The unit list is chosen from divFrom.dominion, while the panel entry below is keyed
            // by divFrom.DOMINIONS.
            var targets = divFrom.dominion == 0 ? BTL_Player : BTL_Enemy;
            for (int i = 0; i < targets.Count; i++)
            {
                targets[i].work.buff = true;
                // A slot holding exactly 100 is always overwritten; otherwise only a higher power
                // replaces it. Example: 100 with power 80 becomes 80, while 120 stays at 120.
                if (targets[i].work.CalcKSpecial[type * 2] == 100 || targets[i].work.CalcKSpecial[type * 2] < power)
                { targets[i].work.CalcKSpecial[type * 2] = power; }
            }
            // The side's panel keeps one entry per short name, and the latest power overwrites it.
            if (!tacticsEffectPanel[divFrom.DOMINIONS].ContainsKey(ConvertSpecialID2Name(id)))
            {
                tacticsEffectPanel[divFrom.DOMINIONS].Add(ConvertSpecialID2Name(id), power);
            }
            else { tacticsEffectPanel[divFrom.DOMINIONS][ConvertSpecialID2Name(id)] = power; }

            // The result is always null; all effects land in unit work fields and
            // tacticsEffectPanel.
            return null;
        }

        /// <summary>
        /// 戦術ステータス
        /// </summary>
        public string TacticsStatus(DataSet.DivisionData divFrom, string id, int power)
        {
            // 自らに効果のあるID => TCS090～TCS093, TCS100
            // 相手に影響を与えるID => TCS094～TCS097, TCS101

            int identify = int.Parse(id.Substring(3, 3));
            // Characters 3 to 5 of the id are read as a number, so "TCS095" gives 95; ids below 94
            // and 100 buff the caster's side, and all others weaken the opposing side.
            bool drain = identify < 94 || identify == 100;
            var effectStatus = new List<string>() { "攻", "防", "速", "知" };
            // Ids below 100 touch one stat (90 to 93 give 0 to 3, 94 to 97 likewise), while 100
            // and 101 touch all four, in the order of effectStatus.
            var types = identify < 100 ? new List<int>() { identify < 94 ? identify - 90 : identify - 94 } : new List<int>() { 0, 1, 2, 3 };
            var targets = drain ? divFrom.dominion == 0 ? BTL_Player : BTL_Enemy : divFrom.dominion == 0 ? BTL_Enemy : BTL_Player;
            for (int d = 0; d < targets.Count; d++)
            {
                // Only placed units with ENABLE set receive the change.
                if (targets[d].CheckUnit() != 0 && targets[d].ENABLE)
                {
                    var status = drain ? targets[d].work.divTacticsStatusAdd : targets[d].work.divTacticsStatusSub;

                    //効果ステータスが低下系ならば敵に“のみ”デバフをかける報酬智達の実装
                    if (drain) { targets[d].work.buff = true; }
                    else { targets[d].work.debuff = true; }

                    for (int i = 0; i < types.Count; i++)
                    {
                        //戦術による悪影響では能力評価タイプに応じた評価パネルを表示する
                        int powers = types.Count == 1 ? types[i] == 3 ? power * 4 : power : power;
                        // A stored value is raised only when the new power is higher, so the
                        // strongest application on a unit wins.
                        if (status[types[i]] < powers)
                        {
                            status[types[i]] = powers;
                            // Add and sub are netted so that only one stays positive. Example: add
                            // 10 and sub 4 become 6 and 0, shown as 6; add 0 and sub 5 become 0
                            // and 5, shown as −5.
                            int putVal = targets[d].work.divTacticsStatusAdd[types[i]] - targets[d].work.divTacticsStatusSub[types[i]];
                            //強化値を調整するタグに分離は面倒なので
                            int addVal = (targets[d].work.divTacticsStatusAdd[types[i]] - targets[d].work.divTacticsStatusSub[types[i]]);
                            addVal = addVal < 0 ? 0 : addVal;
                            int subVal = (targets[d].work.divTacticsStatusSub[types[i]] - targets[d].work.divTacticsStatusAdd[types[i]]);
                            subVal = subVal < 0 ? 0 : subVal;
                            targets[d].work.divTacticsStatusAdd[types[i]] = addVal;
                            targets[d].work.divTacticsStatusSub[types[i]] = subVal;
                            // TCS100 and TCS101 key the panel by each stat's character, dividing
                            // stat 3 by 4; single-stat ids use ConvertSAW2Name, with TCS093 and
                            // TCS097 divided by 4.
                            if (id == "TCS100" || id == "TCS101") //全上昇発動スキル
                            {
                                if (!tacticsEffectPanel[targets[d].DOMINIONS].ContainsKey(effectStatus[types[i]]))
                                {
                                    tacticsEffectPanel[targets[d].DOMINIONS].Add(effectStatus[types[i]], types[i] == 3 ? putVal / 4 : putVal);
                                }
                                else { tacticsEffectPanel[targets[d].DOMINIONS][effectStatus[types[i]]] = types[i] == 3 ? putVal / 4 : putVal; }
                            }
                            else
                            {
                                if(id == "TCS093" || id == "TCS097") { putVal /= 4; }
                                if (!tacticsEffectPanel[targets[d].DOMINIONS].ContainsKey(ConvertSAW2Name(id)))
                                { tacticsEffectPanel[targets[d].DOMINIONS].Add(ConvertSAW2Name(id), putVal); }
                                else { tacticsEffectPanel[targets[d].DOMINIONS][ConvertSAW2Name(id)] = putVal; }
                            }
                        }
                    }


                }
            }
            // The result is always null; the changes are stored on units and in
            // tacticsEffectPanel.
            return null;
        }

        /// <summary>
        /// Maps each single-stat status id to its panel key; any other id gives an empty string.
        /// </summary>
        private string ConvertSAW2Name(string id)
        {
            return id switch
            {
                ("TCS090" or "TCS094") => "攻",
                ("TCS091" or "TCS095") => "防",
                ("TCS092" or "TCS096") => "速",
                ("TCS093" or "TCS097") => "知",
                _ => "",
            };
        }

        /// <summary>
        /// TCS041 takes slot 6 and TCS026 to TCS040 follow from 7, so slots do not follow id order;
        /// an unknown id gives -1.
        /// </summary>
        private int ConvertSpecialID2number(string id)
        {
            return id switch
            {
                "TCS020" => 0,
                "TCS021" => 1,
                "TCS022" => 2,
                "TCS023" => 3,
                "TCS024" => 4,
                "TCS025" => 5,
                "TCS041" => 6,
                "TCS026" => 7,
                "TCS027" => 8,
                "TCS028" => 9,
                "TCS029" => 10,
                "TCS030" => 11,
                "TCS031" => 12,
                "TCS032" => 13,
                "TCS033" => 14,
                "TCS034" => 15,
                "TCS035" => 16,
                "TCS036" => 17,
                "TCS037" => 18,
                "TCS038" => 19,
                "TCS039" => 20,
                "TCS040" => 21,
                _ => -1,
            };
        }
        /// <summary>
        /// Gives the short label used as the tacticsEffectPanel key for each special id; an unknown
        /// id gives an empty string.
        /// </summary>
        private string ConvertSpecialID2Name(string id)
        {
            return id switch
            {
                "TCS020" => "男",
                "TCS021" => "女",
                "TCS022" => "人",
                "TCS023" => "魔",
                "TCS024" => "神",
                "TCS025" => "獣",
                "TCS026" => "樹",
                "TCS027" => "海",
                "TCS028" => "器",
                "TCS029" => "竜",
                "TCS030" => "死",
                "TCS031" => "蟲",
                "TCS032" => "炎",
                "TCS033" => "雷",
                "TCS034" => "氷",
                "TCS035" => "毒",
                "TCS036" => "飛",
                "TCS037" => "騎",
                "TCS038" => "夜",
                "TCS039" => "超",
                "TCS040" => "全",
                "TCS041" => "星",
                _ => ""
            };
        }
        /// <summary>
        /// Turns a "付与" ailment name into its attack name; any other name is returned unchanged.
        /// </summary>
        private string GetTacticsAilmentName(string name)
        {
            string RESULT = name;
            switch (name)
            {
                case "毒化付与": RESULT = "毒化攻撃"; break;
                case "麻痺付与": RESULT = "麻痺攻撃"; break;
                case "呪い付与": RESULT = "呪の一撃"; break;
                case "魅了付与": RESULT = "魅了攻撃"; break;
                case "封印付与": RESULT = "封印攻撃"; break;
                case "解除付与": RESULT = "解除攻撃"; break;
                case "凍結付与": RESULT = "凍結攻撃"; break;
                case "停止付与": RESULT = "停止攻撃"; break;
            }
            return RESULT;
        }
        /// <summary>
        /// Only four of the attack names from GetTacticsAilmentName map to a CalcG value; every
        /// other name gives 0.
        /// </summary>
        private int GetAntiAilment(string name, DataSet.BattleSkillWork anti)
        {
            int RESULT = 0;
            switch (name)
            {
                case "毒化攻撃": RESULT = anti.CalcG001[0]; break;
                case "呪の一撃": RESULT = anti.CalcG002[0]; break;
                case "麻痺攻撃": RESULT = anti.CalcG003[0]; break;
                case "解除攻撃": RESULT = anti.CalcG004[0]; break;
            }
            return RESULT;
        }

        #endregion
    }
}
