/*
 * Battle bookkeeping for BattleCalc: each group's chosen target is stored as one global slot,
 * group times six plus unit position, with player groups 0-2 and enemy groups 3-5. The target
 * lists are sized by CreateTargetList and then filled by SetTaegrtList, so these two run in that
 * order. Those stored slots are read back for targeting and for the P010 taunt check. At battle
 * end, CheckAllDeath decides whether the fight is over and CheckResult writes the outcome into
 * GameData. CreateDropItems and TotalPayment roll rewards, charge upkeep from Force.resource and
 * register items, while FoolsLie rebuilds the shared J024, J035 and J036 flags and the H101
 * target.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using System.Linq;
using CoreSystem;

namespace BattleSystem
{
    /// <summary>
    /// 戦局データクラス
    /// 戦場での出来事を管理するメインクラス
    /// 
    /// 管理するもの
    /// ・捕捉
    /// </summary>
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// 対象リストを作る
        /// </summary>
        /// <param name="pleg">プレイヤーレギオン</param>
        /// <param name="eleg">エネミィーレギオン</param>
        public void CreateTargetList(List<DivisionData> pleg, List<DivisionData> eleg)
        {
            // リストの作成
            List<int> count;
            // Slot 0 counts enabled player divisions and slot 1 counts enabled enemy divisions;
            // each count becomes the length of the matching target list below.
            count = DataSetDef.SetInitialize<int>(2, 0);

            // プレイヤー残存勢力軍
            for (int i = 0; i < pleg.Count; i++)
            {
                if (pleg[i].ENABLE)
                {
                    count[0]++;
                }
            }

            // 敵残存勢力軍
            for (int i = 0; i < eleg.Count; i++)
            {
                if (eleg[i].ENABLE)
                {
                    count[1]++;
                }
            }

            // プレイヤー組からのターゲットリストを作る
            Player2EnemyTargetList = DataSetDef.SetInitialize<int>(count[0], -1);
            // 敵組からのターゲットリストを作る
            Enemy2PlayerTargetList = DataSetDef.SetInitialize<int>(count[1], -1);

            // Both lists start with -1 in every entry. For a division that still has units,
            // SetTaegrtList decodes that -1 as {0, -1} before replacing it with a chosen target.
            SetTaegrtList();
        }

        /// <summary>
        /// ターゲットリストを作る
        /// </summary>
        public void SetTaegrtList()
        {
            // プレイヤー組から見た敵対象を設定
            for (int i = 0; i < BTL_Player.Count; i++)
            {
                if (BTL_Player[i].CheckUnit() > 0)
                {
                    // Decodes the stored global slot into a group and a unit position; in the
                    // player list the group is an enemy group 3-5.
                    List<int> temp = ConvertLocalLocation(Player2EnemyTargetList[i]);
                    // Shifts the enemy group down by three so CheckTargetDivUnit gets an index
                    // into BTL_Enemy; an initial -1 entry becomes group -3 here.
                    temp[0] -= 3;
                    var t = BTL_Player[i].CheckTargetDivUnit(BTL_Enemy, i, temp[0], temp[1]);
                    // Re-encodes the returned enemy-side pair as a global slot: group 1, unit 4
                    // gives (1 + 3) * 6 + 4 = 28.
                    Player2EnemyTargetList[i] = (t[0] + 3) * 6 + t[1];
                }
            }

            // 敵組から見たプレイヤー対象を設定
            for (int i = 0; i < BTL_Enemy.Count; i++)
            {
                if (BTL_Enemy[i].CheckUnit() > 0)
                {
                    // Enemy entries already hold player groups 0-2, so no offset is applied in
                    // either direction.
                    List<int> temp = ConvertLocalLocation(Enemy2PlayerTargetList[i]);
                    var t = BTL_Enemy[i].CheckTargetDivUnit(BTL_Player, i, temp[0], temp[1]);
                    // Group 2, unit 5 is stored as 2 * 6 + 5 = 17.
                    Enemy2PlayerTargetList[i] = (t[0]) * 6 + t[1];
                }
            }
        }

        /// <summary>
        /// プレイヤー対敵対象を設定
        /// </summary>
        /// <param name="current">現在のボタン位置</param>
        /// <param name="target">プレイヤー組位置</param>
        /// <param name="unit">ユニット位置</param>
        public void SetEnemyTarget(int current, int target, int unit)
        {
            // 一斉か
            if (view.collective)
            {
                
                // Collective mode points every player group at the same slot, then returns so the
                // single-entry write below is skipped.
                for (int i = 0; i < Player2EnemyTargetList.Count; i++)
                {
                    Player2EnemyTargetList[i] = target * 6 + unit;
                }
                return;
            }
            // Outside collective mode only the entry of the group behind the pressed button
            // changes.
            Player2EnemyTargetList[current] = target * 6 + unit;
        }

        /// <summary>
        /// プレイヤー対敵対象を変換
        /// </summary>
        /// <returns>ターゲット番号</returns>
        /// <param name="d">ターゲット組</param>
        public int GetPlayer2EnemyTarget(int d)
        {
            // Subtracts the base slot of enemy group d + 3, so an entry of 28 with d = 1 yields
            // unit 4. An entry aimed at a different enemy group yields a number outside 0-5.
            return Player2EnemyTargetList[d] - ((d + 3) * 6);
        }

        /// <summary>
        /// 新チーム戦でスキルは用いられるか。
        /// </summary>
        public void RoundBattleSkillInitialize()
        {
        }

        /// <summary>
        /// 全滅確認
        /// 
        /// 決着がついた場合は true
        /// </summary>
        /// <returns>決着の有無</returns>
        public bool CheckAllDeath()
        {
            //　生存確認
            List<bool> parts = new List<bool>();
            // Each list holds one flag per non-null division of its side, true when that division
            // has no living unit.
            List<bool> enemies = new List<bool>();
            for (int i = 0; i < 3; i++)
            {
                if (!battleDivision[i].IsNull())
                {
                    var pl = battleDivision[i].GetAliveUnitData();
                    parts.Add(pl.Count == 0);
                }
            }
            for (int i = 3; i < 6; i++)
            {
                if (!battleDivision[i].IsNull())
                {
                    var en = battleDivision[i].GetAliveUnitData();
                    enemies.Add(en.Count == 0);
                }
            }
            // The battle goes on only while both sides still have a non-null division with a
            // living unit. A side with no non-null divisions leaves its list empty and so also
            // ends the battle.
            if (enemies.Contains(false) && parts.Contains(false))
            {
                return false;
            }
            else
            {
                //決着がついたユニット判定
                return true;
            }
        }

        /// <summary>挑発行為チェック</summary>
        /// <param name="unit">[i] 判定ユニット</param>
        /// <param name="counter">[i] true:反撃時判定</param>
        /// <param name="side">[i] ユニット当人の所属（0:プレイヤー, 1:敵）</param>
        /// <returns>[o] 判定結果（ture:被挑発)</returns>
        public bool CheckP010(UnitData unit, int side, bool counter = false)
        {
            CDebug.Logx(CDEnum.BTL, string.Format("★挑発行為チェック　ユニット：{0}　勢力：{1}　判定：{2}", unit.unique, side, counter));
            CDebug.Logx(CDEnum.BTL, string.Format("思考停止の有無[{0}]：{1}", unit.unique, unit.work.CalcJ030[0]));
            //思考停止ユニットは判定無視
            if (unit.work.CalcJ030[0] > 0)
            {
                // A unit whose CalcJ030[0] is above zero skips the taunt search and gets true, the
                // same value an untaunted unit gets.
                return true;
            }
            // ------------------------------
            // 挑発行為発動から対象組の計上数をリストにする。
            // ------------------------------
            bool gRet = true;

            // 自分目線
            var wlist = (side == 0) ? Enemy2PlayerTargetList : Player2EnemyTargetList;
            // By default the opposing side's choices are checked: a player unit (side 0) reads
            // Enemy2PlayerTargetList against enemy divisions 3, 4 and 5. wlist[i] and
            // battleDivision[slist[i]] describe the same group.
            var slist = ((side == 0) ? new List<int>() { 3, 4, 5 } : new List<int>() { 0, 1, 2 });

            if (counter)
            {
                // 反撃目線
                wlist = (side == 0) ? Player2EnemyTargetList : Enemy2PlayerTargetList;
                // For a counter, the unit's own side's list and divisions are used instead.
                slist = ((side == 0) ? new List<int>() { 0, 1, 2 } : new List<int>() { 3, 4, 5 });
            }

            // 最初に参照する位置の演算。
            // 戦隊の位置とユニットの配置位置から算出
            int FirstNumber = unit.DOMINIONS * (6 * 3);
            // templist is the unit's own side, searched below for the group that holds the unit,
            // while FirstNumber has started at 18 for DOMINIONS 1 and 0 for DOMINIONS 0.
            var templist = (unit.DOMINIONS == 0) ? BTL_Player : BTL_Enemy;
            int d = 0;
            // d ends as the position of the unit's division within its side; if no index matches,
            // the loop leaves d at 3.
            for (; d < 3; d++)
            {
                if (unit.DIVISION.index == templist[d].index)
                {
                    break;
                }
            }
            // Produces the same global slot the target lists store. An enemy unit at location 2 of
            // its side's second group gives 18 + 6 + 2 = 26, matching (1 + 3) * 6 + 2 from
            // SetTaegrtList.
            FirstNumber += (d * 6) + unit.location;


            for (int i = 0; i < 3; i++)
            {
                int tauntedCount = 0;


                // A list holds one entry per enabled division counted in CreateTargetList, so a
                // shorter list ends the scan early.
                if (wlist.Count <= i)
                {
                    break;
                }
                CDebug.Logx(CDEnum.BTL, "[" + i.ToString() + "]" + unit.unitDatas.name + " (" + FirstNumber.ToString() + "==" + wlist[i].ToString() + ")は、挑発ターゲットされているか？[" + slist[i].ToString() + "組]");
                // 選ばれた組が戦場の組か
                if (FirstNumber == wlist[i])
                {
                    CDebug.Logx(CDEnum.BTL, "　├─[" + battleDivision[slist[i]].unique + "]");
                    // 対象組の１ユニットずつチェック
                    for (int U = 0; U < 6; U++)
                    {
                        // Only present, living units count, and each adds its number of active
                        // P010 skills.
                        if (battleDivision[slist[i]].unit[U] != null && !battleDivision[slist[i]].unit[U].DEATH)
                        {
                            tauntedCount += battleDivision[slist[i]].unit[U].skills.skills.GetSkillIdActiveCount("P010");
                            CDebug.Logx(CDEnum.BTL, "　├─[" + battleDivision[slist[i]].unit[U].unique + "] 累計挑発数：" + tauntedCount.ToString());
                        }
                    }
                    // 挑発ユニットがいる場合は、被挑発
                    if (tauntedCount > 0)
                    {
                        // A taunting unit in any targeting group makes the result false, and later
                        // groups cannot set it back to true.
                        gRet = false;
                    }
                    CDebug.Logx(CDEnum.BTL, "　└─[" + i.ToString() + "]" + unit.unitDatas.name + " (" + FirstNumber.ToString() + "==" + wlist[i].ToString() + ") 挑発 [" + battleDivision[slist[i]].unique + "]：" + tauntedCount.ToString() + "個" + "  結果＝" + gRet);
                }
            }

            // true means no group aimed at this unit carries an active P010; false means at least
            // one does.
            return gRet;
        }

        /// <summary>挑発処理 Initiative用に引数を簡潔にみやすく。</summary>
        public bool CheckP010(InitiativeData data)
        {
            // Initiative callers always use the normal view, never the counter view.
            return CheckP010(data.unit, data.side, false);
        }

        /// <summary>
        /// 位置変換
        /// 
        /// グローバルな位置記録を
        /// 組の位置とユニット位置に変換する
        /// </summary>
        /// <returns>復元した値</returns>
        /// <param name="u">座標</param>
        /// <param name="localDiv">組の位置を片側の位置に変換する</param>
        public List<int> ConvertLocalLocation(int u, bool localDiv = false)
        {
            // Integer division splits the slot, so 26 gives {4, 2}. With localDiv the group is
            // reduced modulo 3 to a one-side index, giving {1, 2}.
            var list = new List<int>() { -1, -1 };
            list[0] = u / 6;
            list[1] = u - (list[0] * 6);
            if (localDiv)
            {
                list[0] %= 3;
            }
            return list;
        }

        /// <summary>
        /// 距離位置変換
        /// 
        /// 基本の距離を
        /// グローバルな距離記録に変換する
        /// 
        /// 0 1 2 | 3 4 5
        /// </summary>
        /// <returns>変換した値</returns>
        /// <param name="d">グループ</param>
        /// <param name="u">ユニット位置</param>
        public int ConvertGlobalLocation(int d, int u)
        {
            // Inverse of ConvertLocalLocation without localDiv for non-negative slots: d = 4, u =
            // 2 gives 26.
            return d * 6 + u;
        }



        /// <summary>
        /// 現在残存している戦隊数を返す
        /// 
        /// 0 = プレイヤー
        /// 1 = 敵
        /// </summary>
        public List<int> GetLegionCount()
        {
            List<int> ret = DataSetDef.SetInitialize<int>(2, 0);
            // Counts non-null slots only, without checking for living units; slots 0-2 are the
            // player side and 3-5 the enemy side, so battleDivision needs at least six entries.
            for (int i = 0; i < 6; i++)
            {
                if (i < 3 && battleDivision[i] != null)
                {
                    ret[0]++;
                }
                if (i > 2 && battleDivision[i] != null)
                {
                    ret[1]++;
                }
            }
            return ret;
        }

        void Start()
        {
            // Unity calls Start once before the object's first frame update; here it only raises
            // battleStartFlg.
            battleStartFlg = true;
        }

        /// <summary>
        /// バトルによる味方ユニットの報酬取得
        /// </summary>
        public void RewardSkill()
        {
            // Each player division settles its own post-battle skill payment through
            // SkillBattlePay.
            for (int d = 0; d < BTL_Player.Count; d++)
            {
                BTL_Player[d].SkillBattlePay();
            }
        }

        /// <summary>
        /// 勝利判定
        /// 
        /// 1 = win
        /// 2 = drawwin
        /// -1 = lose
        /// -2 = drawlose
        /// -3 = skip勝利
        /// 3 = 撤退
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="res">判定の種類</param>
        public int CheckResult(DataSetDef.ENUM_RESULT res)
        {
            // Every branch stores its code in GameData.battleData.result, which is also the return
            // value.
            switch (res)
            {
                case DataSetDef.ENUM_RESULT.skip勝利:
                    // A skip win leaves missionBattleDatas untouched and applies HP0All to every
                    // enemy division instead.
                    GameData.battleData.result = -3;
                    // 残存部隊を強制敗北まで追い込む
                    for (int i = 0; i < BTL_Enemy.Count; i++)
                    {
                        BTL_Enemy[i].HP0All();
                    }
                    break;
                case DataSetDef.ENUM_RESULT.撤退:
                    // A withdrawal counts fully defeated enemy divisions and adds to
                    // missionBattleDatas[2], the same counter the win branches use.
                    GameData.battleData.result = 3;
                    EnemyDefeatCount();
                    GameData.missionBattleDatas[2]++;
                    break;
                default:
                    // The difference is tested from the top. 1.0 or more is a loss (-1), from 0.5
                    // up to 1.0 is a draw loss (-2), exactly 0.0 is a win (1), and anything else,
                    // between 0 and 0.5 or below 0, is a draw win (2).
                    var tlp = Divisions.GetDifference(BTL_Player, BTL_Enemy);

                    if (tlp >= 1.0)
                    {
                        GameData.battleData.result = -1;
                        EnemyDefeatCount();
                        GameData.missionBattleDatas[1]++;
                    }
                    else if (tlp >= 0.5)
                    {
                        GameData.battleData.result = -2;
                        EnemyDefeatCount();
                        GameData.missionBattleDatas[1]++;
                    }
                    else if (tlp == 0.0)
                    {
                        GameData.battleData.result = 1;
                        EnemyDefeatCount();
                        GameData.missionBattleDatas[2]++;
                    }
                    else
                    {
                        GameData.battleData.result = 2;
                        EnemyDefeatCount();
                        GameData.missionBattleDatas[2]++;
                        // Only a negative difference leaves the enemy divisions at 1 HP through
                        // HP1All; a difference of 0.3 gives result 2 without it.
                        if (tlp < 0.0)
                        {
                            // hpが1の敗残兵
                            for (int i = 0; i < BTL_Enemy.Count; i++)
                            {
                                BTL_Enemy[i].HP1All();
                            }
                        }
                    }
                    break;
            }

            // Each call appends two entries, the first entry of battleData.enemy and then the
            // result code, so resultBattle holds pairs in call order.
            GameData.resultBattle.Add(GameData.battleData.enemy[0]);
            GameData.resultBattle.Add(GameData.battleData.result);

            return GameData.battleData.result;
        }

        /// <summary>
        /// 敵全滅判定を行い、そのときの判定値を格納
        /// </summary>
        private void EnemyDefeatCount()
        {
            // Adds one to missionBattleDatas[0] for each enemy division whose DEATHALL is set;
            // calling it again for the same battle adds again.
            for (int i = 0; i < BTL_Enemy.Count; i++)
            {
                if (BTL_Enemy[i].DEATHALL)
                {
                    GameData.missionBattleDatas[0]++;
                }
            }
        }

        /// <summary>
        /// ★1のメダリオンチェック
        /// </summary>
        /// <returns>The medallion list.</returns>
        public List<ItemData> CheckMedallionList0()
        {
            return ItemDataCtrl.FindAll((a) =>
            {
                // Matches every item with equipType id 17 and rarity 0, without the open filter
                // that CheckMedallionList applies.
                return (a.equipType.id == 17 && a.rare == 0);
            });
        }

        /// <summary>
        /// メダリオンのチェック
        /// </summary>
        /// <returns>The medallion list.</returns>
        public List<ItemData> CheckMedallionList()
        {
            List<ItemData> retlst = new List<ItemData>();
            for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++)
            {
                // A rarity whose base rate in REM_MEDALLION_LISTRATE is negative is never offered.
                if (DataSetDef.REM_MEDALLION_LISTRATE[i] > -1)
                {
                    // Half of division 0's CalcR003[0] is added to the base rate. CalcR003[0] = 40
                    // and a base of 30 give 50, which passes when 50 exceeds Rand100(); a rate of
                    // 100 or more passes without a roll.
                    int rate = (battleDivision[0].work.CalcR003[0] / 2) + DataSetDef.REM_MEDALLION_LISTRATE[i];
                    if (rate >= 100 || rate > DataSetDef.Rand100())
                    {
                        retlst.AddRange(ItemDataCtrl.FindAll((a) =>
                        {
                            // Each passing rarity adds all of its open items with equipType id 17,
                            // so the list can hold several rarities at once.
                            return (a.equipType.id == 17 && a.rare == i && a.open);
                        }));
                    }
                }
            }
            return retlst;
        }

        /// <summary>
        /// メダリオンのドロップチェック
        /// </summary>
        /// <returns>メダリオン</returns>
        public List<string> CheckMedallion()
        {
            // ctr is the number of rarity-0 draws: one when the Sqrt of (difficulty + 1) * 2.5
            // reaches the random threshold, plus one for an event battle, so at most two.
            int ctr = ((((DOUBLE)((GameData.difficulty + 1) * 2.5)).Sqrt >= Random.Range(DataSetDef.MIN_MEDALLION_RATE, DataSetDef.MAX_MEDALLION_RATE) ? 1 : 0)
                       + (GameData.eventBattle ? 1 : 0));
            DOUBLE col = (DOUBLE)(GameData.difficulty + GameData.difficulty2);
            // iRate is the number of 50% rolls for CheckMedallionList items. Integer division
            // turns a top-hunter CalcR003[0] of 250 into 2, and the truncated Sqrt of the summed
            // difficulties is added to that.
            int iRate = TopTreasureHunterSelection().work.CalcR003[0] / 100 + (int)col.Sqrt;

            List<string> retlst = new List<string>();

            List<ItemData> lst = CheckMedallionList0();
            if (lst.Count > 0)
            {
                for (int i = 0; i < ctr; i++)
                {
                    // Draws are made with replacement, so one medallion id can appear more than
                    // once; an int Random.Range excludes its upper bound, which keeps the index
                    // inside lst.
                    retlst.Add(lst[Random.Range(0, lst.Count)].id);
                }

            }

            lst = CheckMedallionList();
            if (lst.Count > 0)
            {
                for (int i = 0; i < iRate; i++)
                {
                    if (DataSetDef.Rand100() < 50)
                    {
                        retlst.Add(lst[Random.Range(0, lst.Count)].id);
                    }
                }
            }

            foreach (var s in retlst)
            {
                // Dropped medallions raise their item's max here directly; they do not go through
                // ItemOpenAdd.
                if (ItemDataCtrl.DicId.ContainsKey(s))
                {
                    ItemDataCtrl.DicId[s].max++;
                }
            }
            return retlst;
        }

        /// <summary>
        /// インゴットの生成
        /// </summary>
        /// <returns>インゴット</returns>
        public string MakeIngot(int rareNo)
        {
            ItemDrop id = new ItemDrop();
            // A fresh ItemDrop is created for each ingot.
            return id.MakeIngotID(rareNo);
        }

        /// <summary>
        /// 粉砕のドロップチェック
        /// </summary>
        /// <returns>インゴット</returns>
        public List<string> CheckCrushMoney()
        {
            // ctr[j] counts successful rolls per rarity j across all player divisions.
            List<int> ctr = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
            List<string> retlst = new List<string>();
            for (int i = 0; i < BTL_Player.Count; i++)
            {

                for (int j = 0; j < DataSetDef.ITEM_RARE_COUNT; j++)
                {
                    // Each division gets CalcR004[j] rolls at rarity j, so a value of 3 gives
                    // three rolls. A roll succeeds when REM_CRUSHMONEY_RATE[j] exceeds Rand100().
                    for (int count = 0; count < BTL_Player[i].work.CalcR004[j]; count++)
                    {
                        if (DataSetDef.REM_CRUSHMONEY_RATE[j] > DataSetDef.Rand100())
                        {
                            ctr[j]++;
                        }
                    }
                }
            }

            for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++)
            {
                for (int j = 0; j < ctr[i]; j++)
                {
                    // Rarity indexes are zero-based here but ingot rarities start at 1, so the
                    // ctr[0] ingots are made with rarity 1.
                    retlst.Add(MakeIngot(i + 1));
                }
            }
            // The generated ingots are registered through ItemOpenAdd before being returned.
            ItemOpenAdd(retlst);

            return retlst;
        }

        /// <summary>
        /// インゴットの自動売却
        /// </summary>
        /// <param name="retlst">Retlst.</param>
        public void AutoSale(List<string> retlst)
        {
            int sale = 0;
            foreach (var s in retlst)
            {
                // Only items found in DicId with equipType id 13 are sold, and each contributes a
                // quarter of its price, truncated per item.
                if (ItemDataCtrl.DicId.ContainsKey(s) && ItemDataCtrl.DicId[s].equipType.id == 13)
                {
                    sale += (int)(ItemDataCtrl.DicId[s].price / 4f); // 4分の一で売却。
                }
            }
            // Only this call's total is added to resource 3. saleIngot keeps the running total.
            sale = (int)(sale / 2f); // 2分の１で売却。
            // The summed quarters are halved and truncated again: two items priced 100 give 25 +
            // 25 = 50, and then 25.
            saleIngot += sale;
            Force.resource[3].now += sale;
        }

        /// <summary>
        /// 報酬の判定を行う
        /// 
        /// 自組戦隊
        /// ※組が無い場合は該当組を飛ばす
        /// </summary>
        /// <returns>合計値された兵糧を返す</returns>
        public List<int> TotalPayment()
        {
            // Charges upkeep for the divisions in BTL_Player.
            return TotalPayment(BTL_Player);
        }

        /// <summary>
        /// 合計費用の算出
        /// </summary>
        /// <returns>合計費用</returns>
        /// <param name="divisions">後払いの値を支払う組</param>
        public List<int> TotalPayment(List<DivisionData> divisions)
        {
            // 返し用
            List<int> ret = new List<int>() { 0, 0, 0, 0, 0 };
            // The five result slots from each division are combined with the 加算 mode of
            // SetList2List. Slot 4 from PaymentProc is a 0 or 1 flag, not an amount.
            for (int i = 0; i < divisions.Count; i++)
            {
                // 支払い処理
                ret = DataSetDef.SetList2List(ret, PaymentProc(divisions[i]), DataSetDef.ENUM_SETPOWVAL.加算);
            }
            return ret;
        }

        /// <summary>
        /// 支払い処理
        /// 
        /// divisionはユニット存在隊のみ処理
        /// </summary>
        /// <returns>如何払った値</returns>
        /// <param name="dd">支払い先のクラス</param>
        private List<int> PaymentProc(DivisionData dd)
        {
            // Slots 0-3 hold amounts taken from Force.resource by the same index; slot 4 is set to
            // 1 when a unit could not be paid.
            List<int> ret = new List<int>() { 0, 0, 0, 0, 0 };
            // 戦隊に人がいる場合
            if (dd.CheckUnit() > 0)
            {
                // SkillR005ExecCalc runs once before the loop, and each unit's Payment then reads
                // dd.work.CalcR005[0].
                dd.SkillR005ExecCalc();
                // ユニット数分回す
                for (int i = 0; i < dd.divs.Count; i++)
                {
                    // ユニットが存在する場合
                    if (dd.CheckUnit(i))
                    {
                        UnitData unit = dd.unit[i];
                        int pay = unit.Payment(dd.work.CalcR005[0]);
                        // A unit with pay -1 has no resource to charge and is skipped, although
                        // Payment has already been called for it.
                        if (unit.pay > -1)
                        {
                            // Payment comes first from the unit's own resource and falls back to
                            // resource 3. A cost of 30 with 20 in the own resource and 50 in
                            // resource 3 takes 30 from resource 3 and adds it to ret[3].
                            if (Force.resource[unit.pay].now >= pay)
                            {
                                Force.resource[unit.pay].now -= pay;
                                ret[unit.pay] += pay;
                            }
                            else if (Force.resource[3].now >= pay)
                            {
                                Force.resource[3].now -= pay;
                                ret[3] += pay;
                            }
                            else
                            {
                                // When neither resource covers the whole cost, nothing is
                                // deducted; the unit loses 15 loyalty and ForcedReject is called
                                // on it.
                                unit.loyalty -= 15;
                                unit.ForcedReject();
                                ret[4] = 1;
                            }

                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 最高の発掘者を選出する。
        /// </summary>
        /// <returns>The hunter selection.</returns>
        private DivisionData TopTreasureHunterSelection()
        {
            // The fresh DivisionData is the baseline. A player division with units must have a
            // strictly higher CalcR003[0] to replace the current pick, and ties keep the earlier
            // division. If no division beats the baseline, the fresh instance itself is returned.
            DivisionData temp = new DivisionData();
            for (int i = 0; i < BTL_Player.Count; i++)
            {
                if (BTL_Player[i].CheckUnit() > 0)
                {
                    if (BTL_Player[i].work.CalcR003[0] > temp.work.CalcR003[0])
                    {
                        temp = BTL_Player[i];
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// 報酬ドロップアイテムの生成を行う
        /// </summary>
        /// <param name="material">表記用リスト</param>
        /// <param name="equip">装備品用</param>
        public void CreateDropItems(ref List<string> material, ref List<string> equip, ref int trehun, ref int rating, ref List<int> rate)
        {
            // The top hunter is chosen once and used for every enemy division's GetDrop roll; its
            // CalcR003[0] is reported back through trehun.
            ItemDrop id = new ItemDrop();
            DivisionData topHunter = TopTreasureHunterSelection();
            trehun = topHunter.work.CalcR003[0];
            for (int i = 0; i < BTL_Enemy.Count; i++)
            {
                // Only enemy divisions that still have units yield drops.
                if (BTL_Enemy[i].CheckUnit() != 0)
                {
                    // アイテムドロップ抽選
                    int start = material.Count;
                    bool eqpFlg = false;
                    // rating and rate are passed by reference and carry over from one enemy
                    // division to the next. eqpFlg routes the single drop into either equip or
                    // material.
                    var temp = id.GetDrop(topHunter, BTL_Enemy[i], ref rating, ref rate, ref eqpFlg);
                    if (eqpFlg)
                    {
                        equip.Add(temp);
                    }
                    else
                    {
                        material.Add(temp);
                    }

                    // メダリオン処理
                    material.AddRange(CheckMedallion());

                    // 粉砕処理
                    material.AddRange(CheckCrushMoney());

                    // 食材ドロップチェック
                    material.AddRange(CheckFoodStuff2(BTL_Enemy[i]));
                    // CheckFoodStuff1, like CheckMedallion and CheckCrushMoney above, does not
                    // take the enemy division, so its rolls repeat once for each enemy division
                    // with units.
                    material.AddRange(CheckFoodStuff1());

                    // Only this pass's material slice is offered to AutoSale; items placed in
                    // equip are not.
                    AutoSale(material.GetRange(start, material.Count - start));
                }
            }
        }


        /// <summary>
        /// 愚者の嘘
        /// </summary>
        public void FoolsLie()
        {
            // The three flags are reset and rebuilt from every division before H101 is decided.
            CDebug.Logx(CDEnum.SKILL, "<b>＋＋愚者の嘘集計＋＋</b>");
            List<int> pml = new List<int>();
            List<int> eml = new List<int>();

            // Index 0 of flgJ024 and flgJ035 is the player side and index 1 the enemy side, chosen
            // by each division's PLAYER property.
            flgJ024 = DataSetDef.SetInitialize<bool>(2, false);
            flgJ035 = DataSetDef.SetInitialize<bool>(2, false);
            flgJ036 = false;

            // 正々堂々（J036）
            for (int divs = 0; divs < battleDivision.Count; divs++)
            {
                // スキル生存確認
                battleDivision[divs].SetExecActiveAll();
                // 正々堂々判定。
                if (battleDivision[divs].CheckJ036())
                {
                    // A single division with J036 anywhere on the field sets flgJ036, which blocks
                    // H101 for both sides.
                    flgJ036 = true;
                }
            }
            if (flgJ036)
            {
                CDebug.Logx(CDEnum.SKILL, string.Format("　＋正々堂々(flgJ036)：{0}", flgJ036));
            }

            // 地形無効
            // 地形無効（J035）
            for (int divs = 0; divs < battleDivision.Count; divs++)
            {
                // スキル生存確認
                battleDivision[divs].SetExecActiveAll();
                // SetExecActiveAll is run again on each division before its J035 and J024 checks.
                if (battleDivision[divs].CheckJ035())
                {
                    // プレイヤー勢力側地形無効
                    if (battleDivision[divs].PLAYER)
                    {
                        flgJ035[0] = true;
                    }
                    else
                    {
                        flgJ035[1] = true;
                    }
                }

				// 決戦領域（J024)
                if (battleDivision[divs].CheckJ024())
                {
                    // プレイヤー勢力側決戦領域
                    if (battleDivision[divs].PLAYER)
                    {
                        flgJ024[0] = true;
                    }
                    else
                    {
                        flgJ024[1] = true;
                    }
                }
            }
            // 地形無効（J035）
            if (flgJ035.Contains(true))
            {
                CDebug.Logx(CDEnum.SKILL, string.Format("　＋地形無効(flgJ035)：[{0} / {1}]", flgJ035[0], flgJ035[1]));
            }

            // 決戦領域（J024)
            if (flgJ024.Contains(true))
            {
                CDebug.Logx(CDEnum.SKILL, string.Format("　＋決戦領域(flgJ024)：[{0} / {1}]", flgJ024[0], flgJ024[1]));
            }


            // 愚者の嘘は、正々堂々・地形無効が無い場合に算出する。
            if (flgJ036 == false && flgJ035[1] == false && flgJ035[0] == false)
            {
                // 自陣の過去状況取得。
                for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
                {
                    // H101 is computed only when no division has J036 and neither side has J035.
                    // Each side's value is the largest GetH001()[1] among its first
                    // BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE divisions, and Max() needs that
                    // count to be above zero.
                    var t = BTL_Player[i].GetH001();
                    pml.Add(t[1]);
                }
                int pl = pml.Max();

                // 敵陣側の過去状況
                for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
                {
                    var t = BTL_Enemy[i].GetH001();
                    eml.Add(t[1]);
                }
                int en = eml.Max();

                CDebug.Logx(CDEnum.SKILL, "　愚者の嘘   自軍側：" + pl + "  敵軍側：" + en);

                // 以降は、比較して差がある場合は小さい側に差分を適用する
                // 上記判定に該当しない場合は、効果を解除する。

                // 決戦判定が行われたとき、優劣ゼロ化(ただし設置者側が大きかったら解除し、もう一つの大きい方は演算)
                if (flgJ024[0] && flgJ024[1])
                {
                    // With J024 on both sides both values are zeroed, so the effect ends up
                    // cleared.
                    pl = 0;
                    en = 0;
                }
                if (flgJ024[0] && en > pl)
                {
                    // A side holding J024 may not be the smaller one. With player J024, pl = 2 and
                    // en = 5 both become 0, while pl = 5 and en = 2 stay and give the enemy side a
                    // power of 3.
                    en = 0;
                    pl = 0; // 設置者側に優位が行った場合、巻き戻しを行う
                }
                if (flgJ024[1] && pl > en)
                {
                    pl = 0;
                    en = 0; // 設置者側に優位が行った場合、巻き戻しを行う
                }
                CDebug.Logx(CDEnum.SKILL, "　愚者の嘘  決戦集計後 -> 自軍側：" + pl + "  敵軍側：" + en);

                if (pl > en)
                {
                    // targetH101 names the side that receives the effect. A value of 1 puts
                    // powerH101 = pl - en on every enemy division through LockExecActiveBase and
                    // shows it on panel 1.
                    targetH101 = 1;
                    powerH101 = pl - en;

                    // 他ユニット用　対象の愚者の嘘要素を追加
                    for (int i = 0; i < BTL_Enemy.Count; i++)
                    {
                        BTL_Enemy[i].LockExecActiveBase(powerH101);
                    }

                    // パネルに情報を置く
                    if (!tacticsEffectPanel[1].ContainsKey("愚"))
                    {
                        tacticsEffectPanel[1].Add("愚", powerH101);
                    }
                    else
                    {
                        tacticsEffectPanel[1]["愚"] = powerH101;
                    }
                    // Removing the entry from panel 0 leaves the 愚 marker on only one side's
                    // panel.
                    tacticsEffectPanel[0].Remove("愚");

                    CDebug.Logx(CDEnum.SKILL, "　自軍側：大");
                }
                else if (pl < en)
                {
                    // This is the mirror case: 0 targets the player side with a power of en - pl.
                    targetH101 = 0;
                    powerH101 = en - pl;

                    // 他ユニット用　対象の愚者の嘘要素を追加
                    for (int i = 0; i < BTL_Player.Count; i++)
                    {
                        BTL_Player[i].LockExecActiveBase(powerH101);
                    }

                    // パネルに情報を置く
                    if (!tacticsEffectPanel[0].ContainsKey("愚"))
                    {
                        tacticsEffectPanel[0].Add("愚", powerH101);
                    }
                    else
                    {
                        tacticsEffectPanel[0]["愚"] = powerH101;
                    }
                    tacticsEffectPanel[1].Remove("愚");

                    CDebug.Logx(CDEnum.SKILL, "　敵軍側：大");
                }
                else
                {
                    // Equal values give targetH101 -1 and power 0, and the marker is removed from
                    // both panels.
                    targetH101 = -1;
                    powerH101 = 0;

                    // パネルに残っていたら削除する。
                    tacticsEffectPanel[0].Remove("愚");
                    tacticsEffectPanel[1].Remove("愚");

                    CDebug.Logx(CDEnum.SKILL, "　自軍敵軍：同数");
                }
                CDebug.Logx(CDEnum.SKILL, "＋＋愚者の嘘集計・完了 (差分効果)＋＋");
            }
            else
            {

                // J036 or J035 clears the effect the same way equal values do.
                targetH101 = -1;
                powerH101 = 0;

                // パネルに残っていたら削除する。
                tacticsEffectPanel[0].Remove("愚");
                tacticsEffectPanel[1].Remove("愚");

                CDebug.Logx(CDEnum.SKILL, "＋＋愚者の嘘集計・完了（正々堂々・地形無効により 無効)＋＋");

            }

            // 補遺　地形判定処理行事

            for (int divs = 0; divs < battleDivision.Count; divs++)
            {
                // This pass runs after H101 whatever the flags are, and visits the living units of
                // enabled divisions.
                if (battleDivision[divs].ENABLE)
                {
                    for (int unit = 0; unit < battleDivision[divs].unit.Count; unit++)
                    {
                        if (battleDivision[divs].CheckAlive(unit))
                        {
                            UnitData u = battleDivision[divs].unit[unit];

                            //　地形：部族無効
                            if (u.work.flg_M056LostTribe)
                            {
                                // A unit flagged by an earlier pass goes through
                                // BTL_M056LostTribeBackup before the check below, and that check
                                // then copies whatever tribe the unit holds at that point.
                                u.BTL_M056LostTribeBackup();
                            }
                            // An active M055 keeps M056 from clearing the tribe.
                            if (u.skills.skills.GetSkillIdActiveCount("M055") <= 0)
                            {
                                if (u.skills.skills.GetSkillIdActiveCount("M056") != 0)
                                {
                                    u.work.flg_M056LostTribe = true;
                                    // The current tribe is stored in M056TribeBackup and then
                                    // emptied; the flag marks the unit for the next pass.
                                    u.work.M056TribeBackup = string.Copy(u.unitDatas.tribe); //現在のtribeを保持
                                    u.unitDatas.tribe = "";
                                }
                            }
                        }
                    }
                }
            }
        }

        public string SetScream(UnitData ud)
        {
            // The checks run in a fixed order and each match overwrites the previous path, so the
            // last matching tribe wins: a tribe containing both 竜 and 女 gets scream01. With no
            // match an empty string is returned.
            string sePath = "";
            if (ud.tribe.IndexOf("蟲") != -1)
            {
                sePath = "se/SE1001_scream06";
            }
            if (ud.tribe.IndexOf("竜") != -1)
            {
                sePath = "se/SE1001_scream05";
            }
            if (ud.tribe.IndexOf("獣") != -1)
            {
                sePath = "se/SE1001_scream04";
            }
            if (ud.tribe.IndexOf("器") != -1)
            {
                sePath = "se/SE1001_scream03";
            }
            if (ud.tribe.IndexOf("男") != -1)
            {
                sePath = "se/SE1001_scream02";
            }
            if (ud.tribe.IndexOf("女") != -1)
            {
                sePath = "se/SE1001_scream01";
            }
            return sePath;

        }


        /// <summary>
        /// 戦術スキル解除処理
        /// </summary>
        /// <param name="dd">Dd.</param>
        public bool TacticsSkillClear(DivisionData dd)
        {
            // Returns false without changing anything when the division has no tactics or its id
            // is empty; true means ClearTacticsData ran.
            if (dd.tactics.IsNull() || dd.tactics.id == "")
            {
                return false;
            }

            // 戦術データを解除する
            dd.ClearTacticsData();

            return true;
        }

        /// <summary>
        /// 現在の組を変更する
        /// </summary>
        /// <param name="d">勢力</param>
        public void SetCurrentDivision(int d)
        {
            // 選択先を取得する
            main.DivisionSelect(d);
            // The same slot is selected on both sides, d on the player side and d + 3 on the enemy
            // side.
            main.DivisionSelect(d + 3);
        }

        public int GetRoundCount()
        {
            // battleRound 5 and battleCount 2 give 4, and equal values give 1.
            return GameData.battleRound - GameData.battleCount + 1;
        }

        /// <summary>
        /// 画像の判定
        /// </summary>
        /// <param name="n">ネーム</param>
        /// <param name="f">画像</param>
        /// <returns>The unit image.</returns>
        public static string GetUnitImage(string n, string f)
        {
            // n appears twice in the path: n = A01 and f = face give unitresource@bfsA01:faceA01.
            return string.Format("unitresource@bfs{0}:{1}{0}", n, f);
        }

        /// <summary>
        /// 食材の生成
        /// </summary>
        /// <returns>食材</returns>
        public string MakeFoodStuff(int rareNo)
        {
            ItemDrop id = new ItemDrop();
            // A fresh ItemDrop is created for each food item.
            return id.MakeFoodStuffID(rareNo);
        }

        /// <summary>
        /// 食材のドロップ判定【１】
        /// 
        /// 食材参照のスキルは味方全員から。
        /// 
        /// </summary>
        /// <returns>食材</returns>
        public List<string> CheckFoodStuff1()
        {
            List<int> ctr = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
            List<int> ctr2 = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
            List<string> retlst = new List<string>();

            // 味方のユニットを回収する

            List<UnitData> ud = new List<UnitData>();
            foreach (DivisionData i in BTL_Player)
            {
                // Collects living units from player divisions that are non-null, have an index
                // above NONINDEX and still have units.
                if (i != null && i.index > DataSetDef.NONINDEX && i.CheckUnit() != 0)
                {
                    ud.AddRange(i.GetAliveUnitData());
                }
            }

            foreach (UnitData u in ud)
            {
                foreach (SkillBase ske in u.skills.skills.GetSkillIdActive(DataSetDef.STR_SKILL_CRUSHFOOD))
                {
                    // ドロップ枠の選定
                    int lv = (ske.power <= 0 ? 0 : (ske.power >= DataSetDef.LIMIT_FOODSTUFF_RATE ? DataSetDef.LIMIT_FOODSTUFF_RATE : ske.power));
                    // 配列識別用の変更
                    lv--;
                    // Each active skill's power is clamped to 0..LIMIT_FOODSTUFF_RATE and lowered
                    // by one to form a rarity index. Power 3 adds a slot at ctr[2], and power 0 or
                    // less is skipped. LIMIT_FOODSTUFF_RATE must not exceed ITEM_RARE_COUNT for
                    // ctr to hold the index.
                    if (lv < 0)
                    {
                        continue;
                    }
                    ctr[lv]++;
                }
            }

            // レアリティ抽選を行う
            for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++)
            {
                for (int j = 0; j < ctr[i]; j++)
                {
                    // Each slot is one roll, which succeeds when REM_FOODSTUFF_RATE[i] exceeds
                    // Rand100().
                    if (DataSetDef.REM_FOODSTUFF_RATE[i] > DataSetDef.Rand100())
                    {
                        ctr2[i]++;
                    }
                }
            }

            // アイテム配布処理
            for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++)
            {
                for (int j = 0; j < ctr2[i]; j++)
                {
                    // Rarity index i becomes food rarity i + 1, the same shift CheckCrushMoney
                    // uses.
                    retlst.Add(MakeFoodStuff(i + 1));
                }
            }
            // The generated food is registered through ItemOpenAdd before being returned.
            ItemOpenAdd(retlst);
            return retlst;
        }

        /// <summary>
        /// 食材のドロップ判定【２】
        /// </summary>
        /// <returns>食材</returns>
        public List<string> CheckFoodStuff2(DivisionData dd)
        {
            List<string> retlst = new List<string>();

            DOUBLE col = (DOUBLE)(dd.MAXCOST + dd.CheckUnit());

            DOUBLE col2 = (DOUBLE)(GameData.difficulty + GameData.difficulty2);


            // The two Sqrt values are summed, truncated and clamped to 0..LIMIT_FOODSTUFF_RATE2.
            int ctr = (int)(col.Sqrt + col2.Sqrt);
            ctr = (ctr <= 0 ? 0 : (ctr >= DataSetDef.LIMIT_FOODSTUFF_RATE2 ? DataSetDef.LIMIT_FOODSTUFF_RATE2 : ctr));
            // An int Random.Range excludes its upper bound, so rare falls in 0..ctr. With ctr 3
            // there are four outcomes, and 0 means no drop.
            int rare = Random.Range(0, ctr + 1);
            if (rare > 0)
            {
                retlst.Add(MakeFoodStuff(rare));
            }
            // The single food item, if any, is registered through ItemOpenAdd.
            ItemOpenAdd(retlst);
            return retlst;
        }

        /// <summary>
        /// アイテムの開放に加算する
        /// </summary>
        /// <param name="itemList">Item list.</param>
        private void ItemOpenAdd(List<string> itemList)
        {
            foreach (var s in itemList)
            {
                // Each id is looked up by a search over ItemDataCtrl, and ids with no matching
                // item are skipped.
                ItemData temp = ItemDataCtrl.Find((a) =>
                {
                    return (a.id == s);
                });

                if (temp != null)
                {
                    // max -1 is treated as a first drop: OpenRankItems runs for the item's rarity
                    // and max becomes 1. Every later drop increments max.
                    if (temp.max == -1)
                    {
                        ItemDrop.OpenRankItems(temp.rare);
                        temp.max = 1;
                    }
                    else
                    {
                        temp.max++;
                    }
                }
            }
        }

        /// <summary>戦局スキル発動時の組状態バックアップ用クラス</summary>
        public class BackUpDivsLeader
        {
            /// <summary>戦隊序列数バックアップ用リスト</summary>
            private readonly List<int> divs;

            /// <summary>統率の有無バックアップ</summary>
            private int leader;

            /// <summary>補助の有無バックアップ</summary>
            private int assist;

            /// <summary>
            /// コンストラクタ内の初期化
            /// </summary>
            public BackUpDivsLeader()
            {
                // divs is sized by DIVISIONDATASET_DIVS, so Push and Pop assume dd.divs has no
                // more entries than that.
                divs = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
                leader = DataSetDef.NONINDEX;
                assist = DataSetDef.NONINDEX;
            }

            /// <summary>変更前の情報をバックアップする</summary>
            public void Push(DivisionData dd)
            {
                // Push must run before the temporary change and Pop after it, since Pop restores
                // whatever the last Push stored.
                for (int i = 0; i < dd.divs.Count; i++)
                {
                    divs[i] = dd.divs[i];
                }
                leader = dd.leader;
                assist = dd.assistUnitPosition[0];
            }

            /// <summary>戦局における一時的な組の状態変更を元に戻す</summary>
            public void Pop(DivisionData dd)
            {
                for (int i = 0; i < dd.divs.Count; i++)
                {
                    dd.divs[i] = divs[i];
                }
                dd.leader = leader;
                // The assist position is restored only for a division whose enemyDivision is null.
                if (dd.enemyDivision == null)
                {
                    dd.assistUnitPosition[0] = assist;
                }
                //組行動が移動した場合、戦術ユーザーの位置を戻す
                if (dd.tactics.user != DataSetDef.NONINDEX)
                {
                    // Undoes a shift of shiftCount positions in a ring of six: user 1 with
                    // shiftCount 3 goes back to 4, and user 4 goes back to 1.
                    dd.tactics.user = dd.tactics.user >= (dd.work.shiftCount) ? dd.tactics.user - (dd.work.shiftCount) : dd.tactics.user + 6 - (dd.work.shiftCount);
                }
                // shiftCount is reset after use, so a second Pop without a new shift leaves
                // tactics.user unchanged.
                dd.work.shiftCount = 0;
            }
        }

        /// <summary>序列制御用の情報構成</summary>
        public partial class InitiativeData
        {
            /// <summary>組の勢力</summary>
            public  int side;

            /// <summary>組の位置</summary>
            public int dIdx;

            /// <summary>対象組</summary>
            public DivisionData div;

            /// <summary>対象組の対面関係</summary>
            public DivisionData relative;

            /// <summary>ユニットの位置</summary>
            public int uIdx;

            /// <summary>対象ユニット</summary>
            public UnitData unit;

            /// <summary>対象ユニットの状態での優先度</summary>
            public int value;

            /// <summary>戦場の序列</summary>
            public int gIdx;
        }
    }
}
