using System.Collections.Generic;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The status panel of one division (MainPanelControl makes one per division for the division view):
    /// name, tactic, the six unit faces with their HP gauges and leader marks, the total HP and the summed
    /// status values. cursor[slot] marks the unit acting. Unlocked (command input), a face button selects
    /// a player division or makes an enemy unit the current division's target.
    /// </summary>
    public class DivisionStatusController : MonoBehaviour
    {
        public List<GameObject> units;
        public List<Image> hpGaugePersonal;
        public List<Image> leader;
        public List<Image> cursor;
        public Image hpGaugeTotal;
        public TextMeshProUGUI diviName;
        public TextMeshProUGUI tacticsText;
        public TextMeshProUGUI hpTextTotal;
        public List<TextMeshProUGUI> status;

        private DivisionData _division;
        private BattleCalc _calc;
        private MainPanelControl _main;
        private int _legion;
        private bool _locked = true;

        private void Awake()
        {
            var faces = new List<Image>();
            if (units != null)
            {
                foreach (GameObject u in units)
                {
                    faces.Add(u != null ? u.GetComponent<Image>() : null);
                }
            }
            faces = PanelParts.Parts(this, faces, "Unit", 6);
            units = faces.ConvertAll(a => a.gameObject);
            // each panel (a copy of the prefab too) wires its own face buttons
            for (int i = 0; i < units.Count; i++)
            {
                int slot = i;
                if (!units[i].TryGetComponent(out Button button))
                {
                    button = units[i].AddComponent<Button>();
                }
                button.onClick.AddListener(() => OnUnitButton(slot));
            }
            hpGaugePersonal = PanelParts.Parts(this, hpGaugePersonal, "UnitHP", 6);
            leader = PanelParts.Parts(this, leader, "Leader", 6);
            cursor = PanelParts.Parts(this, cursor, "Cursor", 6);
            hpGaugeTotal = PanelParts.Part(this, hpGaugeTotal, "HPGauge");
            diviName = PanelParts.Part(this, diviName, "Name");
            tacticsText = PanelParts.Part(this, tacticsText, "Tactics");
            hpTextTotal = PanelParts.Part(this, hpTextTotal, "HP");
            status = PanelParts.Parts(this, status, "Status", 4);
        }

        /// <param name="legion">the division's place on the field (0-2 player, 3-5 enemy)</param>
        public void SetProperty(DivisionData dd, BattleCalc calc, BattleView view, MainPanelControl main, UnitInformationCardControl card, int legion)
        {
            _division = dd;
            _calc = calc;
            _main = main;
            _legion = legion;
        }

        public void OnLock()
        {
            _locked = true;
        }

        public void OnUnLock()
        {
            _locked = false;
        }

        public void CursorHideAll()
        {
            foreach (Image c in cursor)
            {
                c.enabled = false;
            }
        }

        /// <summary>A unit of the division acts: its cursor shows.</summary>
        public void SetMotionControl(UnitMotionControl umc)
        {
            if (umc.U >= 0 && umc.U < cursor.Count)
            {
                cursor[umc.U].enabled = true;
            }
        }

        /// <summary>The division's state after an action: unit HP (recoveries last), total HP and status.</summary>
        public void StatusUpdata(DiviUpdateCode code)
        {
            int now = 0;
            int max = 0;
            foreach (DiviUpdateCode.HP hp in code.hp)
            {
                if (hp.loc < 0 || hp.loc >= hpGaugePersonal.Count || hp.max <= 0)
                {
                    continue;
                }
                DiviUpdateCode.HP shown = code.recovery.Find(a => a.loc == hp.loc) ?? hp;
                hpGaugePersonal[hp.loc].fillAmount = shown.GetHpPer;
                now += shown.now;
                max += shown.max;
            }
            if (max > 0)
            {
                hpGaugeTotal.fillAmount = (float)now / max;
                hpTextTotal.text = now.ToString();
            }
            for (int i = 0; i < status.Count && i < code.status.Count; i++)
            {
                status[i].text = code.status[i].ToString();
            }
        }

        /// <summary>The plate's tactic: cleared when the division has one, else the tactics window opens on it.</summary>
        public void DivisonPlateDelete()
        {
            if (_calc.TacticsSkillClear(_division))
            {
                tacticsText.text = "";
            }
            else
            {
                _calc.HANDL.OpenTactical(_calc.GetDivisionLocation(_division));
            }
        }

        /// <summary>A unit face: selects this player division, or aims the current division at this enemy unit.</summary>
        public void OnUnitButton(int slot)
        {
            if (_locked || _division == null)
            {
                return;
            }
            if (_legion < 3)
            {
                _main.DivisionSelect(_legion);
            }
            else if (_division.CheckAlive(slot))
            {
                _main.SetDivisionTarget(_calc.currentDivision[0], _legion, slot);
            }
        }
    }
}
