using CDJson;
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using UnityEngine;
using DG.Tweening;
using CoreSystem;
#if UNITY_IOS && !UNITY_EDITOR
using UnityEngine.iOS;
#endif

namespace BattleSystem
{
    /// <summary>計算に用いるデータと主処理を描く部分</summary>
    public partial class BattleCalc : MonoBehaviour
    {
        //コンポーネント定義
        [SerializeField] TagTestController tagTestCtrl;
        [SerializeField] BattleView view;
        [SerializeField] BattleControl ctrl;
        [SerializeField] BattleExec exec;
        [SerializeField] BattleUiHandler handl;
        [SerializeField] MainPanelControl main;
        public BattleUiHandler HANDL => handl;

        GameData GameData => UserDataSet.Save.gameData;
        LDTacticsDataSet Tactics => UserDataSet.tacticsDataSet; //戦ロジ用
        DivisionDataControl Divisions => UserDataSet.Save.divisions;
        ItemDataControl ItemDataCtrl => UserDataSet.Save.itemData;

        /// <summary>勢力情報へのアクセッサ</summary>
        ForceData Force { get => UserDataSet.Save.forceData; set => UserDataSet.Save.forceData = value; }

        /// <summary>領地状態へのアクセッサ</summary>
        public List<DivisionDataField> DivisionField { get => UserDataSet.Save.divisionField; set => UserDataSet.Save.divisionField = value; }



        //各データはをUserdataSet.csから受け取る・反映させる


        #region  ---画面制御用のデータ---

        [HideInInspector] public List<int> shift;            //移動量
        [HideInInspector] public int movement;               //移動量
        [HideInInspector] public int attack;                 //攻撃量
        [HideInInspector] public int damage;                 //与ダメージ量
        [HideInInspector] public int exp;                    //獲得経験値
        [HideInInspector] public int score;                  //達成得点
        [HideInInspector] public int gold;                    //獲得ゴールド
        public List<int> barrierAbsorption;   //[継続計算]

        public bool theWorld;// [I009] J013時戦闘計算スキップ判定に用いる(他スキルや効果では不使用)
        #endregion

        #region ---【2021.08.06 @九頭龍橋攻略戦】戦ロジステ：戦力比計算で使用---
        /// <summary>戦ロジステ編成用：戦力比計算内部名（ 英字_数字 ）＆値（ 英字 ）　例；FIR_1 = "火力"</summary>
        [HideInInspector] public List<Dictionary<string, int>> tacticsEffectPanel = new List<Dictionary<string, int>> { new Dictionary<string, int>(), new Dictionary<string, int>() };

        #endregion
        #region ---敵の攻撃対象を保管するListとプロパティ---
        [HideInInspector] public List<int> Player2EnemyTargetList; //スキルでの攻撃対象を保管
        [HideInInspector] public List<int> Enemy2PlayerTargetList; //スキルでの攻撃対象を保管

        //スキルで攻撃対象が変更された時にどの軍団index
        public List<int> currentDivision;   

        /// <summary>自軍から敵軍への現在の攻撃対象  未設定の場合は-1</summary>
        public int Player2EnemyCurrentDivision
        {
            get
            {
                if (currentDivision[0] == -1 || Player2EnemyTargetList.Count == 0)
                    return -1;
                return Player2EnemyTargetList[currentDivision[0]];
            }
        }

        /// <summary>敵軍から自軍への現在の攻撃対象  未設定の場合は-1</summary>
        public int Enemy2PlayerCurrentDivision
        {
            get
            {
                if (currentDivision[1] == -1 || Enemy2PlayerTargetList.Count == 0)
                    return -1;
                return Enemy2PlayerTargetList[currentDivision[1]];
            }
        }

        #endregion

        [HideInInspector] public bool battleStartFlg;
        [HideInInspector] public bool unLockFlag;

        /// <summary>IDの師団＆編成</summary>
        [HideInInspector] public List<DivisionData> battleDivision;
        /// <summary>IDの師団＆編成のバックアップ</summary>
        [HideInInspector] public List<UnitBackUp> battleDivisionBackup;
        /// <summary>[スキル名称リスト] [0]:自陣　[1]:敵陣</summary>
        [HideInInspector] public List<string>[] panelLists = { new List<string>(), new List<string>() };
        /// <summary>[バックアップ] 師団リーダー</summary>
        public List<BackUpDivsLeader> backupDivLeader;

        public int attDiv;
        public int attIdx;
        public UnitData attUnit;
        public DivisionData attDivDat;
        public int defDiv;
        public int defIdx;
        public UnitData defUnit;
        public DivisionData defDivDat;
        public int saleIngot;
        public List<BattleSelectTarget> btlSelectTarget;
        public List<int> Player2EnemyTarget; //[0]:敵師団 [1]:敵部隊
        public List<int> Enemy2PlayerTarget; //[0]:自師団 [1]:自部隊

        /// <summary>攻撃カウント　ダメージを与える際の計算回数</summary>
        public int attackCount;
        /// <summary>使用した戦法のユニットデータ</summary>
        public List<UnitData> tacticsUintData;
        /// <summary>使用した戦法のコスト</summary>
        public List<int> tacticsUsesCost;

        /// <summary>J007[範囲無効]スキル 効果判定フラグ</summary>
        private bool _FlgJ007;
        /// <summary>J031[先陣の誉]スキル 効果判定フラグ</summary>
        private bool _FlgJ031;

        public bool isProtect;

        public bool flgCalcE001002;     //[E001範囲計略]または[E002拡散計略]が発動した時をTRUEにする

        public bool flgCalcJ027028;     //[J027][J028]のスキルが一回でものて処理された場合TRUEになる

        public int powerH101;           //[H101]:神算計略スキル 最も戦力の高い計算値
        public int targetH101;          //[H101]:神算計略スキル 最も戦力の高い計算値　＝＞ ターゲット表示用変数


        public List<bool> flgJ024;      //[J024]:偽報スキル 効果判定値
        public List<bool> flgJ035;      //[J035]:流言スキル 効果判定値
        public bool flgJ036;            //[J035]:流言スキル　発動済みか判定値


        /// <summary>戦闘イニシアチブデータ</summary>
        public List<InitiativeData> initiativeList;
        /// <summary>現在のイニシアチブ位置</summary>
        public int currentInitiative;
        /// <summary>現在のイニシアチブの全ての戦闘が終了した</summary>
        public bool unitBattleEndFlg;
        /// <summary>同じ部隊による行動がバックファイアした時のチェック用、敵味方破線</summary>
        public int preAttackSide;
        /// <summary>同じ部隊による行動がバックファイアした時のチェック用、敵味方の師団info</summary>
        public int preAttackDiv;
        /// <summary>同じ部隊による行動がバックファイアした時のチェック用、敵味方の部隊info</summary>
        public int preAttackIndex;

        /// <summary>対象戦法を発動する師団  指定なしの場合は-1</summary>
        [HideInInspector] public List<int> tacDivision;
        /// <summary>対象軍団候補  指定なしの場合は-1</summary>
        [HideInInspector] public List<int> targetDivision;
        /// <summary>戦法ターゲット可能フラグ</summary>
        [HideInInspector] public bool tacTarget;


        /// <summary>戦闘データ</summary>
        #region -Battle Calclation Data-
        public List<DivisionData> BTL_Player => battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER, DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE);
        public List<DivisionData> BTL_Enemy => battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY, DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE);

        public int BTL_Player_Count
        {
            get
            {
                int cnt = 0;
                for (int i = 0; i < BTL_Player.Count; i++)
                {
                    if (BTL_Player[i].CheckUnit() > 0)
                        cnt++;
                }
                return cnt;
            }
        }

        public int BTL_Enemy_Count
        {
            get
            {
                int cnt = 0;
                for (int i = 0; i < BTL_Enemy.Count; i++)
                {
                    if (BTL_Enemy[i].CheckUnit() > 0)
                        cnt++;
                }

                return cnt;
            }
        }

        /// <summary>攻撃する部隊の師団</summary>
        public List<DivisionData> BTL_AttDiv => attDiv != 0 ? BTL_Enemy : BTL_Player;

        /// <summary>受ける部隊の師団</summary>
        public List<DivisionData> BTL_DefDiv => attDiv != 1 ? BTL_Enemy : BTL_Player;

        /// <summary>敵味方勢力を返す</summary>
        public int BTL_Side(int battleDivisionIndex)
        {
            return battleDivisionIndex <= DataSetDef.NONINDEX ? -1 :
                battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER ? 0 :
                battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_ENEMY ? 1 : -1;
        }


        /// <summary>引数のユニットが存在する師団を戦場に発見し、
        /// 戦場上の師団位置(見つからなければNONINDEX)を返す</summary>
        public int BTL_Position(UnitData ud)
        {
            int limit;
            List<DivisionData> dl;
            int find = DataSetDef.NONINDEX;

            //自軍と敵軍、どちらにいるか
            if (ud.dominion == 0)
            {
                limit = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                dl = BTL_Player;
            }
            else
            {
                limit = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                dl = BTL_Enemy;
            }

            for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
            {
                //戦場に生きている師団で
                if (dl[i].CheckUnit() == 0) continue;
                //捜索対象ユニットが存在したら
                if (dl[i].divs.FindIndex(a => a == ud.index) > DataSetDef.NONINDEX)
                {
                    //基準値に＋して戻り値に
                    find = limit + i;
                    break;
                }
            }
            return find;
        }

        #endregion
        #region  ---各ユニットの場所特定（数値取得）---

        /// <summary>引数の師団の戦場上の位置Indexを返す</summary>
        public int GetDivisionLocation(DivisionData targetdd)
        {
            return GetDivisionLocation(targetdd, true);
        }

        /// <summary>引数の師団の戦場上の位置Indexを返す　offsetがfalseの場合は敵軍を全体Indexで返す</summary>
        public int GetDivisionLocation(DivisionData targetdd, bool offset)
        {
            int find = targetdd == null ? DataSetDef.NONINDEX :
                       targetdd.dominion == 0 ? BTL_Player.FindIndex(a => a.index == targetdd.index) :
                                                BTL_Enemy.FindIndex(a => a.index == targetdd.index);

            if (find > DataSetDef.NONINDEX && !offset)
            {
                find = targetdd.dominion == 0 ? find : find + DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE;
            }
            return find;
        }
        #endregion

        #region ---アクティブスキルの効果の付与先と範囲の計算 + Active スキル テキスト用の部分---
        /// <summary>指定した師団が、引数の師団を支援スキル発動の位置にいるかを調べる</summary>
        public bool CheckAssistSkillExec(int dominion, DivisionData myDiv, int assistDivLocation)
        {
            List<DivisionData> dls = dominion == 0 ? BTL_Player : BTL_Enemy;

            //引数師団の支援ユニットの指定の判定
            return myDiv.ALIVELEADER && assistDivLocation < dls.Count && dls[assistDivLocation].ALIVEASSISTUNIT;
        }
        /// <summary>J015（ 乱撃） J006(奇襲）J005(範囲奇襲)
        /// 専用のターゲット取得</summary>
        /// <param name="side">敵軍or自軍</param>
        /// <param name="myDiv">攻撃側の師団index</param>
        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv)
        {
            Set2Target(side, myDiv, false);
        }
        /// <summary>J015（ 乱撃） J006(奇襲）J005(範囲奇襲)
        /// 専用のターゲット取得</summary>
        /// <param name="side">敵軍or自軍</param>
        /// <param name="myDiv">攻撃側の師団index</param>
        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv, bool checkMydiv)
        {
            List<int> att;
            List<DivisionData> target;

            /*
             * リストのセットを行う
             * 最後の引数 checkMydiv は対象師団が攻撃側に設定されたときに
             * 再抽選を行わないかどうかのチェックを行いを任意にするため
             */
            if (side == DataSetDef.ENUM_BATTLE_SIDE.player)
            {
                if (myDiv < Player2EnemyTargetList.Count && Player2EnemyTargetList[myDiv] > DataSetDef.NONINDEX)
                {
                    Player2EnemyTarget[0] = Player2EnemyTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS - DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                    Player2EnemyTarget[1] = Player2EnemyTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }

                target = BTL_Enemy;
                att = Player2EnemyTarget;
            }
            else
            {
                if (myDiv < Enemy2PlayerTargetList.Count && Enemy2PlayerTargetList[myDiv] > DataSetDef.NONINDEX)
                {
                    Enemy2PlayerTarget[0] = Enemy2PlayerTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS;
                    Enemy2PlayerTarget[1] = Enemy2PlayerTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }

                target = BTL_Player;
                att = Enemy2PlayerTarget;
            }

            if (att[0] == DataSetDef.NONINDEX || (!target[myDiv].ENABLE && att[0] == myDiv) || (checkMydiv && att[0] != myDiv))
            {
                List<int> arry = BTL_Player[0].CheckTargetDivUnit(target, myDiv, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
                att[0] = arry[0];
                att[1] = arry[1];
                return;
            }

            if (target[att[0]] == null || att[1] == DataSetDef.NONINDEX ||
                target[att[0]].unit[att[1]] == null || target[att[0]].unit[att[1]].DEATH)
            {
                att[1] = BTL_Player[0].GetTargetDEFHP(target[att[0]].leader);
            }
        }

        #endregion

        /// <summary>[バックアップ] 師団リーダーのデータをPush</summary>
        public void BackUpDivLeaderPush()
        {
            //バックアップを作成
            for (int i = 0; i < battleDivision.Count; i++)
                backupDivLeader[i].Push(battleDivision[i]);
        }
        /// <summary>[バックアップ] 師団リーダーのデータをPop</summary>
        public void BackUpDivLeaderPop()
        {
            for (int i = 0; i < battleDivision.Count; i++)
                backupDivLeader[i].Pop(battleDivision[i]);
        }

        #region ---スキルフラグ操作プロパティ---

        /// <summary>J007[範囲無効]スキル 効果判定フラグ</summary>
        public bool 範囲無効 { get => _FlgJ007; set => _FlgJ007 = value; }

        /// <summary>J031[先陣の誉]スキル 効果判定フラグ</summary>
        public bool 先陣の誉 { get => _FlgJ031; set => _FlgJ031 = value; }
        #endregion

        #region ---イニシアチブ計算---
        /// <summary>引数のイニシアチブデータをソートして返す</summary>
        private List<InitiativeData> SortInitiative(List<InitiativeData> dat)
        {
            List<InitiativeData> before = new List<InitiativeData>();
            List<InitiativeData> after = new List<InitiativeData>();

            for (int i = 0; i < dat.Count; i++)
            {
                before.Add(new InitiativeData(dat[i]));
            }

            while (before.Count > 0)
            {
                InitiativeData max = before[0];
                int cnt = 0;
                for (int i = 1; i < before.Count; i++)
                {
                    if (max.value < before[i].value)
                    {
                        max = before[i];
                        cnt = i;
                    }

                }
                after.Add(new InitiativeData(max));
                before.RemoveAt(cnt);
            }
            return after;

        }

        /// <summary>[J013 + I013] 途中に計算が入ることからJ013部分のみここに記述して使う。
        /// SetI013から参照して値を代入する</summary>
        public void SetI013()
        {
            for (int j = 0; j < initiativeList.Count; j++)
            {
                initiativeList[j].unit.work.ClearI013();

                initiativeList[j].unit.skills.skills.BattleSkillExecCalc(
                    "I013", initiativeList[j].div, null, initiativeList[j].unit, null);

                CDebug.Logx(CDEnum.SKILL, $"{initiativeList[j].unit.unique}.乾坤一擲（I030）：" +
                    $"{initiativeList[j].unit.skills.skills.CheckI030()}");

                #region ---乾坤一擲によりスキル効果及びイニシアチブデータの再設定
                if (!ExtraConstants.CHECK_I030 || !initiativeList[j].unit.skills.skills.CheckI030())
                {
                    /* [J038 + I013 | J013 + I013] 
                     * J038='追撃阻止' I013='軍団攻撃' J013='最大攻撃回数増加' それぞれの連携スキル
                     */
                    List<int> finalDataJ038 = DataSetDef.SetInitialize(2, 0);
                    if (!initiativeList[j].relative.IsNull())
                        finalDataJ038 = initiativeList[j].relative.GetJ038();

                    if (finalDataJ038[1] > 0)
                    {
                        CDebug.Logx(CDEnum.SKILL,
                            initiativeList[j].relative.unit[finalDataJ038[0]].unique + ".追撃阻止最大値："
                            + finalDataJ038[1].ToString());
                    }
                    if (!initiativeList[j].unit.skills.skills.CheckI005())
                    {
                        //追撃分を求める計算　(最大攻撃回数増加 - 追撃阻止) (対象ユニットが負値をとる場合は下限値0へセット)
                        int calc = initiativeList[j].unit.work.CalcI013[0];
                        calc = calc - finalDataJ038[1] < 0 ? 0 : calc - finalDataJ038[1];

                        CDebug.Logx(CDEnum.SKILL,
                            $"{initiativeList[j].unit.unique}.確率追撃[{initiativeList[j].unit.work.CalcI013[0]}]" +
                            $" - 追撃阻止[{finalDataJ038[1]}] = {calc}");

                        //追撃加算数の算出 最大攻撃回数増加 - 追撃阻止の値から追撃決定
                        int additional = calc <= 0 ? 0 : calc % 100 > DataSetDef.Rand100(0) ?
                                                      1 + calc / 100 : calc / 100;

                        CDebug.Logx(CDEnum.SKILL, $"{initiativeList[j].unit.unique}.追撃加算数：+{additional}回");

                        //繰り返し実行する回数だけリストを追加する
                        for (int i = 0; i < additional; i++)
                        {
                            //イニシアチブデータをコピーして挿入
                            InitiativeData wrk = new InitiativeData(initiativeList[j]);
                            initiativeList.Insert(++j, wrk);
                        }
                    }
                    //I005 == true -------------
                    else
                    {
                        //追撃分を求める計算　(最大攻撃回数増加 - 追撃阻止) (対象ユニットが負値をとる場合は下限値0へセット)
                        int calc = initiativeList[j].unit.work.CalcI013[0] - finalDataJ038[1] < 0 ? 0 :
                            initiativeList[j].unit.work.CalcI013[0] - finalDataJ038[1];
                        CDebug.Logx(CDEnum.SKILL,
                            $"{initiativeList[j].unit.unique}.確率追撃値(ー追撃阻止)：{calc}  " +
                            $"[{initiativeList[j].unit.work.CalcI013[1]} - {finalDataJ038[1]} ]");

                        //I005考慮の軍団攻撃用の値をJ038の影響下でもう一度計算
                        initiativeList[j].unit.work.CalcI013[1] +=
                           calc <= 0 ? 0 : calc % 100 > DataSetDef.Rand100(0) ?
                               1 + calc / 100 : calc / 100;
                        CDebug.Logx(CDEnum.SKILL,
                                $"{initiativeList[j].unit.unique}.確率追撃値（軍団攻撃）" +
                                $"CalcI013[0]：{initiativeList[j].unit.work.CalcI013[0]} " +
                                $"CalcI013[1]：{initiativeList[j].unit.work.CalcI013[1]}");
                    }
                }
                else
                {
                    CDebug.Logx(CDEnum.SKILL,
                        $"{initiativeList[j].unit.unique}.確率追撃値（乾坤一擲による追加無効）：" +
                        $"{initiativeList[j].unit.work.CalcI013[0]}");
                }
                #endregion
            }
        }

        /// <summary>[I005] 軍団攻撃のスキルから攻撃回数を追加</summary>
        public void SetI005()
        {
            List<int> cnt = new List<int> { BTL_Player.Count(a => a.ENABLE), BTL_Enemy.Count(a => a.ENABLE) };

            for (int j = 0; j < initiativeList.Count; j++)
            {
                initiativeList[j].unit.work.ClearI005();

                initiativeList[j].unit.skills.skills.BattleSkillExecCalc(
                    "I005", null, null, null, null);


                int calc = initiativeList[j].unit.work.CalcI005[0] + initiativeList[j].unit.work.CalcI013[1];

                CDebug.Logx(CDEnum.SKILL,
                    $"[cntI005={calc}] {initiativeList[j].unit.unique}.軍団攻撃値CalcI005[0]：{initiativeList[j].unit.work.CalcI005[0]}" +
                    $"  確率追撃値(軍団用追撃値)CalcI013[1]：{initiativeList[j].unit.work.CalcI013[1]}");

                if (calc > 0)
                {
                    int max = calc > 3 ? 3 : calc;
                    int dec = max - 1;

                    if (dec > 0)
                    {
                        int available = initiativeList[j].side == 0 ? cnt[1] : initiativeList[j].side == 1 ? cnt[0] : 0;

                        for (int i = 0; i < dec; i++)
                        {
                            if (--available <= 0)
                                break;

                            //イニシアチブデータをコピーして挿入
                            InitiativeData wrk = new InitiativeData(initiativeList[j]);
                            initiativeList.Insert(++j, wrk);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>イニシアチブデータの取得</summary>
        public void GetInitiative()
        {
            FoolsLie();

            //戦場に存在する師団及びユニットのスピードを取得　リスト更新
            initiativeList = new List<InitiativeData>();

            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckAlive(j))
                        continue;

                    // 軍団攻撃時にinitiativeListへ相関師団情報を届けるための識別情報 
                    DivisionData targetDiv = null;

                    if (BTL_Side(i) == 0)
                    {
                        if (BTL_Enemy[i].ENABLE)
                            targetDiv = BTL_Enemy[i];
                    }
                    else
                    {
                        if (BTL_Player[i - 3].ENABLE)
                            targetDiv = BTL_Player[i - 3];
                    }

                    initiativeList.Add(new InitiativeData(
                        BTL_Side(i),
                        //敵味方divisionIndex(配列要素数と合致したindex)
                        i % DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE,
                        battleDivision[i],
                        targetDiv,
                        // 敵味方正div identityIndex
                        j, battleDivision[i].unit[j],
                        battleDivision[i].unit[j].work.initiative)
                    );
                }
            }
            //スピードからソートしてリストを更新
            initiativeList = SortInitiative(initiativeList);

            #region --- 【[J013:最大攻撃回数増加][J038：追撃阻止][I005:軍団攻撃]　--- 

            //[J013(連携)] + [I013]
            SetI013();

            //[I005:軍団攻撃]
            SetI005();

            #endregion

            currentInitiative = 0;
            unitBattleEndFlg = false;
            unLockFlag = false;
            preAttackSide = -1;
            preAttackDiv = -1;
            preAttackIndex = -1;
        }

        /// <summary>イニチアチブ値を表示</summary>
        public void ViewInitiative()
        {
            CDebug.Logx(CDEnum.BTL, "---★イニシアチブリスト----------------------------------------");
            List<string> sideColor = new List<string>
            {
                "#87cefa",　//  自軍
                "#ff6347",  //　敵軍
                "#fffaf0"   //不明　
            };

            for (int i = 0; i < initiativeList.Count; i++)
            {
                InitiativeData initiativeData = initiativeList[i];
                if (battleDivision[initiativeData.dIdx].CheckUnit() == 0)
                {
                    continue;
                }
                string hex = initiativeData.side == 0 ? sideColor[0] : initiativeData.side == 1 ? sideColor[1] : sideColor[2];

                string skillnames = string.Join("/",
                        initiativeData.unit.skills.skills.GetPassiveSkill().ConvertAll<string>(a => a.name).ToArray());

                CDebug.Logx(CDEnum.BTL, $"No.{i.ToString("00")} <color={hex}>【{initiativeData.unit.unique}】" +
                    $" [{(initiativeData.side == 0 ? "自軍" : initiativeData.side == 1 ? "敵軍" : "不明")}側{initiativeData.dIdx}組{initiativeData.uIdx}番]" +
                    $" 値:{initiativeData.value} 所持ｽｷﾙ：{skillnames}</color>");
            }
            CDebug.Logx(CDEnum.BTL, "-------------------------------------------------------------");
        }

        /// <summary>堅守体躯と神魔体躯のJ017と034の効果計算</summary>
        private int HugeStature(int sttdmg, UnitData unit)
        {
            int J017and34 = unit.work.CalcJ017[0] >= unit.work.CalcJ034[0] ? unit.work.CalcJ017[0] : unit.work.CalcJ034[0];
            if (J017and34 > 0)
            {
                DOUBLE percent = (DOUBLE)(1d - (J017and34 / 100d));

                sttdmg = (int)(double)((DOUBLE)(float)sttdmg * percent);
                CDebug.Logx(CDEnum.BTL, $"[継続開幕の堅守体躯＆神魔体躯減算]　減算値：{sttdmg}  減算率：{percent}");
            }
            return sttdmg;
        }

        /// <summary>スキルごとの領地加算値（D002～4）の計算</summary>
        public void CalcField()
        {
            bool player = false;    //true な自軍  false:敵
            List<int> wall = DataSetDef.SetInitialize(2, 0);

            #region --- 城壁・障壁・軍団強化の計算 ---
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;


                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {
                    if (!battleDivision[i].CheckAlive(j))
                        continue;


                    player = battleDivision[i].DOMINIONS == 0;
                    int pNo = battleDivision[i].DOMINIONS;

                    #region --- パネルの色描写用データ作成 ---
                    //パネルの用データ作成  
                    if (battleDivision[i].unit[j].skills.skills.GetSkillIdActiveCount("J023") > 0)
                    {
                        if (panelLists[pNo].FindIndex(a => a == "J023") == -1)
                            panelLists[pNo].Add("J023"); //J023:風読像
                    }
                    if (battleDivision[i].unit[j].skills.skills.GetSkillIdActiveCount("J035") > 0)
                    {
                        if (panelLists[pNo].FindIndex(a => a == "J035") == -1)
                            panelLists[pNo].Add("J035"); // J035流言
                    }
                    if (battleDivision[i].unit[j].skills.skills.GetSkillIdActiveCount("J024") > 0)
                    {
                        if (panelLists[pNo].FindIndex(a => a == "J024") == -1)
                            panelLists[pNo].Add("J024"); // J024偽報
                    }
                    if (battleDivision[i].unit[j].work.CalcD002[0] > 0)
                    {
                        wall[pNo] = wall[pNo] + battleDivision[i].unit[j].work.CalcD002[0];

                        if (panelLists[pNo].FindIndex(a => a == "D002") == -1)
                            panelLists[pNo].Add("D002");
                    }
                    if (battleDivision[i].unit[j].work.CalcD003[0] > 0)
                    {
                        DivisionField[pNo].barrier = DivisionField[pNo].barrier + battleDivision[i].unit[j].work.CalcD003[1];
                        if (panelLists[pNo].FindIndex(a => a == "D003") == -1)
                            panelLists[pNo].Add("D003");
                    }
                    if (battleDivision[i].unit[j].work.CalcD001[0] > 0)
                    {
                        wall[player ? 1 : 0] =
                            wall[player ? 1 : 0] - battleDivision[i].unit[j].work.CalcD001[0];

                        if (panelLists[pNo].FindIndex(a => a == "D001") == -1)
                            panelLists[pNo].Add("D001");
                    }
                    if (battleDivision[i].unit[j].work.CalcD004[0] > 0)
                    {
                        battleDivision[i].force = battleDivision[i].force + battleDivision[i].unit[j].work.CalcD004[0];
                        if (panelLists[pNo].FindIndex(a => a == "D004") == -1)
                            panelLists[pNo].Add("D004");
                    }
                    #endregion
                }
            }


            for (int i = 0; i < DivisionField.Count; i++)
            {
                DivisionField[i].wall += wall[i];

                DivisionField[i].wall = DivisionField[i].wall < 0 ?
                                            0 : DivisionField[i].wall;
            }
            #endregion
        }
       
       
       // [D012]毒書[継続開幕]
        private DOUBLE SkillPoison(UnitData unitFrom, string id, string name, int power, int G001)
        {
            //自滅量 : (ユニット体力) × (効果値% 上限50%)
            power = power > 50 ? 50 : power;
            DOUBLE myPoison = (DOUBLE)(float)(unitFrom.HP * power) / (DOUBLE)100f;

            //神魔軍略による軽減
            if (G001 > 0)
            {
                myPoison /= 2d;
            }
            return myPoison;
        }
       
        // [D013]凍結[継続開幕]
        private DOUBLE SkillFreeze(UnitData unitFrom, string id, string name)
        {
            //自滅量 : (ユニット体力) × (10%)
            return (DOUBLE)(float)(unitFrom.HP * 10) / (DOUBLE)100f;
        }
     
      
       

        #region ---戦闘開始スキル群 + 計算順序アナウンス ---

        /// <summary>
        /// 戦闘開始スキルの発動を行い、スキル発動の事前アナウンスを返す
        /// </summary>
        public List<string> DawnSkillIgnition()
        {
            List<string> resultAnnounce = new List<string>();

            //バックアップを作成
            BackUpDivision();

            #region ---【戦闘開始スキル :Honor枠】その１ (敵に与ダメするスキル) --- 

            for (int i = 0; i < battleDivision.Count; i++)
            {

                if (!battleDivision[i].ENABLE)
                    continue;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckAlive(j))
                        continue;

                    battleDivision[i].unit[j].skills.skills
                        .BattleStartSkillExecCalc0(battleDivision[i], new List<DivisionData>() { battleDivision[i] }, battleDivision[i].unit[j], null);
                }
            }
            #endregion
            #region ---【戦闘開始スキル :Honor枠】その２ ---

            //「戦闘開始」・「仕合開始」系スキル2
            /*
             * ステータスの補正値等を再計算等する
             */
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                List<DivisionData> tar = i < 3
                                         ? BTL_Player : BTL_Enemy;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckAlive(j))
                        continue;
                    battleDivision[i].unit[j].skills.skills
                        .BattleStartSkillExecCalc1(battleDivision[i], tar);
                }
            }
            #endregion

            #region ---【戦闘開始スキル :Honor枠】その３-i ( 「継続」タイミングのスキル 被反映処理) --- 

            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                battleDivision[i].AssistSkillExecCalc(

                    SkillBase.SkillHierarchy.Passive1,
                                SkillBase.SkillTiming.開幕);

                battleDivision[i].AssistSkillExecCalc(
                    SkillBase.SkillHierarchy.Passive1,
                                SkillBase.SkillTiming.開幕継続);

                battleDivision[i].AssistSkillExecCalc(
                    SkillBase.SkillHierarchy.Passive1,
                                SkillBase.SkillTiming.開幕ラウンド継続);

                battleDivision[i].AssistSkillExecCalc(
                    SkillBase.SkillHierarchy.Passive1,
                                SkillBase.SkillTiming.計算);
            }
            #endregion

            #region ---【戦闘開始スキル】【戦闘開始スキル :Honor枠】その３-ii (各領地に効果のあるスキルの計算) ---

            CalcC003();//防衛指揮官の攻防補正計算
            CalcC001();//知略指揮官戦法発動率計算
            CalcC004();//伏兵指揮官
            CalcE005006();
            CalcE007();
            CalcE008();

            #endregion

            #region --- 【戦闘開始スキル :Honor枠】その４ ---

            //１
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                List<DivisionData> tar = i < 3
                                         ? BTL_Player : BTL_Enemy;

                for (int j = 0; j < battleDivision[i].divs.Count; j++)
                {
                    if (!battleDivision[i].CheckAlive(j))
                        continue;
                    battleDivision[i].unit[j].skills.skills
                        .BattleStartSkillExecCalc2(battleDivision[i], tar);
                }
            }
            //２
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                battleDivision[i].AssistSkillExecCalc(
                       SkillBase.SkillHierarchy.Passive2,
                                    SkillBase.SkillTiming.開幕);

                battleDivision[i].AssistSkillExecCalc(
                    SkillBase.SkillHierarchy.Passive2,
                                    SkillBase.SkillTiming.開幕継続);

                battleDivision[i].AssistSkillExecCalc(
                    SkillBase.SkillHierarchy.Passive2,
                                    SkillBase.SkillTiming.開幕ラウンド継続);
            }

            #endregion


            #region --- [J002:吸収スキル実装]  回復値の端数切は それぞれのスキルで適応された結果から計算
            //J002吸収値　個別計算ではなく、記録された回復値を均等にして計算し直す
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE ||
                    battleDivision[i].work.Absorption <= 0)
                    continue;

                battleDivision[i].work.Absorption = 0;

                for (int j = 0; j < battleDivision[i].unit.Count; j++)
                {


                    if (battleDivision[i].CheckAlive(j) &&
                        battleDivision[i].unit[j].work.Absorption > 0)
                    {
                        battleDivision[i].work.Absorption +=
                            (int)((float)battleDivision[i].unit[j].work.Absorption / (float)battleDivision[i].CheckUnit());
                    }
                }

                CDebug.Logx(CDEnum.SKILL,
                    $"吸収総回復量：{string.Join("+",battleDivision[i].unit.ConvertAll<string>(a => a.IsNull() ? "0" : a.work.Absorption.ToString()).ToArray())}" +
                    $"　有効師団人数：{battleDivision[i].CheckUnit()}");

                CDebug.Logx(CDEnum.SKILL, $" 　⇒ 一人あたりの回復値：{battleDivision[i].work.Absorption} (端数切り捨て)");
            }
            #endregion

            #region --- 全戦闘計算タイミングのスキル計算 ---
            AllBattleCalcTimingSkillExecCalc();

            #endregion

            #region --- Sum total of the opening turn : Display for each party's total damage amount/each report 

            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (!battleDivision[i].ENABLE)
                    continue;

                DawnSkillFluctuation(battleDivision[i], 0);

                CDebug.Logx(CDEnum.SKILL,
                 $"【{battleDivision[i].unique}】開幕累計ダメージ：" +
                 $"{battleDivision[i].unit.Sum(a => a.IsNull() ? 0 : a.work.BattleDamages)}"
                 );


            }
            #endregion

            return resultAnnounce;

        }
        #endregion
    }
}
