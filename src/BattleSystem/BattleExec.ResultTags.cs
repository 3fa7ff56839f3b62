/*
 * Builds the lists of string tags that drive the battle presentation: tags for the end of one pass
 * of a multi-division battle, dialogue tags for pre- and post-battle script events, unit status
 * updates, the battle result, and the final-battle summary. Player divisions use result and
 * barrier slots starting at 0, and enemy divisions use slots starting at 3. CreateResultTag resets
 * calc's gold, exp and score, settles the enemy divisions according to Gamedata.battleData.result,
 * fills HP and damage into the ResultCode it receives by ref, adds the totals into Gamedata, and
 * picks a surviving unit for the result screen. FinalBattleTag reads the difference, HP and maxHP
 * arrays that CreateResultTag writes into the same ResultCode. Two helpers return a 1.25 damage
 * multiplier for certain policy and alignment pairings, and 1.0 for all other pairings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using CoreSystem;
using BattleSystem;

namespace BattleSystem
{
    public partial class BattleExec : MonoBehaviour
    {
        #region タグジェネレータ

        #region 戦闘前後
       
        // 継続戦闘終了時のタグ生成
        public List<string> TagEndSkillIgnition()
        {
            // The list stays empty and is returned as is when neither side took damage and no
            // barrier absorbed anything in this pass.
            List<string> ret = new List<string>();
            CDebug.Logx(CDEnum.BTL, "継続ループカウント：" + ctrl.procPhaseLoopCount.ToString());
            // Two flags: index 0 becomes true if any unit in the current player division has
            // nonzero BattleDamages, and index 1 does the same for the current enemy division.
            var dam = DataSetDef.SetInitialize(2, false);
            // procPhaseLoopCount selects which division pair this pass covers.
            foreach (var unit in calc.BTL_Player[ctrl.procPhaseLoopCount].GetUnitData())
                if (unit.work.BattleDamages != 0) dam[0] = true;
            foreach (var unit in calc.BTL_Enemy[ctrl.procPhaseLoopCount].GetUnitData())
                if (unit.work.BattleDamages != 0) dam[1] = true;
            CDebug.Logx(CDEnum.BTL, "　ダメージチェック：" + string.Join("/", dam.ConvertAll(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "　ダメージ吸収量：" + string.Join("/", calc.barrierAbsorption.ConvertAll(a => a.ToString()).ToArray()));

            // The player barrier slot is the loop count and the enemy slot is the loop count plus
            // 3, so at loop 1 this checks barrierAbsorption[1] and [4]. Tags are skipped only when
            // all three checks show nothing.
            if (!dam.Contains(true)
                && calc.barrierAbsorption[ctrl.procPhaseLoopCount] == 0
                && calc.barrierAbsorption[ctrl.procPhaseLoopCount + 3] == 0)
            {
                CDebug.Logx(CDEnum.BTL, "　---双方ダメージ値がないのでタグ実行しない。");
                return ret;
            }
            // "modal" comes first, followed by the defense tags for the paired divisions and then
            // the field tags for the same two slots.
            ret.Add("modal");
            ret.AddRange(TagDefensAll(new List<DivisionData>() { calc.battleDivision[ctrl.procPhaseLoopCount], calc.battleDivision[ctrl.procPhaseLoopCount + 3] }, false));
            ret.AddRange(SetFieldTag(new List<int>() { ctrl.procPhaseLoopCount, ctrl.procPhaseLoopCount + 3 }));
            CDebug.Logx(CDEnum.BTL, "　継続数：" + ctrl.procPhaseLoopCount
                + " 最小レギオン：" + ctrl.legionScope[0]
                + " 最大レギオン：" + ctrl.legionScope[1]);
            CDebug.Logx(CDEnum.BTL, "　生成タグ数：" + ret.Count);
            // legionScope[1] acts as the pass count. With legionScope[1] = 3, loop 2 is the last
            // pass: it clears isDawn and appends "lastAttack", and every earlier pass sets isDawn.
            if (ctrl.procPhaseLoopCount == ctrl.legionScope[1] - 1)
            {
                ctrl.isDawn = false;
                ret.Add("lastAttack");
            }
            else
            {
                ctrl.isDawn = true;
            }
            // Every non-empty list ends with "restore".
            ret.Add("restore");
            return ret;
        }
        #endregion

        #region 会話タグ

        /// <summary>
        /// Empty name, image and voice are replaced with DataSetDef.NULL before encoding, while the
        /// dialogue text is kept unchanged. The result is always a one-element list.
        /// </summary>
        public List<string> TagScriptEvent(int side, string name, string image, string voice, string line, bool end = false)
        {
            ScriptCode code = new ScriptCode();
            code.side = side;
            code.name = name == "" ? DataSetDef.NULL : name;
            code.image = image == "" ? DataSetDef.NULL : image;
            code.voice = voice == "" ? DataSetDef.NULL : voice;
            code.lines = line;
            // end is set only when requested; otherwise it keeps ScriptCode's default.
            if (end == true)
                code.end = true;

            return new List<string>() { code.Encode() };
        }

        // 戦闘会話イベント
        public List<string> PreScriptEvent(int n)
        {
            CDebug.Logx(CDEnum.BTL, "戦闘前会話(表示設定：" + view.scriptEvent + ")");
            var SED = new List<ScriptEventDataSet>();
            // tags is a class-level list, not a local. Clearing it empties whatever an earlier
            // call returned, and the list returned here is that same shared instance.
            tags.Clear();
            // Type 0 selects the pre-battle entries for event id n, in their stored order.
            SED.AddRange(UserDataSet.scriptEventDataSet.FindAll(a => (a.id == n && a.type == 0)));

            // Returns with no lines when there are no entries, when the setting is SKIP, or when
            // it is FIRST and the scripts flag for this id is already set. SED[0] is only read
            // after the Count check has passed.
            if (SED.Count == 0 ||
                view.scriptEvent == (int)ScriptEventSetting.SKIP ||
                (view.scriptEvent == (int)ScriptEventSetting.FIRST
                && Gamedata.scripts[SED[0].id] == true))
            {
                return tags;
            }

            CDebug.Logx(CDEnum.BTL, "SED.Count=" + SED.Count);
            // Each entry adds its encoded line, then "waitunlock pause" and "scriptEnd". Only the
            // last entry is encoded with end = true.
            for (int i = 0; i < SED.Count; i++)
            {
                tags.AddRange(TagScriptEvent(SED[i].side, SED[i].name, SED[i].image, SED[i].voice, SED[i].text, i == SED.Count - 1));
                tags.Add("waitunlock pause");
                tags.Add("scriptEnd");
            }
            return tags;
        }

        public List<string> PostScriptEvent(int n, bool result)
        {
            CDebug.Logx(CDEnum.BTL, "戦闘後会話(表示設定：" + view.scriptEvent + ")");
            var SED = new List<ScriptEventDataSet>();
            // Unlike PreScriptEvent, this method builds into a local list and leaves the shared
            // tags field alone.
            var tag = new List<string>();
            // Type 1 is chosen when result is true and type 2 when it is false.
            SED.AddRange(UserDataSet.scriptEventDataSet.FindAll(a => (a.id == n && a.type == (result ? 1 : 2))));
            CDebug.Logx(CDEnum.BTL, "SED.Count=" + SED.Count + " view.scriptEvent=" + view.scriptEvent);
            if (SED.Count == 0 ||
                view.scriptEvent == (int)ScriptEventSetting.SKIP
                || (view.scriptEvent == (int)ScriptEventSetting.FIRST
                    && Gamedata.scripts[SED[0].id] == true))
            {
                return tag;
            }

            for (int i = 0; i < SED.Count; i++)
            {
                tag.AddRange(TagScriptEvent(
                    SED[i].side, SED[i].name, SED[i].image, SED[i].voice, SED[i].text, i == SED.Count - 1));
                tag.Add("waitunlock pause");
                tag.Add("scriptEnd");
            }

            // Only a winning conversation sets the scripts flag that FIRST mode checks. After a
            // loss the flag is left unchanged.
            if (result == true)
                Gamedata.scripts[SED[0].id] = true;

            return tag;
        }
        #endregion

        #region ユニット状態更新タグ
        // ユニット状態更新用会話
        public List<string> TagUpdate(int battledivisionNumber, UnitData unit, bool cutin)
        {
            List<string> ret = new List<string>();
            // num packs division and location as division * 6 + location, so division 2, location
            // 4 gives 16. Each number stays distinct only while location is within 0 to 5.
            var update = new UnitUpdateCode()
            {
                num = battledivisionNumber * 6 + unit.location,
                locate = unit.location,
                division = battledivisionNumber,
                hp = new List<int>() { unit.HP, unit.MAXHPBATTLE },
                status = new List<int>() { unit.POW, unit.DEF, unit.SPD, unit.WIS },
                recovery = new List<int>() { },
                cutin = cutin,
                ailment = unit.skills.skills.GetAilment().ConvertAll(a => a.ToString())
            };

            ret.Add(update.Encode());

            return ret;
        }

        // 戦闘結果テキストの取得
        private string GetResultText(int s, int r)
        {
            // s is the attacker side and r is the result code. With s = 0, r = -2 yields "優勢",
            // while any other s yields "防衛". r = 1 gives "全滅" versus "陥落". Codes not listed,
            // including 0, yield "引分".
            return s == 0
                ? r == -1 ? "完勝" :
                    r == -2 ? "優勢" :
                    r == -3 ? "勝利s" :
                      r == 1 ? "全滅" :
                      r == 2 ? "敗走" :
                      r == 3 ? "撤退" : "引分"
                : r == -1 ? "完勝" :
                    r == -2 ? "防衛" :
                    r == -3 ? "勝利s" :
                     r == 1 ? "陥落" :
                     r == 2 ? "防衛" :
                     r == 3 ? "撤退" : "引分";
        }

        private int GetResultImage(int r)
        {
            // -1 and -3 map to WIN and -2 to DRAW. Every other code, including 0 and all positive
            // codes, maps to LUSE.
            return r == -3 || r == -1 ? (int)ResultImage.WIN 
                : r == -2 ? (int)ResultImage.DRAW 
                : (int)ResultImage.LUSE;
        }

        // 最大コストの取得
        int GetMaxCostEnemys()
        {
            // Returns the highest unit cost among enemy divisions that still have units, with
            // empty slots counted as 0. Divisions costing [3, empty, 5] and [4] give 5. It returns
            // 0 when every enemy division is wiped out.
            var cost = 0;
            foreach (var div in calc.BTL_Enemy)
                //全員撃滅でない場合
                if (div.CheckUnit() > 0)
                    cost = 
                        cost < div.unit.ConvertAll(a => a.IsNull() ? 
                        0 : a.cost).Max() ? 
                        div.unit.ConvertAll(a => a.IsNull() ? 0 : a.cost).Max() : cost;

            return cost;
        }

        #endregion

        #region リザルトタグ
        // リザルトタグ
        public List<string> CreateResultTag(ref ResultCode res)
        {
            // This local list is separate from the tags field used by PreScriptEvent.
            var tags = new List<string>();
            // These totals restart at zero for each result and are filled by the loops below
            // before being copied into res and Gamedata.
            calc.gold = 0;
            calc.exp = 0;
            calc.score = 0;
            var exps = new List<int>();
            //装備、素材のドロップアイテムの個数の取得
            if (Gamedata.battleData.result == -1)
            {
                // Only result -1 creates drops. The two-element rate list is filled by
                // CreateDropItems and stored in res.rate.
                var rate = DataSetDef.SetInitialize(2, 0);
                calc.CreateDropItems(ref res.materials, ref res.equips, ref res.trehun, ref res.rating, ref rate);
                res.rate = rate;
                CDebug.Logx(CDEnum.BTL, "　獲得装備：" + string.Join("/", res.equips.ConvertAll(a => a)
                    .ToArray()));
                CDebug.Logx(CDEnum.BTL, "　獲得素材：" + string.Join("/", res.materials.ConvertAll(a => a)
                    .ToArray()));
                CDebug.Logx(CDEnum.BTL, "　トレハン：" + res.trehun);
                CDebug.Logx(CDEnum.BTL, "確定レート：" + res.rating);
                CDebug.Logx(CDEnum.BTL, "　　レート：" + string.Join(" ~ ", res.rate.ConvertAll(a => a)
                    .ToArray()));
                // Blank ids are dropped after logging, so the item loops further down only see
                // real ids.
                res.materials.RemoveAll(a => a == "");
                res.equips.RemoveAll(a => a == "");

                //割り当て
                foreach (var div in calc.BTL_Enemy)
                    //全員撃滅でない場合
                    if (div.CheckUnit() > 0)
                    {
                        // saleIngot is added once per surviving enemy division. With two survivors
                        // winning 100 and 50 and saleIngot 20, gold becomes 190. The relocation
                        // counter is set before standby.
                        calc.gold += div.GetWinings() + calc.saleIngot;
                        div.SetRelocationCounter();
                        div.SetStandby(3);
                    }
            }
            if (Gamedata.battleData.result == -3)
            {
                // Result -3 settles surviving enemy divisions the same way as -1 but adds no gold.
                foreach (var div in calc.BTL_Enemy)
                    if (div.CheckUnit() > 0)
                    {
                        div.SetRelocationCounter();
                        div.SetStandby(3);
                    }
            }
            if (Gamedata.battleData.result == -2)
            {
                CDebug.Logx(CDEnum.BTL, "gamedata.battleData.attacker="
                    + Gamedata.battleData.attacker);
                if (Gamedata.battleData.attacker == 0)
                {
                    foreach (DivisionData div in calc.BTL_Enemy)
                        if (div.CheckUnit() > 0)
                        {
                            // Only divisions whose ENABLE is false get a relocation counter here,
                            // while every division with units left is put on standby 3.
                            if (!div.ENABLE)
                                div.SetRelocationCounter();

                            div.SetStandby(3);
                        }
                }
                else
                {
                    foreach (DivisionData div in calc.BTL_Enemy)
                        if (div.CheckUnit() > 0)
                        {
                            if (!div.ENABLE)
                                div.SetRelocationCounter();

                            div.SetStandby(3);
                        }
                }
            }
            // Positive results only put surviving enemy divisions on standby, with no relocation
            // counter.
            if (Gamedata.battleData.result > 0)
            {
                foreach (DivisionData div in calc.BTL_Enemy)
                    if (div.CheckUnit() > 0)
                        div.SetStandby(3);
            }

            //戦果の割り当て、ダメージ・現HPの決定、結果決定、戦歴のインクリメント
            for (int i = 0; i < calc.BTL_Enemy.Count; i++)
                if (calc.BTL_Enemy[i].CheckUnit() != 0)
                {
                    // Enemy division i writes to slot 3 + i. The difference is battle max HP minus
                    // current HP, so 1200 and 900 give 300. res.result adds this to whatever value
                    // it held on entry.
                    res.difference[3 + i] = calc.BTL_Enemy[i].MAXHPBATTLE - calc.BTL_Enemy[i].HP;
                    res.HP[3 + i] = calc.BTL_Enemy[i].HP;
                    res.maxHP[3 + i] = calc.BTL_Enemy[i].MAXHPBATTLE;
                    res.result += res.difference[3 + i];
                }
            for (int i = 0; i < calc.BTL_Player.Count; i++)
                if (calc.BTL_Player[i].CheckUnit() != 0)
                {
                    // Player division i writes to slot i, and its losses add into res.damage.
                    res.difference[i] = calc.BTL_Player[i].MAXHPBATTLE - calc.BTL_Player[i].HP;
                    res.HP[i] = calc.BTL_Player[i].HP;
                    res.maxHP[i] = calc.BTL_Player[i].MAXHPBATTLE;
                    res.damage += res.difference[i];
                    CDebug.Logx(CDEnum.BTL, "自軍損害[" + i + "]：" + res.difference[i] + " ");
                }

            // Any negative result counts as a win in resultNow[0], and every player division's
            // winner ranking is raised. Zero and positive results increment resultNow[1].
            if (Gamedata.battleData.result < 0)
            {
                ++Gamedata.forceData.resultNow[0];
                //勝利した場合
                //部隊カウンターに戦差“カウント”し、戦歴を更新
                foreach (var div in calc.BTL_Player)
                    div.IncRankingWinner();
            }
            else
                ++Gamedata.forceData.resultNow[1];

            // This total of remaining player units across all divisions is passed to every GetEXP
            // call below.
            var unit = 0;
            foreach (var div in calc.BTL_Player)
                unit += div.CheckUnit();

            foreach (var div in calc.BTL_Player)
                if (div.CheckUnit() != 0)
                {
                    // Only player divisions with units left gain a battle count and experience.
                    div.IncRankingBattles();
                    foreach (var div1 in calc.BTL_Enemy)
                        //部隊が残っている場合
                        if (div1.CheckUnit() != 0)
                        {
                            int per = 0;
                            List<int> _exp = new List<int>();
                            // GetEXP returns the experience added to calc.exp and fills per and
                            // _exp through ref. per feeds both the saved force exp and the score.
                            calc.exp += div.GetEXP(div1, unit, ref per, ref _exp);
                            UserDataSet.Save.forceData.exp += per;
                            
                            calc.score += per;
                            exps.AddRange(_exp);
                        }

                    // Runs after the enemy settling above, so it sees the enemy state as it is at
                    // this point.
                    div.GetResultStatus(GetMaxCostEnemys());
                }

            //----リザルト画面の設定-----
            res.image = GetResultImage(Gamedata.battleData.result);

            res.text = GetResultText(Gamedata.battleData.attacker, Gamedata.battleData.result);
            
            // Zero entries are removed before averaging, so [0, 40, 60] averages to 50. The int
            // cast truncates any fraction, and an empty list gives 0.
            exps.RemoveAll(a => a == 0);
            res.exp = exps.Count == 0 ? 0 : (int)exps.Average();
            res.gold = calc.gold;
            res.score = calc.score;
            // The same gold total goes into resource[3] and, a few lines below, into resultNow at
            // the DefeatResult.GOLD slot.
            Gamedata.forceData.resource[3].now += calc.gold;
            // TotalPayment supplies the reward list, whose first four entries are added into
            // finalRewardList below.
            res.reward = calc.TotalPayment();

            // リザルトの実績を格納
            Gamedata.forceData.result[Gamedata.chapter].score += calc.score;
            // The gold is added into the slot indexed by DefeatResult.GOLD.
            Gamedata.forceData.resultNow[(int)DefeatResult.GOLD] += calc.gold;

            #region 全体リザルト

            // Each non-empty equip or material id becomes its own entry with count 1, so an item
            // dropped twice appears twice. Names come from itemDataSet by id.
            var finalItem = new List<FinalResultTreasureCode>();

            foreach (var box in res.equips)
                if (!box.IsEmpty())
                    finalItem.Add(new FinalResultTreasureCode()
                    {
                        id = box,
                        name = UserDataSet.itemDataSet.Find(a => a.id == box).name,
                        count = 1
                    });
            foreach (var box in res.materials)
                if (!box.IsEmpty())
                    finalItem.Add(new FinalResultTreasureCode()
                    {
                        id = box,
                        name = UserDataSet.itemDataSet.Find(a => a.id == box).name,
                        count = 1
                    });
            foreach (var item in finalItem)
                Gamedata.finalItemList.Add(item.Encode());

            //戦闘終了までの支払い報酬
            Gamedata.finalRewardList[0] += res.reward[0];
            Gamedata.finalRewardList[1] += res.reward[1];
            Gamedata.finalRewardList[2] += res.reward[2];
            Gamedata.finalRewardList[3] += res.reward[3];
            // Slots 4 and 5 build up damage dealt and damage taken across battles, taken from
            // res.result and res.damage.
            Gamedata.finalRewardList[4] += res.result;
            Gamedata.finalRewardList[5] += res.damage;

            CDebug.Logx(CDEnum.BTL, "結　果：" + Gamedata.battleData.result);
            CDebug.Logx(CDEnum.BTL, "戦　果：" + res.result);
            CDebug.Logx(CDEnum.BTL, "損　害：" + res.damage);
            CDebug.Logx(CDEnum.BTL, "経　験：" + res.exp);
            CDebug.Logx(CDEnum.BTL, "資　金：" + res.gold + "(" + calc.saleIngot + ")");
            CDebug.Logx(CDEnum.BTL, "スコア：" + res.score);
            CDebug.Logx(CDEnum.BTL, "支払報酬：" + string.Join("/", res.reward.ConvertAll(a => a.ToString()).ToArray()));

            CDebug.Logx(CDEnum.BTL, "トレハン：" + res.trehun);
            CDebug.Logx(CDEnum.BTL, " --獲得素材-- " + res.materials.Count);
            foreach (var item in res.materials)
                CDebug.Logx(CDEnum.BTL, " [" + item + "] " + UserDataSet.itemDataSet.Find(a => a.id == item).name);
            CDebug.Logx(CDEnum.BTL, " --獲得装備-- " + res.equips.Count);
            foreach (var item in res.equips)
                CDebug.Logx(CDEnum.BTL, " [" + item + "] " + UserDataSet.itemDataSet.Find(a => a.id == item).name);
            #endregion

            List<DivisionData> me;
            List<DivisionData> enemys;
            // A negative result shows the player side (res.side 0). Any other result shows the
            // enemy side (res.side 1).
            if (Gamedata.battleData.result < 0)
            {
                res.side = 0;
                me = calc.BTL_Player;
                enemys = calc.BTL_Enemy;
            }
            else
            {
                res.side = 1;
                me = calc.BTL_Enemy;
                enemys = calc.BTL_Player;
            }
            var units = new List<UnitData>();
            foreach (var div in me)
                for (int j = 0; j < div.unit.Count; j++)
                    if (div.CheckAlive(j))
                        units.Add(div.unit[j]);
            // When the shown side has no living units, the survivors of the other side are used
            // instead.
            if (units.Count == 0)
                foreach (var div in enemys)
                    for (int j = 0; j < div.unit.Count; j++)
                        if (div.CheckAlive(j))
                            units.Add(div.unit[j]);

            CDebug.Logx(CDEnum.BTL, "戦闘結果：" + Gamedata.battleData.result
                + " 勝利側生存ユニット数：" + units.Count + " List=" + string.Join("/", units.ConvertAll(a => a.IsNull() ? "none" : a.unique)
                                                                .ToArray()));
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to units.Count - 1.
            var data = units[UnityEngine.Random.Range(0, units.Count)];
            res.unit = data.unitDatas.image1[0];
            res.unique = data.unique;
            res.unit = data.unitDatas.image1[0];
            res.unique = data.unique;
            // The title joins the names of the unit's first two titles.
            res.title = data.titles[0].name + data.titles[1].name;
            // Range(0, 3) picks one of winComm entries 0, 1 or 2.
            res.comment = data.unitDatas.winComm[UnityEngine.Random.Range(0, 3)];
            // The whole result is returned as a single encoded tag.
            tags.Add(res.Encode());

            return tags;
        }

        // 決戦リザルトタグ
        /// <summary>
        /// 決戦用のリザルトをエンコードする
        /// </summary>
        /// <param name="res">結果ステータス</param>
        /// <returns>エンコード結果文字列</returns>
        public string FinalBattleTag(ResultCode res)
        {
            var cod = new FinalResultBattleCode();

            CDebug.Logx(CDEnum.BTL, "----第" + Gamedata.countBattle + "戦闘----");

            // The battle index and side come from Gamedata for the current battle.
            cod.index = Gamedata.countBattle;
            cod.side = Gamedata.battleData.attacker;
            cod.field = "<color＝#ffff7f>" + Gamedata.battleData.baseName + "</color>";
            // Side 0 names the invader from the TALE entry, and any other side uses the dominion
            // of the first enemy division, each in its own color markup.
            if (cod.side == 0)
                cod.invader = string.Format("<color＝#84c1ff>{0}</color>", DataSetDef.STR_DOMINIONS_NAME[(int)DominionSpecies.TALE]);
            else
                cod.invader = string.Format("<color＝#d7003a>{0}</color>", DataSetDef.STR_DOMINIONS_NAME[calc.BTL_Enemy[0].enemyDivision.dominion]);
            cod.result = Gamedata.battleData.result;
            //敵部隊
            for (int i = 0; i < calc.BTL_Enemy.Count; i++)
                if (calc.BTL_Enemy[i].CheckUnit() > 0)
                {
                    // Reads enemy slot 3 + i as filled by CreateResultTag. percent is remaining HP
                    // as a fraction, so 900 of 1200 gives 0.75.
                    FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();
                    div.name = calc.BTL_Enemy[i].unique;
                    div.damage = res.difference[3 + i];
                    div.hp = res.HP[3 + i];
                    div.percent = (float)res.HP[3 + i] / (float)res.maxHP[3 + i];
                    CDebug.Logx(CDEnum.BTL, "個別戦果[" + i + "]：" + div.damage);
                    //ユニット
                    for (int j = 0; j < calc.BTL_Enemy[i].unit.Count; j++)
                        if (calc.BTL_Enemy[i].CheckUnit(j))
                            div.icon[calc.BTL_Enemy[i].unit[j].location] =
                                calc.BTL_Enemy[i].unit[j].DEATH
                                ? calc.BTL_Enemy[i].unit[j].unitDatas.image1[0] + "*"
                                : calc.BTL_Enemy[i].unit[j].unitDatas.image1[0];
                    cod.enemys.Add(div);

                }
            //味方部隊
            for (int i = 0; i < calc.BTL_Player.Count; i++)
                if (calc.BTL_Player[i].CheckUnit() > 0)
                {
                    // Player division i reads slot i with the same HP, percent and icon rules used
                    // for the enemy side.
                    FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();
                    div.name = calc.BTL_Player[i].unique;
                    div.damage = res.difference[i];
                    div.hp = res.HP[i];
                    div.percent = (float)res.HP[i] / (float)res.maxHP[i];
                    CDebug.Logx(CDEnum.BTL, "個別損害[" + i + "]：" + div.damage);
                    //ユニット
                    for (int j = 0; j < calc.BTL_Player[i].unit.Count; j++)
                        if (calc.BTL_Player[i].CheckUnit(j))
                            div.icon[calc.BTL_Player[i].unit[j].location] =
                                calc.BTL_Player[i].unit[j].DEATH
                                ? calc.BTL_Player[i].unit[j].unitDatas.image1[0] + "*"
                                : calc.BTL_Player[i].unit[j].unitDatas.image1[0];
                    cod.players.Add(div);

                }

            return cod.Encode();
        }

        private double GetPolicyDamageMagnitude(int att, int def)
        {
            CDebug.Logx(CDEnum.BTL, "GetPolicyDamageMagnitude(int att(" + att + "), int def(" + def + "))" + "    方針ダメージボーナス");

            // Starts at 1.0 and becomes 1.25 only in a cycle: MILITARISM against COMMERCIALISM,
            // COMMERCIALISM against MEDIATION, MEDIATION against MILITARISM.
            double ret = 1.0;
            switch (att)
            {
                case POLICY.MILITARISM:
                    // 1.25F converts to exactly 1.25 as a double.
                    if (def == POLICY.COMMERCIALISM) ret = 1.25F;
                    break;
                case POLICY.MEDIATION:
                    if (def == POLICY.MILITARISM) ret = 1.25F;
                    break;
                case POLICY.COMMERCIALISM:
                    if (def == POLICY.MEDIATION) ret = 1.25F;
                    break;
            }
            // This log text is fixed and printed whatever the inputs were.
            CDebug.Logx(CDEnum.BTL, "att(0):def(2)  or att(1):def(0)  or att(2):def(1)   1.25倍");
            CDebug.Logx(CDEnum.BTL, "ret = " + ret);

            return ret;
        }

        private double GetAlignmentDamageMagnitude(int att, int def)
        {
            CDebug.Logx(CDEnum.BTL, "GetAlignmentDamageMagnitude(int att(" + att + "), int def(" + def + "))" + "    性格ダメージボーナス");

            // LAWFUL and CHAOTIC each get 1.25 against the other, NEUTRAL gets it against both,
            // and ANARCHIC gets it against NEUTRAL. Every other pairing, including same-alignment
            // pairings, stays at 1.0.
            double ret = 1.0;
            switch (att)
            {
                case ALIGNMENT.LAWFUL:
                    if (def == ALIGNMENT.CHAOTIC) ret = 1.25F;
                    break;
                case ALIGNMENT.CHAOTIC:
                    if (def == ALIGNMENT.LAWFUL) ret = 1.25F;
                    break;
                case ALIGNMENT.NEUTRAL:
                    if (def == ALIGNMENT.LAWFUL || def == ALIGNMENT.CHAOTIC) ret = 1.25F;
                    break;
                case ALIGNMENT.ANARCHIC:
                    if (def == ALIGNMENT.NEUTRAL) ret = 1.25F;
                    break;
            }

            CDebug.Logx(CDEnum.BTL, "att(0):def(1)  or att(1):def(0)  "
                + "or att(2):def(0or1)  or att(3):def(2)   1.25倍");
            CDebug.Logx(CDEnum.BTL, "ret = " + ret);

            return ret;
        }
        #endregion

        #endregion

    }

}
