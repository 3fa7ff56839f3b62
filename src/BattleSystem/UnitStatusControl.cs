using System.Collections;
using System.Collections.Generic;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The status panel of one unit (MainPanelControl makes one per unit): face, name, job, divines, HP and
    /// the four status values. cursor marks the unit while it acts, target[n] shows that division n aims at
    /// it. Unlocked (command input), a click on an enemy unit makes it the current division's target, on
    /// a player unit selects its division, a right click shows the unit card, a hover the tooltip.
    /// </summary>
    public class UnitStatusControl : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        internal static readonly string[] StatusNames = { "攻", "防", "速", "知" };

        public List<Image> target;
        public Image cursor;
        public Image unitImage;
        public Image job;
        public Image leader;
        public List<Image> divine;
        public List<Sprite> jobImage;
        public List<Sprite> divineImage;
        public TextMeshProUGUI unique;

        private TextMeshProUGUI _hpText;
        private Image _hpGauge;
        private List<TextMeshProUGUI> _status;
        private UnitData _unit;
        private BattleCalc _calc;
        private BattleView _view;
        private MainPanelControl _main;
        private UnitInformationCardControl _card;
        private bool _locked = true;
        private Coroutine _hpScroll;
        private readonly List<int> _hp = new List<int> { 0, 0 };

        private void Awake()
        {
            target = PanelParts.Parts(this, target, "Target", 3);
            cursor = PanelParts.Part(this, cursor, "Cursor");
            unitImage = PanelParts.Part(this, unitImage, "Face");
            job = PanelParts.Part(this, job, "Job");
            leader = PanelParts.Part(this, leader, "Leader");
            divine = PanelParts.Parts(this, divine, "Divine", 2);
            unique = PanelParts.Part(this, unique, "Name");
            _hpText = PanelParts.Part(this, _hpText, "HP");
            _hpGauge = PanelParts.Part(this, _hpGauge, "HPGauge");
            _status = PanelParts.Parts(this, _status, "Status", 4);
            jobImage = Sprites(jobImage, "Job", System.Enum.GetValues(typeof(DataSetDef.ENUM_JOB)).Length);
            divineImage = Sprites(divineImage, "Divine", DataSetDef.STR_DIVINE.Count);
        }

        private static List<Sprite> Sprites(List<Sprite> list, string name, int count)
        {
            if (list == null)
            {
                list = new List<Sprite>();
            }
            for (int i = list.Count; i < count; i++)
            {
                list.Add(PanelParts.BlankSprite(name + i));
            }
            return list;
        }

        public void SetProperty(UnitData ud, BattleCalc calc, BattleView view, MainPanelControl main, UnitInformationCardControl card)
        {
            _unit = ud;
            _calc = calc;
            _view = view;
            _main = main;
            _card = card;
        }

        public void OnLock()
        {
            _locked = true;
        }

        public void OnUnLock()
        {
            _locked = false;
        }

        public void SetTargetCursor(int n, bool b)
        {
            target[n].enabled = b;
        }

        /// <summary>Shows HP as now/max at once.</summary>
        public void UpdataHpText(List<int> hp)
        {
            if (hp == null || hp.Count < 2)
            {
                return;
            }
            StopScroll();
            _hp[0] = hp[0];
            _hp[1] = hp[1];
            ShowHp(hp[0]);
        }

        /// <summary>The status values: pow, def, spd, wis.</summary>
        public void UpdataStatus(List<int> status)
        {
            for (int i = 0; i < _status.Count && i < status.Count; i++)
            {
                _status[i].text = StatusNames[i] + status[i];
            }
        }

        /// <summary>The unit acts: its cursor shows until its update arrives.</summary>
        public void SetMotionControl(UnitMotionControl umc)
        {
            cursor.enabled = true;
        }

        /// <summary>The unit's state after an action: HP (scrolled when the HP scroll option is on) and status.</summary>
        public void StatusUpdata(UnitUpdateCode code)
        {
            cursor.enabled = false;
            if (code.status.Count >= 4)
            {
                UpdataStatus(code.status);
            }
            if (code.hp.Count < 2)
            {
                return;
            }
            if (_view == null || !_view.hoarseness || !isActiveAndEnabled)
            {
                UpdataHpText(code.hp);
                return;
            }
            StopScroll();
            int from = _hp[0];
            _hp[0] = code.hp[0];
            _hp[1] = code.hp[1];
            _hpScroll = StartCoroutine(ScrollHp(from, code.hp[0], 0.5f * _view.xWait));
        }

        /// <summary>The unit came back: HP is the recovered now/max.</summary>
        public void RecoveryUpdata(UnitUpdateCode code)
        {
            UpdataHpText(code.recovery);
        }

        /// <summary>The last prayer healed the unit: lastPrayer is now, max and the amount healed.</summary>
        public void SetLastPlayerHealing(GameObject prefab, List<int> lastPrayer)
        {
            if (lastPrayer.Count < 3)
            {
                return;
            }
            if (prefab != null)
            {
                GameObject heal = Instantiate(prefab, transform);
                heal.name = "Heal";
                heal.SetActive(true);
                PanelParts.Part<TextMeshProUGUI>(heal.transform, heal.GetComponentInChildren<TextMeshProUGUI>(), "Value").text = "+" + lastPrayer[2];
                Destroy(heal, 1.5f);
            }
            UpdataHpText(new List<int> { lastPrayer[0], lastPrayer[1] });
        }

        /// <summary>Ends the running HP scroll at its final value.</summary>
        public void SkipCompleted()
        {
            StopScroll();
            ShowHp(_hp[0]);
        }

        /// <summary>Switched off mid-scroll (the panels switch off and on at each update): the scroll ends at its final value.</summary>
        private void OnDisable()
        {
            if (_hpScroll != null) SkipCompleted();
        }

        private void StopScroll()
        {
            if (_hpScroll != null)
            {
                StopCoroutine(_hpScroll);
                _hpScroll = null;
            }
        }

        private IEnumerator ScrollHp(int from, int to, float time)
        {
            for (float t = 0f; t < time; t += Time.deltaTime)
            {
                ShowHp((int)Mathf.Lerp(from, to, t / time));
                yield return null;
            }
            ShowHp(to);
            _hpScroll = null;
        }

        private void ShowHp(int now)
        {
            _hpText.text = now + "/" + _hp[1];
            _hpGauge.fillAmount = _hp[1] > 0 ? (float)now / _hp[1] : 0f;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_locked || _unit == null)
            {
                return;
            }
            if (eventData.button == PointerEventData.InputButton.Right)
            {
                _card.Init(_unit);
                _card.Show();
                return;
            }
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            int division = _calc.GetDivisionLocation(_unit.DIVISION, false);
            if (_unit.dominion != 0)
            {
                _main.SetDivisionTarget(_calc.currentDivision[0], division, _unit.location);
            }
            else
            {
                _main.DivisionSelect(division);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!_locked && _unit != null)
            {
                _main.tipCoroutine = _main.StartCoroutine(_main.CreateToolTip(_unit));
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_main != null)
            {
                _main.DeleteToolTip();
            }
            if (_card != null && _card.isView)
            {
                _card.Hide();
            }
        }
    }
}
