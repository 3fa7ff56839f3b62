/*
 * Fills a unit detail card from a UnitData each time Init is called, and shows or hides the card's
 * root object through Show and Hide. Init reads the unit, its division and the BattleCalc, then
 * writes portrait, icons, texts, stats, equipment and ailment icons in one pass. It ends by
 * building three parallel skill columns through CreateSkillInfo. Start must run before Init so the
 * panel is hidden and the idle tween settings exist. The isStart flag carries state between calls,
 * so the portrait's looping tween is started once and restarted after a defeated unit is shown.
 */
namespace BattleSystem
{
    using CoreSystem;
    using DataSet;
    using DG.Tweening;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Card widgets are assigned in the inspector; the Image and text lists are indexed in step
    /// with the unit's data arrays, so each needs as many entries as the data can address.
    /// </summary>
    public class UnitInformationCardControl : ControlBase
    {
        public UnitData ud;
        public DataSet.DivisionData dd;
        public BattleCalc calc;
        public MainPanelControl main;
        public BattleView _view;
        public GameObject unitInfo;
        public TextMeshProUGUI id;
        public Image _image;
        public List<Image> divine;
        public TextMeshProUGUI title;
        public Image job;
        public Image leader;
        public TextMeshProUGUI unique;
        public TextMeshProUGUI division;
        public TextMeshProUGUI policyText;
        public TextMeshProUGUI alignmentText;
        public Image policy;
        public Image alignment;
        public TextMeshProUGUI statusValue;
        public TextMeshProUGUI statusRevision;
        public List<Image> ailment;
        public TextMeshProUGUI skill;
        public TextMeshProUGUI power;
        public TextMeshProUGUI level;
        public Image hpGauge;
        public TextMeshProUGUI hpText;
        public TextMeshProUGUI experience;
        public List<Image> equips;
        public Image parent;
        public List<TextMeshProUGUI> equipText;
        public TextMeshProUGUI tribe;
        public TextMeshProUGUI special;
        public TextMeshProUGUI script;
        public TextMeshProUGUI commment;
        public TextMeshProUGUI growth;
        public TextMeshProUGUI cost;
        public TextMeshProUGUI renk;
        public TextMeshProUGUI loyalty;
        public TextMeshProUGUI valor;
        public TextMeshProUGUI skillComm;
        public GameObject close;
        public Toggle tacticsCheck;
        public TextMeshProUGUI tacticsName;
        /// <summary>
        /// Sprite lists are indexed directly by the unit's numeric codes, such as divine, job,
        /// equip ID, policy, alignment and parent, so every code that can appear must lie inside
        /// its list.
        /// </summary>
        [SerializeField]
        private List<Sprite> divineImage;
        [SerializeField]
        private List<Sprite> jobImage;
        [SerializeField]
        private List<Sprite> equipImage;
        [SerializeField]
        private List<Sprite> policyImage;
        [SerializeField]
        private List<Sprite> alignmentImage;
        [SerializeField]
        private List<Sprite> parentIcons;
        private List<string> statusName;
        /// <summary>
        /// Hex RRGGBBAA colors for TextMeshPro rich text, in the same order as the stats written by
        /// Init: pow, def, spd, wis.
        /// </summary>
        private List<string> statusColor;
        /// <summary>
        /// Index 0 colors base skills, 1 item skills, 2 title skills and 3 leader skills;
        /// skillColorGray replaces index 0 for base skills that H101 marks.
        /// </summary>
        private List<string> skillColor;
        private string skillColorGray;
        /// <summary>
        /// Indexed by the division's policy value; each entry appends a row of colored arrows to
        /// the unit's policy name.
        /// </summary>
        private List<string> policyAdder;
        /// <summary>
        /// Target scale for the portrait's idle yoyo tween; _timemin and _timemax bound its random
        /// duration. All three are set in Start.
        /// </summary>
        private Vector2 _max;
        private float _timemin;
        private float _timemax;
        /// <summary>
        /// Three parallel lists, one row per shown skill, holding the name, the power and the
        /// comment, so their joined texts line up row by row.
        /// </summary>
        private List<string> skillText;
        private List<string> skillPower;
        private List<string> skillID;
        /// <summary>
        /// Count of leading base skills drawn gray; Init sets it from the BattleCalc and reads it
        /// in CreateSkillInfo.
        /// </summary>
        private int H101;
        public bool isView;
        /// <summary>
        /// True when the next Init must start the portrait's looping scale tween.
        /// </summary>
        private bool isStart;

        /// <summary>
        /// Fills the fixed color and label tables; the lists are built here so they exist before
        /// any Init call.
        /// </summary>
        public UnitInformationCardControl()
        {
            List<string> lstName = new List<string>();
            lstName.Add("攻撃");
            lstName.Add("防御");
            lstName.Add("速度");
            lstName.Add("知力");
            this.statusName = lstName;
            List<string> lstColor = new List<string>();
            lstColor.Add("FF0000FF");
            lstColor.Add("FFAE00FF");
            lstColor.Add("33FF00FF");
            lstColor.Add("00C0FFFF");
            this.statusColor = lstColor;
            List<string> lstSkillColor = new List<string>();
            lstSkillColor.Add("FFFFFFFF");
            lstSkillColor.Add("9CD6FFFF");
            lstSkillColor.Add("5EFB86FF");
            lstSkillColor.Add("FF6565FF");
            this.skillColor = lstSkillColor;
            this.skillColorGray = "888888FF";
            List<string> lstAdder = new List<string>();
            lstAdder.Add("<color=#FF0000FF>↑</color>");
            lstAdder.Add("<color=#FFAE00FF>↑</color>");
            lstAdder.Add("<color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>");
            lstAdder.Add("<color=#FF0000FF>↑</color><color=#FFAE00FF>↑</color><color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>");
            this.policyAdder = lstAdder;
            this.skillText = new List<string>();
            this.skillPower = new List<string>();
            this.skillID = new List<string>();
        }

        // Methods
        public void Init(UnitData ud)
        {
            // Every card field is rewritten on each call, so one card can be reused for any unit.
            this.ud = ud;
            this.dd = ud.DIVISION;
            // Only units whose DOMINIONS equals calc.targetH101 get a nonzero H101; for all others
            // no base skill is grayed.
            if (ud.DOMINIONS == this.calc.targetH101)
            {
                this.H101 = this.calc.powerH101;
            }
            else
            {
                this.H101 = 0;
            }
            // list holds each stat's difference from its base value for the revision column; list2
            // holds the current values.
            List<int> lstInt = new List<int>();
            lstInt.Add((this.ud.status.pow - this.ud.statusBase.pow));
            lstInt.Add((this.ud.status.def - this.ud.statusBase.def));
            lstInt.Add((this.ud.status.spd - this.ud.statusBase.spd));
            lstInt.Add((this.ud.status.wis - this.ud.statusBase.wis));
            List<int> list = lstInt;
            List<int> lstInt2 = new List<int>();
            lstInt2.Add(this.ud.status.pow);
            lstInt2.Add(this.ud.status.def);
            lstInt2.Add(this.ud.status.spd);
            lstInt2.Add(this.ud.status.wis);
            List<int> list2 = lstInt2;
            // The rotation is reset first so the mirror set below for units with a nonzero
            // dominion does not carry over to the next unit.
            this._image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
            // All ailment icons are turned off here because GetAilmentSkill only ever turns icons
            // on.
            for (int i = 0; i < this.ailment.Count; i++)
            {
                this.ailment[i].enabled = false;
            }
            // The portrait is mirrored with a 180° Y rotation, so its X offset is negated too. For
            // example, offset [20, -5] places it at (-20, -5) when dominion is nonzero.
            int x = this.ud.unitDatas.offset[0];
            if (this.ud.dominion != 0)
            {
                this._image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 180f, 0f);
                x = -this.ud.unitDatas.offset[0];
            }
            this._image.GetComponent<RectTransform>().anchoredPosition = new Vector2((float)x, (float)this.ud.unitDatas.offset[1]);
            this._image.sprite = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(this.ud.unitDatas.image1[0], "bf") ?? "");
            // The material is cleared on every call so the defeated look set below does not stay
            // on the next unit.
            this._image.material = null;
            if (this.isStart)
            {
                this.isStart = false;
                // One random duration between _timemin and _timemax drives both axes, so X shrinks
                // toward 0.95 while Y grows toward 1.05 in step, looping back and forth forever.
                float duration = UnityEngine.Random.Range(this._timemin, this._timemax);
                this._image.GetComponent<RectTransform>().DOScaleX(this._max.x, duration).SetEase<DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions>>(Ease.InOutQuad).SetLoops<DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions>>(-1, LoopType.Yoyo);
                this._image.GetComponent<RectTransform>().DOScaleY(this._max.y, duration).SetEase<DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions>>(Ease.InOutSine).SetLoops<DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions>>(-1, LoopType.Yoyo);
            }
            // For a defeated unit the tweens are killed, scale and position are reset and
            // materials[1] is applied; isStart is set again so the next living unit restarts the
            // tween.
            if (this.ud.DEATH)
            {
                this._image.GetComponent<RectTransform>().DOKill(false);
                this._image.GetComponent<RectTransform>().localScale = Vector2.one;
                this._image.GetComponent<RectTransform>().anchoredPosition = (Vector2)Vector3.zero;
                this._image.material = this.main.materials[1];
                this.isStart = true;
            }
            if (this.ud.work.useTactics.IsEmpty())
            {
                this.tacticsCheck.isOn = false;
                this.tacticsName.text = "";
            }
            else
            {
                this.tacticsCheck.isOn = true;
                this.tacticsName.text = this.ud.work.useTactics;
            }
            // Two divine slots; a negative code hides that slot's icon.
            for (int j = 0; j < 2; j++)
            {
                if (this.ud.divine[j] > -1)
                {
                    this.divine[j].enabled = true;
                    this.divine[j].sprite = this.divineImage[this.ud.divine[j]];
                    continue;
                }
                this.divine[j].enabled = false;
            }
            this.title.text = this.ud.titles[0].name + this.ud.titles[1].name;
            this.job.sprite = this.jobImage[this.ud.job];
            this.leader.enabled = this.ud.LEADER;
            this.unique.text = this.ud.unique;
            this.division.text = this.dd.unique;
            this.policyText.text = "";
            // The policy icon and text show only when both the unit's POLICY and the division's
            // policy are set, since the division value picks the arrow suffix.
            if ((this.ud.POLICY > -1) && (this.dd.policy > -1))
            {
                this.policy.sprite = this.policyImage[this.ud.POLICY];
                this.policyText.text = DataSetDef.STR_UNITDATASET_POLICY[this.ud.POLICY] + this.policyAdder[this.dd.policy];
                this.policy.gameObject.SetActive(true);
            }
            else
            {
                this.policy.gameObject.SetActive(false);
            }
            this.alignmentText.text = "";
            if (this.ud.ALIGNMENT > -1)
            {
                this.alignment.sprite = this.alignmentImage[this.ud.ALIGNMENT];
                // An arrow is appended when the division reports a leader bonus for this unit.
                this.alignmentText.text = DataSetDef.STR_UNITDATASET_ALIGNMENT[this.ud.ALIGNMENT] + (this.dd.CheckLeaderBonus(this.ud) ? "↑" : "");
                this.alignment.gameObject.SetActive(true);
            }
            else
            {
                this.alignment.gameObject.SetActive(false);
            }
            this.GetAilmentSkill();
            if (GameDatas.debugLevel > 0)
            {
                this.id.gameObject.SetActive(true);
                this.id.text = "ID:" + this.ud.id;
            }
            else
            {
                this.id.gameObject.SetActive(false);
            }
            this.level.text = "Lv." + this.ud.levelData.level.ToString();
            this.hpGauge.fillAmount = this.ud.hp.Per;
            // Each number is right-aligned to four characters, for example " 120/ 450".
            this.hpText.text = string.Format("{0,4}/{1,4}", this.ud.HP, this.ud.MAXHPBATTLE);
            this.experience.text = "Ex:" + this.ud.levelData.exp.ToString();
            // Only the unit's equipSlot slots are visited; a negative equip ID clears that slot's
            // icon and text.
            for (int k = 0; k < this.ud.unitDatas.equipSlot; k++)
            {
                if (this.ud.unitDatas.equipID[k] > -1)
                {
                    this.equips[k].enabled = true;
                    this.equips[k].sprite = this.equipImage[this.ud.unitDatas.equipID[k]];
                    int rank = this.GetEquipRank(this.ud.equips[k].name);
                    // A matching item entry adds its rarity as a prefix, for example "[R3] Sword";
                    // with no match the bare name is shown.
                    this.equipText[k].text = (rank == -1) ? this.ud.equips[k].name : string.Format("[R{0}] {1}", rank, this.ud.equips[k].name);
                    continue;
                }
                this.equips[k].enabled = false;
                this.equipText[k].text = "";
            }
            if (this.ud.parent == -1)
            {
                this.parent.gameObject.SetActive(false);
            }
            else
            {
                this.parent.gameObject.SetActive(true);
                this.parent.sprite = this.parentIcons[this.ud.parent];
            }
            // With the flag set, the saved tribe is shown gray and struck through, and the current
            // and saved tribes are logged.
            if (this.ud.work.flg_M056LostTribe)
            {
                this.tribe.text = "種族：<color=#888888FF><s>" + this.ud.work.M056TribeBackup + "</s></color>";
                CDebug.Logx(CDEnum.SKILL, $"【J056無貌の血】現種族：{this.ud.tribe}  保存データ：({this.ud.work.M056TribeBackup})", new object[0]);
            }
            else
            {
                this.tribe.text = "種族：<color=#FEFFA1FF>" + this.ud.tribe + "</color>";
            }
            this.special.text = "特攻：<color=#FF9696FF>" + this.ud.special + "</color>";
            // Full-width spaces and semicolons are stripped from the info script and the comment
            // before display.
            this.script.text = this.ud.GetInfoScript().Replace("　", "").Replace(";", "");
            this.commment.text = this.ud.unitDatas.comment.Replace("　", "").Replace(";", "");
            this.growth.text = "成長:" + this.ud.unitDatas.growth;
            this.cost.text = "Cost:" + this.ud.cost.ToString();
            this.loyalty.text = "忠誠:" + this.ud.loyalty.ToString();
            this.valor.text = "武功:" + this.ud.valor.ToString();
            this.renk.text = this.GetUnitRank();
            this.statusValue.text = "";
            // Each stat is capped at 9999 for display, so 12000 shows as 9999.
            for (int m = 0; m < 4; m++)
            {
                this.statusValue.text = this.statusValue.text + $"<color=#{this.statusColor[m]}>{((list2[m] > 0x270f) ? 0x270f : list2[m])}</color>\n";
            }
            this.statusRevision.text = "";
            // The custom format has three sections: a positive difference shows as "↑5", a
            // negative one as "↓3" without a minus sign, and zero as a full-width space.
            for (int n = 0; n < 4; n++)
            {
                this.statusRevision.text = this.statusRevision.text + $"<color=#{this.statusColor[n]}>{list[n].ToString("↑#;↓#;　")}</color>\n";
            }
            // This runs last because it relies on H101 having been set above.
            this.CreateSkillInfo();
        }

        /// <summary>
        /// Clears the three columns and refills them from base, item, title and, for leaders only,
        /// leader skills. The joins use "\n" so that row i of each column belongs to the same
        /// skill.
        /// </summary>
        private void CreateSkillInfo()
        {
            this.skill.text = "";
            this.skillText.Clear();
            this.skillPower.Clear();
            this.skillID.Clear();
            this.CreateSkillInfo(this.ud.unitDatas.skillBase, this.skillColor[0], true);
            this.CreateSkillInfo(this.ud.skillItem, this.skillColor[1], false);
            this.CreateSkillInfo(this.ud.skillTitle, this.skillColor[2], false);
            if (this.ud.LEADER)
            {
                this.CreateSkillInfo(this.ud.unitDatas.leader, this.skillColor[3], false);
            }
            this.skill.text = string.Join("\n", this.skillText.ToArray());
            this.power.text = string.Join("\n", this.skillPower.ToArray());
            this.skillComm.text = string.Join("\n", this.skillID.ToArray());
        }

        /// <summary>
        /// Each valid skill is inserted at index 0, so the final order is reversed: groups added
        /// later, and later skills within a group, appear on top. Entries with an empty id are
        /// skipped. When basic is true, base skills whose index is below H101 are gray; with H101 =
        /// 2, skills 0 and 1 are gray.
        /// </summary>
        private void CreateSkillInfo(List<SkillData> sd, string color, bool basic = false)
        {
            for (int i = 0; i < sd.Count; i++)
            {
                if (!sd[i].id.IsEmpty())
                {
                    // A power of exactly 1000 is shown as a blank instead of a number.
                    string str = (sd[i].power == 0x3e8) ? " " : sd[i].power.ToString();
                    this.skillText.Insert(0, string.Format("<color=#{0}>{1}:</color>", ((basic && (this.H101 > i)) ? this.skillColorGray : color), sd[i].name));
                    this.skillPower.Insert(0, string.Format("<color=#{0}>{1}</color>", ((basic && (this.H101 > i)) ? this.skillColorGray : color), str));
                    this.skillID.Insert(0, string.Format("<color=#{0}>{1}</color>", ((basic && (this.H101 > i)) ? this.skillColorGray : color), this.GetSkillComment(sd[i])));
                }
            }
        }

        /// <summary>
        /// Looks up the first item entry with the same name and returns its rare value, or -1 when
        /// none matches.
        /// </summary>
        private int GetEquipRank(string name)
        {
            ItemDataSet set = UserDataSet.itemDataSet.FirstOrDefault<ItemDataSet>(x => x.name == name);
            if (set.IsNull())
            {
                return -1;
            }
            return set.rare;
        }

        /// <summary>
        /// Turns on one ailment icon for each recognized skill id on the unit; unknown ids are
        /// ignored.
        /// </summary>
        private void GetAilmentSkill()
        {
            DataSetDef.SetInitialize<bool>(8, false);
            int num = 0;
            for (int i = 0; i < this.ud.skills.skills.skill.Count; i++)
            {
                SkillBase base2 = this.ud.skills.skills.skill[i];
                switch (base2.id)
                {
                    case "H103":
                        this.ailment[(int)AILMENT.毒化].enabled = true;
                        break;

                    case "H104":
                        this.ailment[(int)AILMENT.痺れ].enabled = true;
                        // Powers of this id are summed over all of its entries, and the second
                        // icon is turned on once the total exceeds 1.
                        num += base2.power;
                        if (num > 1)
                        {
                            this.ailment[(int)AILMENT.麻痺].enabled = true;
                        }
                        break;

                    case "H105":
                        this.ailment[(int)AILMENT.呪い].enabled = true;
                        break;

                    case "H106":
                        this.ailment[(int)AILMENT.魅了].enabled = true;
                        break;

                    case "H107":
                        this.ailment[(int)AILMENT.封印].enabled = true;
                        break;

                    case "H108":
                        this.ailment[(int)AILMENT.解除].enabled = true;
                        break;

                    // Four different ids share the same icon.
                    case "H109":
                    case "H110":
                    case "H111":
                    case "H112":
                        this.ailment[(int)AILMENT.削減].enabled = true;
                        break;

                    case "H114":
                        this.ailment[(int)AILMENT.凍結].enabled = true;
                        break;

                    case "H115":
                        this.ailment[(int)AILMENT.停止].enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the comment of the first passive entry whose id matches the skill, or an empty
        /// string when none matches.
        /// </summary>
        private string GetSkillComment(SkillData skill)
        {
            PassiveDataSet set = UserDataSet.passiveDataSet.FirstOrDefault<PassiveDataSet>(a => a.id == skill.id);
            if (set.IsNull())
            {
                return "";
            }
            return set.comment;
        }

        /// <summary>
        /// Only IsShow is changed; the card's visibility is controlled separately by Show and Hide
        /// through unitInfo and isView.
        /// </summary>
        public override IEnumerator OnClose()
        {
            this.IsShow = false;
            yield break;
        }

        public override IEnumerator OnOpen()
        {
            this.IsShow = true;
            yield break;
        }

        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        public void Hide()
        {
            this.isView = false;
            this.unitInfo.SetActive(false);
        }

        /// <summary>
        /// The checks run from the highest threshold down, so the last one that passes wins. Rank
        /// 30 passes &lt; 48 and &lt; 40 and &lt; 32 but fails &lt; 24, giving B級; rank 48 or more
        /// keeps Z級.
        /// </summary>
        private string GetUnitRank()
        {
            string str = "Z級";
            if (this.ud.levelData.rank < 0x30)
            {
                str = "S級";
            }
            if (this.ud.levelData.rank < 40)
            {
                str = "A級";
            }
            if (this.ud.levelData.rank < 0x20)
            {
                str = "B級";
            }
            if (this.ud.levelData.rank < 0x18)
            {
                str = "C級";
            }
            if (this.ud.levelData.rank < 0x10)
            {
                str = "D級";
            }
            if (this.ud.levelData.rank < 10)
            {
                str = "E級";
            }
            if (this.ud.levelData.rank < 6)
            {
                str = "F級";
            }
            if (this.ud.levelData.rank < 2)
            {
                str = "G級";
            }
            // These units get no rank label, so the result starts with a space before the name.
            if ((this.ud.unitDatas.category == "武将兵") || (this.ud.DOMINIONS == 1))
            {
                str = "";
            }
            return $"{str} {this.ud.unitDatas.name}";
        }

        public override void OnClick()
        {
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
        }

        /// <summary>
        /// Keeps the card's X and Z and only pins its Y to 100 when it is shown.
        /// </summary>
        public void Show()
        {
            this.isView = true;
            Vector3 localPosition = this.unitInfo.GetComponent<RectTransform>().localPosition;
            localPosition.y = 100f;
            this.unitInfo.SetActive(true);
            this.unitInfo.GetComponent<RectTransform>().localPosition = localPosition;
        }

        /// <summary>
        /// Runs once and hides the card. Setting isStart here lets the first Init start the idle
        /// tween.
        /// </summary>
        private void Start()
        {
            this._max = new Vector2(0.95f, 1.05f);
            this._timemin = 2.5f;
            this._timemax = 3.5f;
            this.isStart = true;
            this.isView = false;
            this.unitInfo.SetActive(false);
        }

        private void Update()
        {
        }

        /// <summary>
        /// The order of the members gives each one's index into the ailment image list, so that
        /// list must follow the same order.
        /// </summary>
        private enum AILMENT
        {
            魅了,
            呪い,
            封印,
            毒化,
            削減,
            解除,
            痺れ,
            麻痺,
            停止,
            凍結
        }
    }
}
