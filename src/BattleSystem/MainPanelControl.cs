/*
 * Drives the battle screen's status display. It builds unit status panels, division status panels
 * and division name plates under per-division anchors. It places target markers on unit panels,
 * and division-level cursors, from the target lists held by _calc, and switches between unit mode
 * (statusMode 0) and division mode (statusMode 1). Unit numbers 0–35 form six blocks of six, one
 * per division: blocks 0–2 are the player side and 3–5 the enemy side, so panels 0–17 are the
 * player's and 18–35 the enemy's. Switching divisions records the shown division per side in
 * currentDivi and in _calc.currentDivision, and the mode toggle rebuilds the visible layer from
 * that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using DataSet;


namespace BattleSystem
{
    public class MainPanelControl : MonoBehaviour
    {
        /// <summary>
        /// One flag per division cursor in targetCursor (0–2 on the player side, 3–5 on the enemy
        /// side). It is set when a cursor is placed, even while its Image stays hidden, so
        /// statusViewSelect can show or hide the placed cursors.
        /// </summary>
        [HideInInspector]
        public List<bool> activeTargetCursor = DataSetDef.SetInitialize<bool>(6, false);

        /// <summary>
        /// Local positions for the six unit slots of a player division, indexed by
        /// GetStatusLocation. Slots 0–2 form a column at x -100 from top to bottom and slots 3–5 a
        /// column at x 100; statusUnitEnemyPos mirrors this horizontally.
        /// </summary>
        [HideInInspector]
        public List<Vector2> statusUnitPlayerPos = new List<Vector2>() { new Vector2(-100, 58),new Vector2(-100, 0),new Vector2(-100 , -58),new Vector2(100 , 58),new Vector2(100 , 0),new Vector2(100 , -58) };
        [UnityEngine.SerializeField] private BattleView _views = null;
        [UnityEngine.SerializeField] private BattleCalc _calc = null;
        
        [HideInInspector]
        public List<Vector2> statusUnitEnemyPos = new List<Vector2>() { new Vector2(100, 58), new Vector2(100, 0), new Vector2(100 , -58), new Vector2(-100 , 58), new Vector2(-100 , 0), new Vector2(-100, -58) };
        /// <summary>
        /// Positions for the three division status panels of a side, indexed by division within the
        /// side: 0 in the middle, 1 below, 2 above.
        /// </summary>
        [HideInInspector]
        public List<Vector2> statusDiviPos = new List<Vector2>() { new Vector2(0, 0),new Vector2(0,  -58), new Vector2(0, 58) };
        /// <summary>
        /// Six division-level cursors. Index i (0–2) marks the player unit that enemy division i
        /// targets, and index i+3 the enemy unit that player division i targets.
        /// </summary>
        public List<GameObject> targetCursor;
        /// <summary>
        /// Y offsets indexed by division row within a side (0–2); diviTargetPosX is indexed by unit
        /// slot (0–5) and negated for cursors on the enemy side.
        /// </summary>
        public List<int> diviTargetPosY;
        public List<int> diviTargetPosX;

        #region プレハブ
        public GameObject toolTipPrefab;
        public GameObject versusPanelparent;
        public bool tipView = false;
        /// <summary>
        /// Not assigned in this class; DeleteToolTip stops whatever coroutine is stored here.
        /// </summary>
        public Coroutine tipCoroutine;
        public GameObject diviNamePrefab;
        public List<GameObject> statusDiviPrefab;
        public List<GameObject> statusUnitPrefab;


        #endregion

        #region 作成物
        public List<GameObject> fieldDivisionIconPanel;
        public List<GameObject> divisionStatusTarget;
        public List<GameObject> unitStatusParent;
        public List<GameObject> divisionStatusParent;
        public List<GameObject> divisionNamePanels;
        public List<GameObject> statusDiviPanels;
        /// <summary>
        /// Indexed by unit number 0–35 and filled by CreateUnitStatus; entries may be empty and are
        /// skipped by the loops below.
        /// </summary>
        public List<GameObject> statusUnitPanels;
        public List<Material> materials;
        /// <summary>
        /// Legion index (0–5) of the division currently shown for [player, enemy]. It starts at the
        /// first division of each side, matching what Start reveals.
        /// </summary>
        public List<int> currentDivi = new List<int>() { 0, 3 };
        private List<int> legions = new List<int>() { 1, 1 };
        public bool CreateStatus = true;
        /// <summary>
        /// Tooltip instance created by CreateToolTip and destroyed by DeleteToolTip.
        /// </summary>
        GameObject tipObject;
        #endregion

        [SerializeField] private FieldPanelControl ctrlField;
        [SerializeField] private TacticsEffectControl ctrlTactics;
        [SerializeField] private UnitInformationCardControl ctrlUnitInfo;
        void Start()
        {
            CreateStatus = true;

            //ユニットステータス非稼働
            for (int i = 0; i < unitStatusParent.Count; i++)
            {
                // Hide every division's unit anchor, then reveal only the first division of each
                // side, so one division per side is visible at startup.
                unitStatusParent[i].SetActive(false);
            }
            //師団Name用アンカーに師団1,2を表示
            unitStatusParent[0].SetActive(true);
            unitStatusParent[3].SetActive(true);
            //表示の優先順位
            unitStatusParent[0].transform.SetAsLastSibling();
            // Moving both to last sibling draws them above the other anchors; the enemy anchor is
            // moved second and so ends up last.
            unitStatusParent[3].transform.SetAsLastSibling();
        }

        #region ユニット関連





        /// <summary>
        /// 全ユニットパネルを演出完了状態へ移行する
        /// </summary>
        public void SkipCompleteAll()
        {
            // Makes each existing unit panel finish its pending presentation at once; empty slots
            // are skipped.
            foreach(GameObject obj in this.statusUnitPanels)
            {
                if (obj == null) continue;

                obj.GetComponent<UnitStatusControl>().SkipCompleted();

            }

        }

        /// <summary>
        /// ターゲットカーソル更新
        /// </summary>
        public void TargetSetter()
        {
            // Refreshes only the enemy side. Hiding first clears markers left from the previous
            // target list before the current one is applied.
            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }
        /// <summary>
        /// ターゲットカーソル全消去後にプレイヤー側ターゲットカーソルのリスト更新
        /// </summary>
        public void TargetFullSetter()
        {
            // Clears and redraws both sides, so markers on player units and on enemy units match
            // the current lists.
            HidePlayerFullTarget();
            SetPlayerFullTarget();

            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }

        public void HidePlayerFullTarget()
        {
            // Player units occupy numbers 0–17. Each panel's target list holds one marker per
            // attacking division, and all of them are turned off here.
            for (int i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int t = 0; t < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; t++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[t].enabled = false;
                    }
                }
            }
        }
        void HideEnemyFullTarget()
        {
            for (int i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int t = 0; t < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; t++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[t].enabled = false;
                    }
                }
            }
        }
        void SetPlayerFullTarget()
        {
            // For each player panel, marker t is enabled when enemy division t targets that unit,
            // so the marker index identifies the attacker.
            for (int i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int t = 0; t < _calc.Enemy2PlayerTargetList.Count; t++)
                    {
                        if (i == _calc.Enemy2PlayerTargetList[t])
                        {
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[t].enabled = true;

                            // The converted location, used here as [division, unit slot], also
                            // places division cursor t, so it follows the same target.
                            List<int> localLocation = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[t], false);

                            //ターゲット師団ソルの位置変更
                            ChangeDivisionTarget(t, localLocation[0], localLocation[1]);
                        }
                    }
                }
            }
        }
        void SetEnemyFullTarget()
        {
            // Same as SetPlayerFullTarget, but for enemy units 18–35 and the player's target list;
            // the division cursor used is t+3.
            for (int i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int t = 0; t < _calc.Player2EnemyTargetList.Count; t++)
                    {
                        if (i == _calc.Player2EnemyTargetList[t])
                        {
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[t].enabled = true;

                            List<int> localLocation = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[t], false);

                            //ターゲット師団ソルの位置変更
                            ChangeDivisionTarget(t+3, localLocation[0], localLocation[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ロック状態にあるユニット＆師団専用ロックを削除する。
        /// </summary>
        public void StatusAllUnLock()
        {
            // Releases the lock that CreateUnitStatus and the CreateDiviStatus coroutine put on
            // every panel they set up.
            for (int i = 0; i < statusUnitPanels.Count; i++)
            {
                if (!this.statusUnitPanels[i].IsNull())
                {
                    this.statusUnitPanels[i].GetComponent<UnitStatusControl>().OnUnLock();
                }
            }

            for (int i = 0; i < statusDiviPanels.Count; i++)
            {
                if (!this.statusDiviPanels[i].IsNull())
                {
                    this.statusDiviPanels[i].GetComponent<DivisionStatusController>().OnUnLock();
                }
            }
        }

        #endregion

        #region 師団関連

        /// <summary>
        /// 現在の師団番号が属する軍団番号を返す。
        /// </summary>
        private int GetLegion(int num)
        {
            // Blocks of six: for example, unit 20 falls in 18–23 and returns division 3, and any
            // number of 30 or more returns 5.
            if (num < 6)
            {
                return 0;//第一軍幕下
            }
            else if (num < 12)
            {
                return 1;//第二軍幕下
            }
            else if (num < 18)
            {
                return 2;//第三軍幕下
            }
            else if (num < 24)
            {
                return 3;//第四軍
            }
            else if (num < 30)
            {
                return 4;//第五軍
            }
            else
            {
                return 5;//親衛師団
            }
        }

        /// <summary>
        /// Slot within the unit's block of six, used to index unit icons and slot positions. For
        /// 0–35 this equals num modulo 6; for example, 27 gives 3.
        /// </summary>
        private int GetStatusLocation(int num)
        {
            if (num < 6)
            {
                return (num);
            }
            else if (num < 12)
            {
                return (num - 6);
            }
            else if (num < 18)
            {
                return (num - 12);
            }
            else if (num < 24)
            {
                return (num - 18);
            }
            else if (num < 30)
            {
                return (num - 24);
            }
            else
            {
                return (num - 30);
            }
        }
        /// <summary>
        /// 師団名表示スクリプト生成と画面名称表示
        /// </summary>
        public void CreateDivisionPanel(DiviPlateCode _d)
        {
            // Only one plate per division: an existing plate is destroyed before its replacement
            // is created under the same anchor.
            if (!divisionNamePanels[_d.legion].IsNull())
            {
                Destroy(divisionNamePanels[_d.legion]);
                divisionNamePanels[_d.legion] = null;
            }

            // Parented to the division's unit anchor, so the plate is shown and hidden along with
            // that division's unit panels in DivisionSelect.
            GameObject divisionNameObj = Instantiate(diviNamePrefab, unitStatusParent[_d.legion].transform);
            DivisionPlateControl divisionNamePlate = divisionNameObj.GetComponent<DivisionPlateControl>();
            divisionNamePlate.SetDiviData(_calc.battleDivision[_d.legion], _calc);
            //師団プレート位置
            divisionNameObj.GetComponent<RectTransform>().localPosition = new Vector2(0, 102);
            divisionNameObj.name = "DP" + _d.legion.ToString();

            // The subtitle is "[level]tactical" when a tactic is set; for example, level 2 and
            // tactic X give "[2]X". With no tactic it is null.
            string sub = string.IsNullOrEmpty(_d.tactical) ? null: $"[{_d.level}]{_d.tactical}";

            List<string> divisionData = new List<string>();
            divisionData.Add(_d.name);
            divisionData.Add(sub);
            //名前表示
            divisionNamePlate.SetName(divisionData);

            //非表示モード
            if (_views.statusMode == 1)
            {
                // In division mode the plate starts hidden; statusViewSelect shows plates again
                // when switching back to unit mode.
                divisionNameObj.SetActive(false);
            }

            divisionNamePanels[_d.legion] = divisionNameObj;

            // Mirrors the subtitle onto the division status panel; this only takes effect if that
            // panel already exists in statusDiviPanels.
            UpdateDiviStatus(_d.legion, sub);
        }

        /// <summary>
        /// Rewrites the two text lines of an existing plate; p must index a plate already made by
        /// CreateDivisionPanel.
        /// </summary>
        public void UpdataDivisionPanel(int p, string unique, string name)
        {
            DivisionPlateControl divisionNamePlate = divisionNamePanels[p].GetComponent<DivisionPlateControl>();

            List<string> data = new List<string>();
            data.Add(unique);
            data.Add(name);
            //名前表示
            divisionNamePlate.SetName(data);
        }
        /// <summary>
        /// Removes the skill line from the plate at p.
        /// </summary>
        public void UpdataDivisionPanel(int p)
        {
            DivisionPlateControl divisionNamePlate = divisionNamePanels[p].GetComponent<DivisionPlateControl>();
            divisionNamePlate.DelSkill();
        }





        //師団ステータス生成
        public void CreateDiviStatus(int dominion, int division)
        {
            // Builds a panel from the third prefab for the given division. It is not stored in
            // statusDiviPanels, so the update and unlock methods never reach it.
            GameObject newPanel = Instantiate(statusDiviPrefab[2], divisionStatusParent[dominion].transform);
            newPanel.transform.SetSiblingIndex(0);
            newPanel.name = "DiviNull:" + division.ToString();

            RectTransform Rect = newPanel.GetComponent<RectTransform>();
            // division is a legion index 0–5, and enemy divisions 3–5 are shifted to slots 0–2;
            // for example, division 4 uses statusDiviPos[1].
            Rect.localPosition = statusDiviPos[(dominion == 0 ? division : division - 3)];

            // No division cursor is shown for this division.
            targetCursor[division].GetComponent<Image>().enabled = false;
        }

        #endregion

        #region ステータス生成
        /// <summary>
        /// Builds a division status panel in a coroutine that finishes on its first step. It picks
        /// the prefab by side, sums the units' stats and HP, fills per-unit icons and gauges, and
        /// stores the panel under the division's legion index.
        /// </summary>
        public IEnumerator CreateDiviStatus(List<UnitSpriteCode> us, DiviPlateCode _d, DataSet.DivisionData dd)
        {

            #region ステータス生成
            // SetSiblingIndex(0) puts the new panel first under its parent, so it draws behind
            // panels already there.
            GameObject newPanel = Instantiate(statusDiviPrefab[_d.dominion], divisionStatusParent[_d.dominion].transform);
            newPanel.transform.SetSiblingIndex(0);
            DivisionStatusController stactusUnit = newPanel.GetComponent<DivisionStatusController>();
            //パラメータ追加
            stactusUnit.SetProperty(dd, _calc, _views, this, ctrlUnitInfo, _d.legion);

            // Stays locked until StatusAllUnLock.
            stactusUnit.OnLock();


            // Slot within the side: legion 4 on the enemy side gives k = 1.
            int k = _d.dominion == 0 ? _d.legion : _d.legion - 3;

            CDebug.Logx(CDEnum.BTL, "ステータス作成師団番号：" + _d.legion.ToString());

            //ポジション座標のリセット。
            if (_d.dominion == 0)
            {
                newPanel.GetComponent<RectTransform>().localPosition = statusDiviPos[k];
                newPanel.name = "SDP" + k.ToString();
            }
            else
            {
                newPanel.GetComponent<RectTransform>().localPosition = statusDiviPos[k];
                newPanel.name = "SDE" + k.ToString();
            }

            int t;

            // All unit icons start hidden; only slots occupied by a unit in us are turned back on
            // below.
            for (t = 0; t < stactusUnit.units.Count; t++)
            {
                stactusUnit.units[t].SetActive(false);
            }

            //ステータス合計
            List<int> totalStatus = DataSetDef.SetInitialize<int>(4, 0);

            //HP
            List<int> totalHp = DataSetDef.SetInitialize<int>(2, 0);

            // Example: stats {10,8,6,4} and {5,5,5,5} total {15,13,11,9}, and HP pairs {30,40} and
            // {10,20} total {40,60}, giving a total gauge of 40/60 ≈ 0.67.
            for (int i = 0; i < us.Count; i++)
            {

                //師団ステータス集計
                for (int j = 0; j < 4; j++)
                {
                    totalStatus[j] += us[i].status[j];
                }
                // The icon, personal gauge and leader mark all use the same slot,
                // GetStatusLocation of the unit number; the personal gauge is hp[0] divided by
                // hp[1] as floats.
                stactusUnit.units[this.GetStatusLocation(us[i].num)].SetActive(true);
                //顔絵差し替え
                stactusUnit.units[this.GetStatusLocation(us[i].num)].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(us[i].icon.IsEmpty() ? "" : us[i].icon);
                //顔絵ゲージ増減
                stactusUnit.hpGaugePersonal[this.GetStatusLocation(us[i].num)].fillAmount = (float)us[i].hp[0] / (float)us[i].hp[1];
                //師団HP集計
                totalHp[0] += us[i].hp[0];
                totalHp[1] += us[i].hp[1];

                // Leader marks are only switched off here for non-leaders, never switched on.
                if (!us[i].leader)
                {
                    stactusUnit.leader[this.GetStatusLocation(us[i].num)].enabled = false;
                }
            }

            //師団名更新
            stactusUnit.diviName.text = _d.name;
            // 戦術名更新
            stactusUnit.tacticsText.text = _d.tactical.IsEmpty() ? "" : $"[{_d.level}]{_d.tactical}"; 

            //師団全体ゲージ増減
            stactusUnit.hpGaugeTotal.fillAmount = (float)totalHp[0] / (float)totalHp[1];
            // The format string has a single placeholder, so only the summed hp[0] appears in the
            // text.
            stactusUnit.hpTextTotal.text = string.Format("{0}", totalHp[0], totalHp[1]);

            //師団ステータス数値更新
            for (int i = 0; i < 4; i++)
            {
                stactusUnit.status[i].text = totalStatus[i].ToString();
            }

            //ステータスパネルの配列に格納
            statusDiviPanels[_d.legion] = newPanel;
            // Nothing waits, so the coroutine completes on its first step.
            yield break;
            #endregion
        }

        /// <summary>
        /// Redraws division cursors from _calc's target lists. Every cursor Image is turned off
        /// first, and in unit mode (statusMode 0) nothing more is drawn.
        /// </summary>
        public void CreateTargetCursor()
        {
            CDebug.Logx(CDEnum.BTL, "//ターゲットカーソルの表示(師団表示用)　statusMode：" + _views.statusMode.ToString());

            for (int i = 0; i < this.targetCursor.Count; i++)
            {
                this.targetCursor[i].GetComponent<Image>().enabled = false;
            }
            if (_views.statusMode == 0) return; // 師団表示以外の場合は処理を抜ける

            CDebug.Logx(CDEnum.BTL, "P2Eターゲットリスト＝" + string.Join("/", _calc.Player2EnemyTargetList.ConvertAll(a => a.ToString()).ToArray()));

            for (int i = 0; i < _calc.Player2EnemyTargetList.Count; i++) //現在選択中のルートリストを、師団カーソル位置に反映(片方)：敵軍ターゲット
            {



                List<int> localLocation = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[i], false);

                CDebug.Logx(CDEnum.BTL, "x=" + localLocation[1].ToString() + " y=" + localLocation[0].ToString());



                // Player-to-enemy targets land on the enemy side: the row is localLocation[0]
                // minus 3 and X is negated. For example, [4,2] puts cursor i+3 at
                // (-diviTargetPosX[2], diviTargetPosY[1]).
                targetCursor[i + 3].GetComponent<RectTransform>().localPosition = new Vector3(-diviTargetPosX[localLocation[1]], diviTargetPosY[(localLocation[0] - 3)]);

                // Both the Image and the activeTargetCursor flag are set, so later mode toggles
                // know this cursor was placed.
                targetCursor[i + 3].GetComponent<Image>().enabled = this.activeTargetCursor[i + 3] = true;


            }

            CDebug.Logx(CDEnum.BTL, "E2Pターゲットリスト＝" + string.Join("/", _calc.Enemy2PlayerTargetList.ConvertAll(a => a.ToString()).ToArray()));


            for (int i = 0; i < _calc.Enemy2PlayerTargetList.Count; i++) //現在選択中のルートリストを、師団カーソル位置に反映(片方)：味方ターゲット
            {


                List<int> localLocation = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[i], false);


                // Enemy-to-player targets use the row directly and a positive X, on cursor i.
                targetCursor[i].GetComponent<RectTransform>().localPosition = new Vector3(diviTargetPosX[localLocation[1]], diviTargetPosY[localLocation[0]]);

                targetCursor[i].GetComponent<Image>().enabled = activeTargetCursor[i] = true;


            }

        }

        #endregion

        #region 改修中…
        /// <summary>
        /// Writes a tactics line into the division status panel at p if it exists; the overload
        /// below clears it instead.
        /// </summary>
        public void UpdateDiviStatus(int p, string name)
        {
            if (!statusDiviPanels[p].IsNull())
            {
                statusDiviPanels[p].GetComponent<DivisionStatusController>().tacticsText.text = name;
            }
        }
        public void UpdateDiviStatus(int p)
        {
            if (!statusDiviPanels[p].IsNull())
            {
                statusDiviPanels[p].GetComponent<DivisionStatusController>().tacticsText.text = "";
            }
        }

        /// <summary>
        /// Sets up one unit status panel in a coroutine that completes on its first step. With
        /// us.remake set, it refills the panel already stored at us.num instead of instantiating a
        /// new one.
        /// </summary>
        public IEnumerator CreateUnitStatus(UnitSpriteCode us, UnitData ud)
        {
            GameObject statusUnitParent;
            if (us.remake)
            {
                statusUnitParent = statusUnitPanels[us.num];//今いるユニットのヒエラルキー上の親オブジェクト。
            }
            else
            {
                // New panels go under the anchor of the division that the unit number belongs to,
                // with the prefab chosen by side.
                statusUnitParent = Instantiate(statusUnitPrefab[us.dominion], unitStatusParent[GetLegion(us.num)].transform);	 //アンカー下にプレハブ生成
            }
            UnitStatusControl stactusUnit = statusUnitParent.GetComponent<UnitStatusControl>();

            //ターゲットカーソルを非表示
            stactusUnit.cursor.enabled = false;

            //パラメータ追加
            stactusUnit.SetProperty(ud, _calc, _views, this, ctrlUnitInfo);

            // Like division panels, this stays locked until StatusAllUnLock releases it.
            stactusUnit.OnLock();

            //すてーた更新系
            //顔絵差し替え
            stactusUnit.unitImage.sprite = AssetLoad.Load<Sprite>(us.scenery.IsEmpty() ? "" : us.scenery);
            //HP表示更新
            stactusUnit.UpdataHpText(us.hp);
            //Unique更新
            stactusUnit.unique.text = us.name;
            //兵科アイコン更新
            stactusUnit.job.sprite = stactusUnit.jobImage[us.job];
            //神格アイコン更新
            for (int o = 0; o < 2; o++)
            {
                // A divine value of -1 or lower hides that icon; otherwise the value indexes
                // divineImage.
                if (us.divine[o] > -1)
                {
                    stactusUnit.divine[o].sprite = stactusUnit.divineImage[us.divine[o]];
                }
                else
                {
                    stactusUnit.divine[o].enabled = false;
                }

            }
            //ステータス更新
            stactusUnit.UpdataStatus(us.status);
            //師団長アイコン更新
            if (!us.leader)
            {
                stactusUnit.leader.enabled = false;
            }
            //ターゲットカーソルを非表示
            if (!us.remake)
            {
                // Markers are reset only on new panels; a remade panel keeps the target markers it
                // already shows.
                for (int i = 0; i < stactusUnit.target.Count; i++)
                {
                    stactusUnit.SetTargetCursor(i, false);
                }
            }

            // Stored by unit number, replacing any previous entry, so the target methods find it
            // at index 0–35.
            statusUnitParent.SetActive(true);
            //statusUnitPanelsに置き換え/格納。
            statusUnitPanels[us.num] = statusUnitParent;

            //ステータスユニット配置
            //ポジション座標のリセット。
            if (us.dominion == 0)
            {
                // Example: unit 20 on the enemy side (dominion 1) goes to statusUnitEnemyPos[2] =
                // (100,-58) and is named STE20. Names are zero-padded, so unit 5 becomes STP05.
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = statusUnitPlayerPos[GetStatusLocation(us.num)];
                statusUnitPanels[us.num].name = "STP" + us.num.ToString("00");
            }
            else
            {
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = statusUnitEnemyPos[GetStatusLocation(us.num)];
                statusUnitPanels[us.num].name = "STE" + us.num.ToString("00");
            }

            yield break;
        }
        #endregion

        public void CreateDivisionStatus(UnitSpriteCode us)
        {
        }

        public void CreateDivisionName(UnitSpriteCode us)
        {
        }

        //ターゲットしている表示バターンをアクティブ化する
        private void ViewTarget(int d, List<int> list)
        {
            // d below 3 is the player side. The markers on that side are cleared before new ones
            // are enabled from list, where marker index i is the attacking division.
            string text;
            if (d < 3)
            {
                HidePlayerFullTarget();
                text = "敵⇨自";
            }
            else
            {
                HideEnemyFullTarget();
                text = "自⇨敵";

            }

            CDebug.Logx(CDEnum.BTL, text + "=" + string.Join("/", list.ConvertAll(a => a.ToString()).ToArray()));

            for (int i = 0; i < list.Count; i++)
            {
                List<int> localLocation = _calc.ConvertLocalLocation(list[i], false);
                CDebug.Logx(CDEnum.BTL, text + "<" + list[i].ToString() + ">  [" + localLocation[0].ToString() + "組" + localLocation[1].ToString() + "番]");


                CDebug.Logx(CDEnum.BTL, "番号：" + ((localLocation[0] * 6) + localLocation[1]).ToString() + " i=" + i.ToString());
                CDebug.Logx(CDEnum.BTL, "statusUnitPanels[" + ((localLocation[0] * 6) + localLocation[1]).ToString() + "]：" + statusUnitPanels[(localLocation[0] * 6) + localLocation[1]]);
                

                // The panel index is division*6 + slot; for example, location [4,2] gives panel
                // 26. Marker i on that panel is enabled only if the panel exists.
                if (!statusUnitPanels[(localLocation[0] * 6) + localLocation[1]].IsNull())
                {
                    statusUnitPanels[(localLocation[0] * 6) + localLocation[1]].GetComponent<UnitStatusControl>().target[i].enabled = true;
                }
            }
        }

        /// <summary>
        /// ターゲット師団カーソル配置
        /// </summary>
        public void ChangeDivisionTarget(int attackDivision, int targetDivision, int targetUnit)
        {
            // Player-side targets (division below 3) use a positive X; enemy-side targets use a
            // negated X and a row shifted down by 3. For example, targetDivision 4 and targetUnit
            // 1 give (-diviTargetPosX[1], diviTargetPosY[1]).
            int x = (targetDivision < 3) ? diviTargetPosX[targetUnit] : -diviTargetPosX[targetUnit];
            int y = (targetDivision < 3) ? diviTargetPosY[targetDivision] : diviTargetPosY[(targetDivision - 3)];
            targetCursor[attackDivision].GetComponent<RectTransform>().localPosition = new Vector3(x, y);

            // Only the flag is set; the Image's visibility is left to CreateTargetCursor and
            // statusViewSelect.
            activeTargetCursor[attackDivision] = true;

            CDebug.Logx(CDEnum.BTL, "師団カーソル配置(" + attackDivision.ToString() + ")：目標ユニット=" + targetUnit.ToString() + " 目標師団=" + targetDivision.ToString() + " 表示位置：" + targetCursor[attackDivision].GetComponent<RectTransform>().localPosition);
        }


        #region 師団切替


        /// <summary>
        /// 師団選択ユニットリストボタンから呼ばれるターゲット選択処理
        /// </summary>
        public void SetDivisionTarget(int playerCurrent, int targetCurrent, int unit)
        {
            // In collective mode the same target is applied to each of the three player divisions
            // whose ENABLE is set; otherwise only to playerCurrent.
            if (_views.collective)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (this._calc.battleDivision[i].ENABLE)
                    {
                        this.SelectTarget(i, targetCurrent, unit);
                    }
                }
            }
            else
            {
                this.SelectTarget(playerCurrent, targetCurrent, unit);
            }
        }
        private void SelectTarget(int playerCurrent, int targetCurrent, int unit)
        {
            CDebug.Logx(CDEnum.BTL, "現在師団：" + playerCurrent.ToString() + " 選択師団：" + targetCurrent.ToString() + " ユニット：" + unit.ToString());
            // The cursor is placed from the value _calc stores after this call, so the call must
            // come first. The X slot is that stored number minus targetCurrent*6; for example,
            // target 26 with targetCurrent 4 gives slot 2.
            this._calc.SetEnemyTarget(playerCurrent, targetCurrent, unit);

            //ターゲット師団ソルの位置変更
            int x = -diviTargetPosX[(this._calc.Player2EnemyTargetList[playerCurrent] - (targetCurrent * 6))];
            // The row is 0 below 24, 1 for 24–29 and 2 from 30, so 26 gives row 1. The cursor's
            // Image and activeTargetCursor flag are not touched here.
            int y = this._calc.Player2EnemyTargetList[playerCurrent] < 24 ? 0 : this._calc.Player2EnemyTargetList[playerCurrent] < 30 ? 1 : 2;
            targetCursor[(3 + playerCurrent)].GetComponent<RectTransform>().localPosition = new Vector3(x, diviTargetPosY[y]);
            CDebug.Logx(CDEnum.BTL, "_calc.Player2EnemyTargetList[" + playerCurrent.ToString() + "]=" + _calc.Player2EnemyTargetList[playerCurrent].ToString() + "  x=" + x.ToString() + " y=" + y.ToString());
        }

        /// <summary>
        /// n is a legion index 0–5; divisions whose unique is empty are ignored entirely.
        /// </summary>
        public void DivisionSelect(int n)
        {
            CDebug.Logx(CDEnum.BTL, "Hierarchy:  _views.statusMode=" + _views.statusMode.ToString());
            //部隊未所属の場合は切り替え処理を停止。
            if (_calc.battleDivision[n].unique == "")
            {
                return;
            }
            CDebug.Logx(CDEnum.BTL, "師団選択： " + n.ToString());

            //カレント番号の取得
            int p = (n < 3) ? n : n - 3;
            // _calc receives the within-side index (for example, n 4 gives 1) even in division
            // mode, which returns right after.
            _calc.currentDivision[(n < 3) ? 0 : 1] = p;

            //表示モードはoffに/
            if (_views.statusMode == 1)
            {
                return;
            }

            //親オブジェクト下の自身の隣だけ表示し、他は消去を行う。
            if (n < 3)
            {
                //味方軍/全ユニットターゲット追加
                ViewTarget(n, _calc.Enemy2PlayerTargetList);
            }
            else
            {
                //敵軍/全ユニットターゲット追加
                ViewTarget(n, _calc.Player2EnemyTargetList);
            }

            // The side's previously shown anchor is hidden before n's is shown; if n is already
            // current, it is simply shown again.
            unitStatusParent[currentDivi[(n < 3) ? 0 : 1]].SetActive(false);
            unitStatusParent[n].SetActive(true);

            //部隊名プレートの文字サイズ判定
            if (divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize != 16f)
            {
                // A plate whose skill text is not at size 16 is resized through SetSize when its
                // division is shown.
                CDebug.Logx(CDEnum.BTL, "5.師団番号[" + n + "].fontsize=" + divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize);
                divisionNamePanels[n].GetComponent<DivisionPlateControl>().SetSize();
            }

            //表示の優先順位を変更
            unitStatusParent[n].transform.SetAsLastSibling();
            //カレント部隊番号を交換
            currentDivi[(n < 3) ? 0 : 1] = n;

            CDebug.Logx(CDEnum.BTL, "n=" + n.ToString() + " カレント師団(自軍)：" + currentDivi[0].ToString() + "カレント師団(敵軍)：" + currentDivi[1].ToString());
        }
        #endregion
        #region ステータス管理
        //次のターンへシフトした際に呼ばれる
        public void statusView()
        {
            // Resets the panel to its anchor, then reapplies the current mode's layering before
            // repositioning the tactics effect.
            GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

            if (_views.statusMode == 0)
            {
                //ユニット表示モード
                statusUnit();
            }
            else
            {
                //師団表示モード
                statusDivi();
            }

            ctrlTactics.SetPosition();
        }
        public void statusViewSelect()
        {
            CDebug.Logx(CDEnum.BTL, "師団プレート数：" + divisionNamePanels.Count);
            //名称変更/情報確認モード切替
            if (_views.statusMode == 0)
            {
                // The mode must change before the helper calls: CreateTargetCursor draws nothing
                // at mode 0, and in the other branch DivisionSelect returns early while the mode
                // is still 1.
                _views.statusMode = 1;
                divisionStatusParent[0].SetActive(true);
                divisionStatusParent[1].SetActive(true);
                statusDivi();//表示上書き

                // Flagged cursors are shown first; CreateTargetCursor below then turns every
                // cursor off and redraws them from the current target lists.
                for (int i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = true;
                    }
                }

                for (int i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (!divisionNamePanels[i].IsNull())
                    {
                        divisionNamePanels[i].SetActive(false);
                    }
                }
                //ターゲットカーソル表示
                CreateTargetCursor();

            }
            else
            {
                // Back to unit mode: statusUnit reruns DivisionSelect for both current divisions,
                // restoring their anchors and markers.
                _views.statusMode = 0;
                divisionStatusParent[0].SetActive(false);
                divisionStatusParent[1].SetActive(false);
                statusUnit();

                // Only flagged cursors are hidden, and their flags stay set.
                for (int i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = false;
                    }
                }
                for (int i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (!divisionNamePanels[i].IsNull())
                    {
                        divisionNamePanels[i].SetActive(true);
                    }
                }

            }

            ctrlTactics.SetPosition();
        }

        /// <summary>
        /// Shows or hides the division status layers of both sides together.
        /// </summary>
        public void SetActiveDivisonParent(bool sw)
        {
            for (int i = 0; i < divisionStatusParent.Count; i++)
            {
                divisionStatusParent[i].SetActive(sw);
            }
        }

        //ユニットステータス部分だけ表示
        private void statusUnit()
        {
            // Reselecting each side's current division redraws its unit anchor and target markers
            // without changing which division is shown.
            DivisionSelect(currentDivi[0]);
            DivisionSelect(currentDivi[1]);
        }

        //師団ステータス部分だけ表示
        private void statusDivi()
        {
            // Brings both division status layers above the unit anchors; the enemy layer ends up
            // last.
            divisionStatusParent[0].transform.SetAsLastSibling();
            divisionStatusParent[1].transform.SetAsLastSibling();
        }



        #endregion

        #region ツールチップ

        /// <summary>
        /// Delayed tooltip: a tipWait of 0 disables tooltips, and tipView stops a second tooltip
        /// from starting until DeleteToolTip clears it.
        /// </summary>
        public IEnumerator CreateToolTip(UnitData ud)
        {
            if (_views.tipWait == 0f)
            {
                yield break;
            }
            if (!this.tipView)
            {
                this.tipView = true;

                // The mouse position is taken before the wait, so the tooltip appears where the
                // pointer was when the request began.
                Vector3 pos = Input.mousePosition;

                // The upper speed bound is 3*SPD + 10; for SPD 12 the range reads 12～46.
                int maxSpd = ud.SPD + ud.SPD + 5 + ud.SPD + 5;


                string text = "Lv." + ud.levelData.level.ToString() + "　" + ud.unique + "\n";
                text += "HP:" + ud.HP.ToString() + "/" + ud.MAXHPBATTLE.ToString();
                text += string.Format("(行動速度値：{0}～{1})\n", ud.SPD, maxSpd);
                text += string.Format("攻:{0}  防:{1}  速:{2}  知:{3}",
                ud.POW, ud.DEF, ud.SPD, ud.WIS);

                // A realtime wait, so the delay still elapses when Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(_views.tipWait);

                // DeleteToolTip may have run during the wait; if it cleared tipView, nothing is
                // created.
                if (!this.tipView)//waitFlagをもとに再Checkする
                {
                    yield break;
                }

                // Created under versusPanelparent and named after the unit.
                this.tipObject = Instantiate(toolTipPrefab, versusPanelparent.transform);
                this.tipObject.name = ud.unique;
                tipObject.GetComponent<TooltipControl>().text.text = text;
                tipObject.GetComponent<TooltipControl>().SetPostion(pos);
                this.tipObject.SetActive(true);
            }
        }


        public void DeleteToolTip()
        {
            // Clearing tipView first makes a waiting CreateToolTip stop after its wait, even if
            // tipCoroutine does not refer to it. Then the stored coroutine is stopped and any
            // shown tooltip is destroyed.
            this.tipView = false;

            if (!tipCoroutine.IsNull())
                StopCoroutine(tipCoroutine);
            if (!this.tipObject.IsNull())
            {
                Destroy(this.tipObject);
                this.tipObject = null;

                CDebug.Logx(CDEnum.BTL, "ツールチップ消去");
            }
        }

        #endregion
    }
}
