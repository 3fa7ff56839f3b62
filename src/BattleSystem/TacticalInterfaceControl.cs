/*
 * Drives the modal window in which the player assigns one tactical skill to each division and sets
 * whether it persists and when it fires. View snapshots the player divisions' timing and
 * permanency. It then builds the 30 skill buttons for the current side and division through
 * CreateWindow and runs ShowMove to scale the window in. The side switches rebuild the same
 * buttons for another division, or for the enemy side, where skills cannot be picked. Push applies
 * a choice to calc.BTL_Player at once. Submit re-applies every player division's choice, while
 * Close restores the snapshot and clears choices picked in this session; both start HideMove,
 * which slides the window out, relabels the main panel and releases the modal.
 */
using BattleSystem;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem
{
    public class TacticalInterfaceControl : ControlBase
    {
        /// <summary>
        /// Division index last shown for each side, slot 0 for the player and slot 1 for the enemy;
        /// the switch handlers step it and CreateIcons reads it to pick calc.battleDivision[side *
        /// 3 + index].
        /// </summary>
        public List<int> saveDivisions = DataSetDef.SetInitialize<int>(2,0);

        // SE
        [SerializeField]
        AudioClip click;
        [SerializeField]
        AudioClip cancel;
        [SerializeField]
        AudioClip others;

        public MainPanelControl ctrlMain;
        public int dominion;            //プレイヤー側＝0 / エネミー側＝1
        /// <summary>
        /// Index within the side; paired with dominion it addresses calc.battleDivision[dominion *
        /// 3 + division], so enemy division 1 is entry 4.
        /// </summary>
        public int division;            //軍団
        /// <summary>
        /// Unit slot of the last skill picked by Push, reset to -1 by every side switch.
        /// </summary>
        public int user;            //戦術スキル使用者
        /// <summary>
        /// Button index of that pick, -1 when none.
        /// </summary>
        public int skill;
        public BattleCalc calc;

        public GameObject Window;

        public List<GameObject> skillSelectButtons;
        /// <summary>
        /// Per button, whether CreateWindow made it selectable; AllLock disables every button
        /// during animations and AllUnLock re-enables only the ones marked here.
        /// </summary>
        private List<bool> skillSelectButtonsLocks = DataSetDef.SetInitialize<bool>(30,false);

        public List<GameObject> diviSwitch;
        public List<Image> diviCursor;
        public List<Image> diviCurrent;
        public List<TextMeshProUGUI> diviName;

        public GameObject permanency;
        public GameObject timing;
        public TextMeshProUGUI permanencyText;
        public TextMeshProUGUI timingText;
        public GameObject close;

        public TextMeshProUGUI commment;

        public Button submit;
        public Button reset;

        private List<DataSet.DivisionData> divisions;

        private bool isCreate;
        private bool isShow;
        /// <summary>
        /// Set by AllUnLock once the open animation ends; OnRightClick closes the window only while
        /// it is true.
        /// </summary>
        private bool onSkip;

        /// <summary>
        /// Permanency and timing of each player division captured by View and written back by Close
        /// to undo edits; three slots, one per player division.
        /// </summary>
        private List<bool> checkPermanency = DataSetDef.SetInitialize<bool>(3,false);
        private List<int> checkTiming = DataSetDef.SetInitialize<int>(3,0);
        /// <summary>
        /// Per player division, true when Push selected a skill during this session; Close clears
        /// those choices instead of re-applying them. View recreates the list each time the window
        /// opens.
        /// </summary>
        private List<bool> changeSelects;

        /// <summary>
        /// Maps unit slot i and tactic slot t to button i * 5 + t one to one, five buttons per
        /// unit.
        /// </summary>
        int[] playerSelectLayout =
            { 0, 1, 2, 3, 4,
             5, 6, 7, 8, 9,
            10,11,12,13,14,
            15,16,17,18,19,
            20,21,22,23,24,
            25,26,27,28,29};

        /// <summary>
        /// For the enemy side the halves swap: units 0 to 2 fill buttons 15 to 29 and units 3 to 5
        /// fill 0 to 14, e.g. unit 0, tactic 2 lands on button layout[2] = 17.
        /// </summary>
        int[] enemySelectLayout =
            {15,16,17,18,19,
            20,21,22,23,24,
            25,26,27,28,29,
             0, 1, 2, 3, 4,
             5, 6, 7, 8, 9,
            10,11,12,13,14};

        /// <summary>
        /// Indexed by the icon field of a tactic's data set entry to pick the button symbol.
        /// </summary>
        public List<Sprite> symbolImages;

        /// <summary>
        /// Label lists filled in Start; STR_Timing is indexed by tactics.timing 0 to 2 and
        /// STR_Permanency by permanency as 0 or 1.
        /// </summary>
        List<string> STR_Timing;
        List<string> STR_Permanency;

        /// <summary>
        /// Tactic data of the button last hovered or pushed; Push sets it to null when a skill is
        /// unchecked.
        /// </summary>
        public DataSet.TacticsData tacticsData;

        /// <summary>
        /// Resets the selection state, builds the label lists the other methods index into, and
        /// hides the hover cursors and current-side markers of both side switches.
        /// </summary>
        void Start()
        {
            divisions = new List<DataSet.DivisionData>();
            isCreate = false;
            isShow = false;

            dominion = 0;
            division = 0;
            user = -1;
            skill = -1;

            STR_Timing = new List<string>() {
                "チャージ後即発動",
                "ラウンド開始時のみ",
                "ラウンド終了時のみ" };

            STR_Permanency = new List<string>() {
                "一回使用",
                "永続使用"};

            commment.text = "";

            diviCursor[0].enabled = false;
            diviCursor[1].enabled = false;

            diviCurrent[0].enabled = false;
            diviCurrent[1].enabled = false;
        }

        /// <summary>
        /// Fills each side switch's unit icons from the division that side's saveDivisions entry
        /// points at, hiding icons of empty unit slots, and shows that division's unique name. The
        /// loop runs to the division's unit count, so each switch needs at least that many icon
        /// images.
        /// </summary>
        private void CreateIcons()
        {
            for (int j = 0; j < 2; j++)
            {
                Debug.Log("saveDivisions["+ j.ToString() + "]="+ saveDivisions[j].ToString());
                for (int i=0;i< calc.battleDivision[j * 3 + saveDivisions[j]].unit.Count; i++)
                {
                    if(calc.battleDivision[j * 3 + saveDivisions[j]].CheckUnit(i))
                    {
                        Debug.Log("calc.battleDivision["+j.ToString()+ " * 3 + " +saveDivisions[j].ToString()+ "]=" +
                            calc.battleDivision[j * 3 + saveDivisions[j]].CheckUnit(i).ToString());
                        // The icon name falls back to an empty string when GetUnitImage returns
                        // null.
                        diviSwitch[j].GetComponent<DivisionSwitchController>().icons[i].sprite =
                            AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(
                                calc.battleDivision[j * 3 + saveDivisions[j]].unit[i].unitDatas.image1[0],"ic")??"");
                        diviSwitch[j].GetComponent<DivisionSwitchController>().icons[i].enabled = true;
                    }
                    else
                    {
                        diviSwitch[j].GetComponent<DivisionSwitchController>().icons[i].enabled = false;
                    }
                }
                diviName[j].text = calc.battleDivision[j * 3 + saveDivisions[j]].unique;
            }
        }

        /// <summary>
        /// Shows the current-side marker of side 0 for d equal to 0 and that of side 1 for any
        /// other value.
        /// </summary>
        private void SetCurrent(int d)
        {
            if( d == 0)
            {
                diviCurrent[0].enabled = true;
                diviCurrent[1].enabled = false;
            }
            else
            {
                diviCurrent[0].enabled = false;
                diviCurrent[1].enabled = true;
            }
        }

        /// <summary>
        /// Blanks the option labels and every skill button and marks all buttons unselectable. View
        /// and the switch handlers call it before CreateWindow because CreateWindow leaves
        /// untouched the buttons of skipped units and of tactics above the unit's level.
        /// </summary>
        private void ResetWindow()
        {
            permanencyText.text = "";
            timingText.text = "";
            for(int i=0;i< skillSelectButtons.Count; i++)
            {
                skillSelectButtons[i].GetComponent<TacticalSelectButtonControl>().SetLevelName();
                skillSelectButtons[i].GetComponent<TacticalSelectButtonControl>().SetSymbol();
                skillSelectButtons[i].GetComponent<Button>().interactable = false;
                skillSelectButtonsLocks[i] = false;
            }
        }

        /// <summary>
        /// Rebuilds the buttons for calc.battleDivision[dominion * 3 + division]. With st true it
        /// starts from ctrlMain.currentDivi[0], and a non-negative n overrides that. Both paths
        /// write saveDivisions[0] only, so they are meant for the player side. For example, View(2)
        /// calls CreateWindow(true, 2), which leaves division and saveDivisions[0] at 2.
        /// </summary>
        public void CreateWindow(bool st,int n)
        {
            if (st)
            {
                division = saveDivisions[0] = ctrlMain.currentDivi[0];
            }
            if(n>-1)
            {
                division = saveDivisions[0] = n;
            }
            AllButtonReset();
            CreateIcons();

            DataSet.DivisionData d = calc.battleDivision[dominion * 3 + division];

            Debug.Log(d.unique);

            // A division without a tactic gets a default one, not permanent with timing 0, so the
            // labels and the option toggles always have a value to read.
            if (d.tactics.IsNull())
            {
                d.tactics = new DataSet.TacticalData();
                d.tactics.permanency = false;
                d.tactics.timing = 0;
            }

            permanencyText.text = STR_Permanency[(d.tactics.permanency ? 1 : 0)];
            timingText.text = STR_Timing[(int)d.tactics.timing];

            SetCurrent(dominion);

            // The layout follows the division's own dominion, not the dominion field.
            int[] layout = ((d.dominion == 0) ? playerSelectLayout : enemySelectLayout);

            for (int i=0;i<6;i++)
            {
                // Missing units, and units with an active M048 skill, get no buttons; their five
                // buttons keep what ResetWindow set.
                if (!d.CheckUnit(i) ||
                    d.unit[i].skills.skills.GetSkillIdActiveCount("M048") > 0)
                    continue;

                for (int t = 0; t < 5; t++)
                {
                    // An empty tactic slot blanks its button and makes it unselectable.
                    if (d.unit[i].tactics[t].id.IsEmpty())
                    {
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetLevelName();
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetSymbol();
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<Button>().interactable = false;
                        skillSelectButtonsLocks[layout[i * 5 + t]] = false;
                        continue;
                    }

                    DataSet.TacticsDataSet tds = UserDataSet.tacticsDataSet.Find(a => a.id == d.unit[i].tactics[t].id);

                    // A tactic is shown only when it is in the data set and the unit's LEVEL
                    // reaches its level; otherwise the button is left as it was.
                    if(!tds.IsNull() && d.unit[i].LEVEL >= tds.level)
                    {
                        Sprite symbol = (tds.IsNull() ? null : symbolImages[tds.icon]);

                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetLevelName(tds.USELEVEL, d.unit[i].tactics[t].name, d.unit[i].DEATH, d.DOMINIONS);
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetSymbol(symbol);
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetData(d.unit[i].tactics[t]);
                        // The button keeps its unit slot so Push can read back who uses the skill.
                        skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().user = i;
                        // Only the unit and tactic id already stored as the division's tactic get
                        // the check mark, so reopening shows the current choice.
                        if (i==calc.battleDivision[dominion * 3 + division].tactics.user && 
                            d.unit[i].tactics[t].id==calc.battleDivision[dominion * 3 + division].tactics.id)
                        {
                            skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetCheck(true);
                        }
                        else
                        {
                            skillSelectButtons[layout[i * 5 + t]].GetComponent<TacticalSelectButtonControl>().SetCheck(false);
                        }

                        // A dead unit on side 0 keeps its greyed label but cannot be picked, and
                        // AllUnLock will not re-enable it.
                        if (d.unit[i].DEATH && d.DOMINIONS==0)
                        {
                            skillSelectButtons[layout[i * 5 + t]].GetComponent<Button>().interactable = false;
                            skillSelectButtonsLocks[layout[i * 5 + t]] = false;
                        }
                        else
                        {
                            skillSelectButtons[layout[i * 5 + t]].GetComponent<Button>().interactable = true;
                            skillSelectButtonsLocks[layout[i * 5 + t]] = true;
                        }
                    }
                }
            }

            // ShowMove waits on this flag before scaling the window in.
            isCreate = true;
        }

        /// <summary>
        /// Shrinks the window to zero at a fixed position, waits on isCreate, then scales it to
        /// full size over 0.5 seconds with an overshoot ease. Controls stay locked while the tween
        /// runs. On completion, AllUnLock(true) restores them and enables closing by right-click.
        /// </summary>
        IEnumerator ShowMove()
        {
            Window.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            Window.GetComponent<RectTransform>().localPosition = new Vector3(0, 50f, 0);

            yield return new WaitForSecondsSkipFunc(-1, () => { return isCreate == false; });

            yield return Window.GetComponent<RectTransform>().DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnStart(() =>
            {
                AllLock();
            }).OnComplete(() =>
            {
                AllUnLock(true);
            }).WaitForCompletion();
        }

        /// <summary>
        /// Locks the controls and slides the window up to anchor Y 720 over 0.5 seconds. Each
        /// battle division with units and a non-empty tactic id then gets its main panel and status
        /// relabelled as "[USELEVEL]name", and the modal state is restored.
        /// </summary>
        IEnumerator HideMove()
        {
            AllLock();

            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720, 0.5f).
                SetEase(Ease.InBack).WaitForCompletion();

            for (int i=0;i< calc.battleDivision.Count;i++)
            {
                if ( calc.battleDivision[i].CheckUnit()!=0 &&
                     !calc.battleDivision[i].tactics.IsNull() && 
                     calc.battleDivision[i].tactics.id != "")
                {
                    DataSet.TacticsDataSet dts = UserDataSet.tacticsDataSet.Find(a => a.id == calc.battleDivision[i].tactics.id);
                    // If the tactic id is unknown or has no display name, the panel and status
                    // are refreshed with no skill label.
                    if (dts.IsNull() || dts.name.IsEmpty())
                    {
                        ctrlMain.UpdataDivisionPanel(i);
                        ctrlMain.UpdateDiviStatus(i);
                    }
                    else
                    {
                        ctrlMain.UpdataDivisionPanel(i, calc.battleDivision[i].unique,
                            $"[{dts.USELEVEL}]{dts.name}");
                        ctrlMain.UpdateDiviStatus(i, $"[{dts.USELEVEL}]{dts.name}");
                    }
                }
            }

            CoreModalControl.Instance.RestorModal();
        }

        /// <summary>
        /// Toggles button n as the current player division's tactic and applies the result to
        /// calc.BTL_Player at once. Pushing a checked button clears the division's tactic. Pushing
        /// another button clears all check marks, checks this one and records its user and skill
        /// index. Presses on the enemy side are only logged.
        /// </summary>
        public void Push(int n)
        {
            Debug.Log($"スキルクリック選択 [Domi:{dominion}][Divi:{division}][Skill:{n}]");

            if (dominion == 1)
                return;

            PlayPushSound();
            // tds stays null on the uncheck path, so only a new pick reaches SetTacticsData.
            DataSet.TacticsDataSet tds = null;

            if (skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().isCheck)
            {
                changeSelects[division] = false;
                tacticsData = null;
                tds = null;
                calc.BTL_Player[division].ClearTacticsData();
                skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().SetCheck(false);
            }
            else
            {
                changeSelects[division] = true;
                AllButtonReset();
                tacticsData = skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().tacticsData;
                skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().SetCheck(true);
                Debug.Log("戦術スキル使用者："+tacticsData.name);

                tds = UserDataSet.tacticsDataSet.Find(a => a.id == tacticsData.id);
                user = skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().user;
                skill = n;
            }

            if (!tds.IsNull())
            {
                Debug.Log("skill.index=" + tds.index + " user=" + user);
                // Targets come from the division's entry in Player2EnemyTargetList converted to
                // local coordinates; the first two values are passed on.
                List<int> place = calc.ConvertLocalLocation(calc.Player2EnemyTargetList[division]);
                // The stored timing number becomes the enum by looking up its name in
                // STR_TACTICSDATASET_TIMING and parsing it case-insensitively.
                calc.BTL_Player[division].SetTacticsData(
                    user, 
                    tds.index,
                    (DataSetDef.ENUM_TACTICSDATASET_TIMING)System.Enum.Parse(
                        typeof(DataSetDef.ENUM_TACTICSDATASET_TIMING), 
                        DataSetDef.STR_TACTICSDATASET_TIMING[calc.BTL_Player[division].tactics.timing], true),
                    calc.BTL_Player[division].tactics.permanency,
                    calc.BTL_Player, calc.BTL_Enemy,
                    place[0], place[1]);
                calc.InitTactics();
            }
        }

        /// <summary>
        /// Shows the hovered button's tactic comment with each ';' turned into a line break; an id
        /// not found in the data set leaves the current text.
        /// </summary>
        public void OnSkillEnter(int n)
        {
            
            Debug.Log($"スキルエンター選択[cur:{dominion}]：{n}");

            tacticsData = skillSelectButtons[n].GetComponent<TacticalSelectButtonControl>().tacticsData;

            DataSet.TacticsDataSet tds = null;
            tds = UserDataSet.tacticsDataSet.Find(a => a.id == tacticsData.id);

            if (tds.IsNull())
                return;

            commment.text = tds.comment.Replace(';', '\n'); ;
        }

        public void OnExitCommentReset()
        {
            commment.text = "";
        }

        /// <summary>
        /// Moves side n to its next division and rebuilds the window for it. Because dominion
        /// becomes n, pressing the enemy switch shows enemy skills, which Push ignores. The index
        /// wraps past the last legion: with 3 legions, 2 steps to 3, and since 3 + 1 &gt; 3 it
        /// resets to 0.
        /// </summary>
        public void OnSwitchRightPush(int n)
        {
            PlayPushSound();
            ResetWindow();
            OnExitCommentReset();
            TacticsOptionLock(n);

            user = skill = -1;
            dominion = n;
            division = saveDivisions[n];
            division++;

            List<int> legionCount = calc.GetLegionCount();
            if (division + 1 > legionCount[dominion])
            {
                division = 0;
            }

            // Stored back so CreateIcons and later switches start from this division.
            saveDivisions[n] = division;

            CreateWindow(false,-1);
            SoundManager5.Instance.PlaySystem("", click);
        }

        /// <summary>
        /// Same as OnSwitchRightPush but stepping back; with 3 legions, division 0 steps to -1 and
        /// wraps to 2.
        /// </summary>
        public void OnSwitchLeftPush(int n)
        {
            PlayPushSound();
            ResetWindow();
            OnExitCommentReset();
            TacticsOptionLock(n);

            user = skill = -1;
            dominion = n;
            division = saveDivisions[n];
            division--;

            List<int> legionCount = calc.GetLegionCount();

            if (division == -1)
            {
                division = legionCount[dominion] - 1;
            }

            saveDivisions[n] = division;

            CreateWindow(false,-1);
            SoundManager5.Instance.PlaySystem("", click);
        }

        /// <summary>
        /// Shows side n at its remembered division without stepping.
        /// </summary>
        public void OnSwitchPush(int n)
        {
            PlayPushSound();
            ResetWindow();
            OnExitCommentReset();
            TacticsOptionLock(n);

            user = skill = -1;
            dominion = n;
            division = saveDivisions[n];

            CreateWindow(false,-1);
            SoundManager5.Instance.PlaySystem("", click);
        }

        /// <summary>
        /// The hover cursor of switch n is visible only while the pointer is over it.
        /// </summary>
        public void OnSwitchEnter(int n)
        {
            diviCursor[n].enabled = true;
        }

        public void OnSwitchExit(int n)
        {
            diviCursor[n].enabled = false;
        }

        /// <summary>
        /// Loads the click clip on every call and plays it through SoundManager5.
        /// </summary>
        void PlayPushSound()
        {
            AudioClip audio = AssetLoad.Load<AudioClip>("effectaudio/TMA1_click9in2");
            SoundManager5.Instance.PlaySound("", audio);
        }

        /// <summary>
        /// Hover text that depends on the permanency setting of the shown division.
        /// </summary>
        public void OnPermanencyEnter()
        {
            if(calc.battleDivision[dominion * 3 + division].tactics.permanency)
            {
                commment.text = "戦術スキルの使用頻度を設定します。\n\n【現在の設定】\n戦術スキル発動後も選択されたスキル設定は維持されます。条件が整い次第、再使用します。";
            }
            else
            {
                commment.text = "戦術スキルの使用頻度を設定します。\n\n【現在の設定】\n戦術スキル発動後、設定されたスキルはリセットされます。\n再使用する場合は再度設定してください。";
            }
        }

        /// <summary>
        /// Flips permanency for the shown division and relabels. Submit keeps the change, while
        /// Close restores the value View saved.
        /// </summary>
        public void OnPermanencyPush()
        {
            PlayPushSound();
            DataSet.DivisionData d = calc.battleDivision[dominion * 3 + division];
            d.tactics.permanency = !d.tactics.permanency;
            permanencyText.text = STR_Permanency[(d.tactics.permanency ? 1 : 0)];
        }

        /// <summary>
        /// Hover text for each timing value; any value other than 1 or 2 falls to the default text.
        /// </summary>
        public void OnTimingEnter()
        {
            switch (calc.battleDivision[dominion * 3 + division].tactics.timing)
            {
                case 1:
                    commment.text = "戦術スキルの使用時期を設定します。\n\n【現在の設定】\nラウンド開始後のみ、戦術スキルを発動します。";
                    break;
                case 2:
                    commment.text = "戦術スキルの使用時期を設定します。\n\n【現在の設定】\n継続効果発動前のみ、戦術スキルを発動します。";
                    break;
                default:
                    commment.text = "戦術スキルの使用時期を設定します。\n\n【現在の設定】\nフォース値が溜まり次第、戦術スキルを発動します。";
                    break;
            }
        }

        /// <summary>
        /// Cycles timing 0, 1, 2 and back to 0, then relabels from STR_Timing using the same
        /// number.
        /// </summary>
        public void OnTimingPush()
        {
            PlayPushSound();
            DataSet.DivisionData d = calc.battleDivision[dominion * 3 + division];
            Debug.Log(d.tactics.name + "の今までのタイミング：" + d.tactics.timing);
            if(d.tactics.timing == 2)
            {
                d.tactics.timing = 0;
            }
            else
            {
                d.tactics.timing++;
            }
            timingText.text = STR_Timing[(int)d.tactics.timing];
            Debug.Log(d.tactics.name + "の新しいタイミング：" + d.tactics.timing);
        }

        /// <summary>
        /// Opens the window as a modal for the player side; an n other than -1 picks the division
        /// instead of ctrlMain.currentDivi[0]. It resets the per-session pick flags, builds the
        /// buttons, and snapshots each player division's permanency and timing before the show
        /// animation starts.
        /// </summary>
        public void View(int n=-1)
        {
            Debug.Log("＋＋モーダル化[" + gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(gameObject);

            changeSelects = DataSetDef.SetInitialize<bool>(3, false);
            dominion = 0;

            ResetWindow();
            CreateWindow(true,n);
            for(int i=0;i< calc.BTL_Player.Count; i++)
            {
                if (calc.BTL_Player[i].CheckUnit()!=0 && !calc.BTL_Player[i].tactics.IsNull())
                {
                    checkPermanency[i] = calc.BTL_Player[i].tactics.permanency;
                    checkTiming[i] = (int)calc.BTL_Player[i].tactics.timing;
                }
            }
            StartCoroutine(ShowMove());
        }

        /// <summary>
        /// Confirms the settings: plays the sounds, starts the hide animation, then re-applies
        /// every enabled player division's tactic with its current timing and permanency.
        /// </summary>
        public void Submit()
        {
            onSkip = false;
            Debug.Log("設定決定");
            AudioClip audio = AssetLoad.Load<AudioClip>("effectaudio/TN11");
            SoundManager5.Instance.PlaySound("", audio);

            OnExitCommentReset();

            SoundManager5.Instance.PlaySystem("", cancel);

            // StartCoroutine runs HideMove only up to its first yield, locking the controls and
            // starting the slide, so the panel refresh after the slide sees the tactics set by the
            // loop below.
            StartCoroutine(HideMove());

            // count follows each division's position in BTL_Player so that it indexes
            // Player2EnemyTargetList in step; it also advances on the skip path.
            int count = 0;
            foreach (DataSet.DivisionData d in calc.BTL_Player)
            {
                if (d.ENABLE)
                {
                    DataSet.TacticsDataSet tds = null;
                    List<int> place = calc.ConvertLocalLocation(calc.Player2EnemyTargetList[count]);
                    tds = UserDataSet.tacticsDataSet.Find(a => a.id == d.tactics.id);
                    if (tds.IsNull())
                    {
                        count++;
                        continue;
                    }
                    d.SetTacticsData(
                        d.tactics.user,
                        tds.index,
                        (DataSetDef.ENUM_TACTICSDATASET_TIMING)System.Enum.Parse(
                            typeof(DataSetDef.ENUM_TACTICSDATASET_TIMING),
                            DataSetDef.STR_TACTICSDATASET_TIMING[d.tactics.timing], true),
                        d.tactics.permanency,
                        calc.BTL_Player, calc.BTL_Enemy,
                        place[0], place[1]);
                    calc.InitTactics();
                }
                count++;
            }
        }

        /// <summary>
        /// Cancels the session: starts the hide animation and writes back the permanency and timing
        /// saved by View. It then clears each player division whose skill was picked in this
        /// session and re-applies the tactics of the others.
        /// </summary>
        public void Close()
        {
            onSkip = false;
            Debug.Log("設定取消");
            AudioClip audio = AssetLoad.Load<AudioClip>("effectaudio/TN08");
            SoundManager5.Instance.PlaySound("", audio);

            OnExitCommentReset();

            SoundManager5.Instance.PlaySystem("", cancel);

            StartCoroutine(HideMove());

            for (int i=0;i< calc.BTL_Player.Count; i++)
            {
                if (calc.BTL_Player[i].CheckUnit() != 0 && !calc.BTL_Player[i].tactics.IsNull())
                {
                    calc.BTL_Player[i].tactics.permanency = checkPermanency[i];
                    calc.BTL_Player[i].tactics.timing = checkTiming[i];
                }
            }

            // Divisions whose CheckUnit is zero or below are skipped.
            for (int i = 0; i < calc.BTL_Player.Count; i++)
            {
                if (calc.BTL_Player[i].CheckUnit() <= 0)
                    continue;
                DataSet.DivisionData d = calc.BTL_Player[i];
                if (changeSelects[i])
                {
                    d.ClearTacticsData();
                }
                else
                {
                    DataSet.TacticsDataSet tds = null;
                    List<int> place = calc.ConvertLocalLocation(calc.Player2EnemyTargetList[i]);
                    tds = UserDataSet.tacticsDataSet.Find(a => a.id == d.tactics.id);
                    if (tds.IsNull())
                        continue;
                    d.SetTacticsData(
                        d.tactics.user,
                        tds.index,
                        (DataSetDef.ENUM_TACTICSDATASET_TIMING)System.Enum.Parse(
                            typeof(DataSetDef.ENUM_TACTICSDATASET_TIMING),
                            DataSetDef.STR_TACTICSDATASET_TIMING[d.tactics.timing], true),
                        d.tactics.permanency,
                        calc.BTL_Player, calc.BTL_Enemy,
                        place[0], place[1]);
                    calc.InitTactics();
                }
            }
        }

        /// <summary>
        /// The permanency and timing buttons are usable only for side 0; side 1 disables them.
        /// </summary>
        void TacticsOptionLock(int n)
        {
            if (n == 1)
            {
                permanency.GetComponent<Button>().interactable = false;
                timing.GetComponent<Button>().interactable = false;
            }
            else
            {
                permanency.GetComponent<Button>().interactable = true;
                timing.GetComponent<Button>().interactable = true;
            }
        }

        /// <summary>
        /// Disables every control of the window while it animates.
        /// </summary>
        public void AllLock()
        {
            submit.interactable = false;
            reset.interactable = false;

            for (int i = 0; i < skillSelectButtons.Count; i++)
            {
                skillSelectButtons[i].GetComponent<Button>().interactable = false;
            }
            permanency.GetComponent<Button>().interactable = false;
            timing.GetComponent<Button>().interactable = false;
            close.GetComponent<Button>().interactable = false;
        }

        /// <summary>
        /// Re-enables the controls, but skill buttons only where skillSelectButtonsLocks allows. It
        /// then reapplies TacticsOptionLock so the option buttons stay off on the enemy side. b
        /// decides whether right-click may close the window.
        /// </summary>
        public void AllUnLock(bool b)
        {
            for (int i = 0; i < skillSelectButtons.Count; i++)
            {
                if(skillSelectButtonsLocks[i])
                    skillSelectButtons[i].GetComponent<Button>().interactable = true;
            }

            permanency.GetComponent<Button>().interactable = true;
            timing.GetComponent<Button>().interactable = true;
            close.GetComponent<Button>().interactable = true;
            submit.interactable = true;
            reset.interactable = true;

            TacticsOptionLock(dominion);

            onSkip = b;
        }

        /// <summary>
        /// Clears the check mark of every skill button without changing its contents or
        /// interactivity.
        /// </summary>
        void AllButtonReset()
        {
            foreach (var v in skillSelectButtons)
            {
                v.GetComponent<TacticalSelectButtonControl>().SetCheck(false);
            }
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Marks the control as shown and unlocks input.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            IsShow = true;
            Debug.Log("<color=red>TacticalInterfaceControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }

        /// <summary>
        /// Marks the control as hidden.
        /// </summary>
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>TacticalInterfaceControl.OnClose() 実行</color>");
            IsShow = false;
            yield break;
        }
        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        //操作系入力処理
        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// Right-click acts as Close only after AllUnLock(true) has set onSkip; onSkip is cleared
        /// first, so further right-clicks do nothing until the window is shown again.
        /// </summary>
        public override void OnRightClick()
        {
            if (onSkip)
            {
                onSkip = false;
                Close();
            }
        }
        public override void OnClick()
        {
        }
        public void OnNext()
        {
        }
    }
}
