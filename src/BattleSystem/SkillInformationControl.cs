/*
 * Builds a modal window that shows the skills of one player division next to one enemy division,
 * along with the battlefield's terrain modifiers. View or SelsectDivision fills selected with the
 * two divisions. CreateWindow then collects each side's unit, leader and assist skills through
 * SetSkillsList into the shared skills list, merging repeated names, and sorts them by type. It
 * writes colored lines into eight text areas. ShowMove waits for that build before scaling the
 * window in, and a right click can only close it through HideMove after the opening tween has
 * ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.CameraSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using DataSet;
using TMPro;
using System.Linq;

namespace BattleSystem
{
    public class SkillInformationControl : ControlBase
    {
        //インスペクタからの設定項目
        [SerializeField] private AudioClip click;
        [SerializeField] private AudioClip cancel;
        [SerializeField] private AudioClip others;
        /// <summary>
        /// Source of battleDivision (player divisions at indices 0-2, enemy divisions from 3),
        /// currentDivision, BTL_Player and BTL_Enemy.
        /// </summary>
        public BattleCalc calc;
        public GameObject Window;
        /// <summary>
        /// Two entries: index 0 shows the player division's unit icons and index 1 the enemy
        /// division's.
        /// </summary>
        public List<GameObject> iconSwitch;
        /// <summary>
        /// Each area takes up to 20 skill lines, and a side's list spills into its next area once
        /// one fills.
        /// </summary>
        public List<TextMeshProUGUI> textAreaPlayers;//4つ
        public List<TextMeshProUGUI> textAreaEnemys; //4つ
        /// <summary>
        /// Cells filled in order by SetTerrainCorrection, one per nonzero terrain effect, at most
        /// 13.
        /// </summary>
        public List<TextMeshProUGUI> TerrainCorrection;
        /// <summary>
        /// Parallel to calc.battleDivision; a button is switched off when its division has an empty
        /// unique value.
        /// </summary>
        public List<GameObject> selsectButtons;
        public Sprite blankIcon;
        /// <summary>
        /// Scratch list reused inside CreateWindow and cleared before each side is collected.
        /// </summary>
        private List<SkillList> skills = new List<SkillList>();
        /// <summary>
        /// Eight strings: 0-3 feed the player areas and 4-7 the enemy areas. ResetSkillInfo
        /// rebuilds them empty.
        /// </summary>
        private List<string> skillText;
        private List<int> lineCount;
        /// <summary>
        /// Index 0 holds the shown player division (0-2) and index 1 the shown enemy division (3
        /// upward), both as battleDivision indices.
        /// </summary>
        private List<int> selected; //表示部隊
        /// <summary>
        /// Hex colors indexed by skill type; index 0 is never drawn because type 0 entries are
        /// skipped.
        /// </summary>
        private List<string> colors;
        private enum terrainvalue
        {
            Low,
            Hi
        }
        /// <summary>
        /// False while CreateWindow runs; ShowMove holds the opening animation on it.
        /// </summary>
        private bool isCreate;
        private bool isShow;
        /// <summary>
        /// Raised when the opening tween completes and cleared on close, so right clicks during the
        /// animation do nothing.
        /// </summary>
        private bool onSkip;

        /// <summary>
        /// One display row: a skill's type, name and id, its power summed over merged copies, and
        /// whether it came from an assist passive.
        /// </summary>
        private class SkillList
        {
            public int type;
            public string name;
            public string id;
            public int power;
            public bool assist;

            public SkillList(int t, string n, string i, int v, bool a)
            {
                Set(t, n, i, v, a);
            }
            public void Set(int t, string n, string i, int v, bool a)
            {
                type = t;
                name = n;
                id = i;
                power = v;
                assist = a;
            }
            /// <summary>
            /// Merges a repeated skill name into one row by summing its power.
            /// </summary>
            public void AddValue(int v)
            {
                power += v;
            }
        }

        /// <summary>
        /// Clears all text and sets the default layout: 20 entries per area, with player division 0
        /// against division 3.
        /// </summary>
        void Start()
        {
            //-----------------------------------------------------
            //スキル表示色
            //-----------------------------------------------------
            colors = new List<string>
            {
                "FFFFFF" //none
              , "f39700" //冷気
              , "e60012" //熱・炎
              , "9caeb7" //物理
              , "00a7db" //電撃
              , "009944" //麻痺
              , "d7c447" //混乱
              , "9b7cb6" //夢幻
              , "00ada9" //毒
              , "bb641d" //衰弱
              , "e85298" //魅了
              , "b6007a" //隷属
              , "6cbb5a" //支援
              , "0079c2" //治癒
            };
            textAreaPlayers[0].text = "";
            textAreaPlayers[1].text = "";
            textAreaPlayers[2].text = "";
            textAreaPlayers[3].text = "";
            textAreaEnemys[0].text = "";
            textAreaEnemys[1].text = "";
            textAreaEnemys[2].text = "";
            textAreaEnemys[3].text = "";
            // Running totals, not per-area sizes: entry 21 moves output to the second area, entry
            // 41 to the third, and so on.
            lineCount = new List<int>
            {
                20,40,60,80
            };
            // Defaults that View overwrites from calc.currentDivision.
            selected = new List<int>
            {
                0,3
            };
            for (int i = 0; i < TerrainCorrection.Count; i++)
            {
                TerrainCorrection[i].text = "";
            }
            //-----------------------------------------------------
        }
        void Update()
        {

        }
        /// <summary>
        /// Empties all eight skill strings and greys out the selection buttons whose division has
        /// an empty unique value; this method only switches buttons off.
        /// </summary>
        private void ResetSkillInfo()
        {
            skillText = DataSetDef.SetInitialize<string>(8, "");
            for (int i = 0; i < selsectButtons.Count; i++)
            {
                if (calc.battleDivision[i].unique.IsEmpty())
                {
                    selsectButtons[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
                }

            }
        }
        /// <summary>
        /// The first four strings go to the player side and the last four to the enemy side.
        /// </summary>
        private void SetSkillInfo()
        {
            //-----------------------------------------------------
            //エリアに設定
            //-----------------------------------------------------
            textAreaPlayers[0].text = skillText[0];
            textAreaPlayers[1].text = skillText[1];
            textAreaPlayers[2].text = skillText[2];
            textAreaPlayers[3].text = skillText[3];
            textAreaEnemys[0].text = skillText[4];
            textAreaEnemys[1].text = skillText[5];
            textAreaEnemys[2].text = skillText[6];
            textAreaEnemys[3].text = skillText[7];
            //-----------------------------------------------------
        }
        /// <summary>
        /// Reads the current battlefield's geograph entry and lists each nonzero tribe effect as
        /// the tribe name above its signed value. Negative and positive values get different tints.
        /// </summary>
        private void SetTerrainCorrection()
        {
            int actionCounter = 0;
            DataSet.GeographDataSet csv = UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField];

            // Clearing every cell first leaves cells beyond this battlefield's effects blank.
            foreach(var t in TerrainCorrection)
            {
                t.text = "";
            }

            for ( int i=0;i< csv.effect.Count; i++ )
            {
                if( csv.effect[i] != 0 )
                {
                    string colorString;
                    // effect is indexed in the same order as STR_TRIBE.
                    string stribe = DataSetDef.STR_TRIBE[i];
                    if (csv.effect[i] < 0 )
                    {
                        colorString = "#FFC1C1FF";
                    }
                    else
                    {
                        colorString = "#C1D0FFFF";
                    }

                    string value = $"<color={colorString}>{csv.effect[i]}</color>";
                    // actionCounter counts only filled cells, so zero effects leave no gaps, and
                    // filling stops after 13 cells.
                    TerrainCorrection[actionCounter++].text = $"{stribe}\n{value}";
                    if(actionCounter==13)
                    {
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Rebuilds both sides from scratch. isCreate stays false for the whole build so the open
        /// animation waits.
        /// </summary>
        private void CreateWindow()
        {
            isCreate = false;
            ResetSkillInfo();
            //-----------------------------------------------------
            //スキル抜き出し
            //-----------------------------------------------------
            List<DataSet.DivisionData> select = new List<DataSet.DivisionData>();
            // Resolves the two chosen divisions once: index 0 is the player and index 1 the enemy.
            for (int j = 0; j < 2; j++)
            {
                select.Add(calc.battleDivision[selected[j]]);
            }
            for (int a = 0; a < 2; a++)
            {
                iconSwitch[a].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(selected[a]));

                // Player text goes to skillText 0-3 and enemy text to 4-7.
                int startLine = a == 0 ? 0 : 4;
                // Each side gets its own list, so merging and sorting happen only within that
                // side.
                skills.Clear();

                for (int i = 0; i < select[a].unit.Count; i++)
                {
                    // Only occupied unit slots contribute their base, title and item skills.
                    if (select[a].CheckUnit(i))
                    {
                        foreach (DataSet.SkillData unitSkillBase in select[a].unit[i].unitDatas.skillBase)
                        {
                            SetSkillsList(unitSkillBase);
                        }
                        //常時
                        foreach (DataSet.SkillData unitSkillTitle in select[a].unit[i].skillTitle)
                        {
                            SetSkillsList(unitSkillTitle);
                        }
                        //アイテム
                        foreach (DataSet.SkillData unitskillItem in select[a].unit[i].skillItem)
                        {
                            SetSkillsList(unitskillItem);
                        }
                    }

                }
                //固有
                foreach (DataSet.SkillData leaderSkill in select[a].LEADER.unitDatas.leader)
                {
                    SetSkillsList(leaderSkill);
                }
                //補助
                foreach (DataSet.DivisionData Division in a == 0 ? calc.BTL_Player : calc.BTL_Enemy)
                {
                        if (Division.CheckUnit() != 0 && Division.assist.Count > 0 && Division.assist[0].id != "")
                        {
                            SetSkillsList(Division.assist[0]);
                        }
                }

                //整列
                var result = skills.OrderBy(s => s.type);

                // all counts written entries, linecounter is the current area index, and
                // startLine2 is the skillText slot being written.
                int all = 0, linecounter = 0, startLine2 = 0;
                foreach (SkillList skill in result)
                {
                    //無し以外
                    if (skill.type != 0)
                    {
                        // Example: after 20 entries, linecounter is 1. The 21st entry has all =
                        // 20, which is below lineCount[1] = 40, so startLine2 becomes startLine +
                        // 1 and the entry lands in the second area.
                        if (all < lineCount[linecounter])
                        {
                            startLine2 = startLine + linecounter;
                        }
                        // Each line holds the name, then a full-width ＠ for assist skills or a
                        // full-width space otherwise, a colon and the power. Powers above 999 are
                        // shown blank.
                        skillText[startLine2] += string.Format("<color=#{0}>{1}:{2}</color>\n", colors[skill.type], skill.name + (skill.assist == true ? "＠" : "　") , skill.power > 999 ? "" : skill.power.ToString());
                        Debug.Log("所持スキル表示 [" + startLine.ToString() + "] " + all.ToString() + "/" + linecounter.ToString() + "[" + skill.id + "]." + skill.name + ":" + skill.power.ToString() + " type=" + skill.type.ToString() + " assist=" + skill.assist.ToString());

                        //行数
                        all++;
                        // When the 20th entry is written, all reaches 20, which exceeds 19, so
                        // linecounter advances to the next area.
                        if (all > lineCount[linecounter] - 1)
                        {
                            linecounter++;
                        }
                    }
                }
            }
            //-----------------------------------------------------

            //エリアに設定
            SetSkillInfo();

            //地形補正
            SetTerrainCorrection();
            isCreate = true;
        }
        /// <summary>
        /// Looks the skill id up in the passive table to get its type, and drops ids that are not
        /// found there. Non-assist skills merge by name, so two units each holding a power-10 skill
        /// of the same name show one row of 20. Type 11 skills are assists and are always added as
        /// separate rows.
        /// </summary>
        private void SetSkillsList(DataSet.SkillData sk)
        {
            bool ass = false;
            var po = UserDataSet.passiveDataSet.FirstOrDefault(a => a.id == sk.id);

            if (po.IsNull())
            {
                //ヌルの場合はスキップ
                return;
            }

            if (po.type == 11)
            {
                ass = true;
            }

            int idx =skills.FindIndex(a => a.name == sk.name);
            Debug.Log("idx:" + idx.ToString() + " [" + sk.id + "] " + sk.name + ":" + sk.power.ToString() + " type=" + po.type.ToString());
            //無い場合は追加
            if (idx == -1 || ass)
            {
                skills.Add(new SkillList(po.type, sk.name, sk.id, sk.power, ass));
            }
            else
            {
                skills[idx].AddValue(sk.power);
            }
        }
        /// <summary>
        /// Returns six sprites, one per unit slot. Occupied slots load the unit's icon, empty slots
        /// get blankIcon, and slots beyond the division's unit count stay null.
        /// </summary>
        private List<Sprite> SetIcons(int d)
        {
            var result = DataSetDef.SetInitialize<Sprite>(6, null);

            for(int i=0;i< calc.battleDivision[d].unit.Count;i++)
            {
                if (calc.battleDivision[d].CheckUnit(i))
                {
                    // ?? falls back to an empty path when GetUnitImage returns null.
                    result[i] = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(calc.battleDivision[d].unit[i].unitDatas.image1[0], "ic") ?? "");
                }
                else
                {
                    result[i] = blankIcon;
                }

            }

            return result;
        }
//------------------------------------------
        public void SelsectDivision(int d)
        {
            if( calc.battleDivision[d].unique.IsEmpty())
            {
                return;
            }
            int pe = d < 3 ? 0:1;
            if ( selected[pe] == d )
            {
                return;
            }

            iconSwitch[pe].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(d));
            selected[pe] = d;
            CreateWindow();
        }
        /// <summary>
        /// Resets the window to zero scale at the centre and holds while isCreate is false. It then
        /// pops the window open with an overshooting ease over half a second.
        /// </summary>
        private IEnumerator ShowMove()
        {
            Window.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            Window.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

            yield return new WaitForSecondsSkipFunc(-1f,()=> { return !isCreate; });

            // onSkip is raised only once the window is fully open, which enables right-click
            // closing.
            yield return Window.GetComponent<RectTransform>().DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() => {
                onSkip = true;
            }).WaitForCompletion();
        }
        /// <summary>
        /// Slides the window up out of view, and only then releases the modal state taken in View.
        /// </summary>
        private IEnumerator HideMove()
        {
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720, 0.5f).SetEase(Ease.InBack).WaitForCompletion();

            CoreModalControl.Instance.RestorModal();
        }
        /// <summary>
        /// Takes modal focus, shows the divisions currently active in battle, builds the content,
        /// then plays the open sound and animation. currentDivision holds per-side indices, so 3 is
        /// added to turn the enemy index into a battleDivision index; for example, enemy index 1
        /// becomes division 4.
        /// </summary>
        public void View()
        {
            Debug.Log("＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(this.gameObject);
            selected[0] = calc.currentDivision[0];
            selected[1] = calc.currentDivision[1] + 3;
            Debug.Log("スキル表示-calc.currentDivision：" + string.Join("/", calc.currentDivision.ConvertAll(a => a.ToString()).ToArray()));
            Debug.Log("スキル表示-selected：" + string.Join("/", selected.ConvertAll(a => a.ToString()).ToArray()));

            CreateWindow();

            SoundManager5.Instance.PlaySystem(ResourcesPath: "", AudioClip: click, fades: 0);
            StartCoroutine(ShowMove());
        }
        public void Close()
        {
            // The modal state is released when the hide tween finishes, inside HideMove.
            StartCoroutine(HideMove());
            SoundManager5.Instance.PlaySystem(ResourcesPath: "", AudioClip: cancel, fades: 0);
        }
        #region 実装用関数
        //スクリプトの初期化処理で呼ばれる：1回のみ
        public override IEnumerator OnOpen()
        {
            IsShow = true;
            Debug.Log("<color=red>SkillInformationControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }
        //スクリプトの終了処理で呼ばれる：1回のみ
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>SkillInformationControl.OnClose() 実行</color>");
            IsShow = false;
            yield break;
        }
        //スクリプトの初期化処理前に呼ばれる：1回のみ
        //通常はOpen時にゲームオブジェクトがnullの場合、保存される
        //引数ありのOpen時は引数によって上書きされる
        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }
        //キー入力で呼ばれる：通常Updateタイミング
        public override void OnKeyUpdate()
        {
        }
        //マウス右クリック入力で呼ばれる：通常Updateタイミング
        public override void OnRightClick()
        {
            // Clearing onSkip before Close keeps repeated right clicks from starting the hide
            // animation twice.
            if (onSkip)
            {
                onSkip = false;
                Close();
            }
        }
        //マウス左クリック入力で呼ばれる：通常Updateタイミング
        public override void OnClick()
        {
        }
        #endregion
        public void OnNext()
        {

        }
    }
}
