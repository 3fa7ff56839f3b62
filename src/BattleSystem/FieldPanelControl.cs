/*
 * Fills the battle field panel from a FieldDatacode and controls whether its six division icons
 * can be pressed. Build finds or creates every child part once and wires each icon to
 * OnDivisionIcon. CreateField writes the texts and icon faces and records in _occupied which slots
 * hold a division, while AllDiviIconSwitch stores whether input is open. An icon is pressable only
 * while both _iconsOn and its _occupied entry are true, and both methods reapply that rule, so
 * either may be called first.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The field panel: round, weekday and time, the force ratio, each side's wall and barrier (with the
    /// barrier damage of the last action), an icon per division slot with its force, and the skills that
    /// worked on each side. During the command input the division icons select their division.
    /// </summary>
    public class FieldPanelControl : MonoBehaviour
    {
        [SerializeField]
        private MainPanelControl main;

        private TextMeshProUGUI _round;
        private TextMeshProUGUI _day;
        private TextMeshProUGUI _ratio;
        private List<TextMeshProUGUI> _wall;
        private List<TextMeshProUGUI> _barrier;
        private List<TextMeshProUGUI> _panels;
        private List<Button> _icons;
        /// <summary>
        /// One flag per slot, true when the last CreateField gave that slot a force of 0 or more;
        /// slots absent from a later code keep their previous flag.
        /// </summary>
        private readonly bool[] _occupied = new bool[6];
        private bool _iconsOn;

        private void Awake()
        {
            Build();
        }

        private void Build()
        {
            // Build runs from Awake and again from each public entry point, so the filled icon
            // list marks the parts as found and stops listeners being added twice.
            if (_icons != null)
            {
                return;
            }
            _round = PanelParts.Part(this, _round, "Round");
            _day = PanelParts.Part(this, _day, "Day");
            _ratio = PanelParts.Part(this, _ratio, "Ratio");
            _wall = PanelParts.Parts(this, _wall, "Wall", 2);
            _barrier = PanelParts.Parts(this, _barrier, "Barrier", 2);
            _panels = PanelParts.Parts(this, _panels, "Skills", 2);
            _icons = PanelParts.Parts(this, _icons, "Division", 6);
            for (int i = 0; i < _icons.Count; i++)
            {
                // A copy of i for the closure; capturing i itself would hand every listener the
                // loop's final value, 6.
                int n = i;
                _icons[i].onClick.AddListener(() => OnDivisionIcon(n));
                _icons[i].interactable = false;
            }
        }

        public IEnumerator CreateField(FieldDatacode code)
        {
            Build();
            if (code.round.Count >= 2)
            {
                // Shows round[1] - round[0] + 1 over round[1]: for round [3, 5] that is "ラウンド
                // 3/5". With fewer than two entries the previous text stays.
                _round.text = $"ラウンド {code.round[1] - code.round[0] + 1}/{code.round[1]}";
            }
            string week = code.week >= 0 && code.week < DataSetDef.STR_DIVINE.Count ? DataSetDef.STR_DIVINE[code.week] + "曜" : "";
            string time = code.time >= 0 && code.time < DataSetDef.STR_TIME.Count ? DataSetDef.STR_TIME[code.time] : "";
            _day.text = week + " " + time;
            _ratio.text = "勢力比 " + code.ratio.ToString("0.00");
            for (int s = 0; s < 2; s++)
            {
                string side = s == 0 ? "自軍" : "敵軍";
                _wall[s].text = s < code.wall.Count ? $"{side}城壁 {code.wall[s]}" : "";
                // A suffix appears only for positive damage: barrierDamage[0] = 12 gives " (-12)",
                // while 0 or a missing entry gives nothing.
                string damage = s < code.barrierDamage.Count && code.barrierDamage[s] > 0 ? $" (-{code.barrierDamage[s]})" : "";
                _barrier[s].text = s < code.barrier.Count ? $"{side}結界 {code.barrier[s]}{damage}" : "";
                _panels[s].text = code.panelLists != null && s < code.panelLists.Length ? string.Join(" ", code.panelLists[s]) : "";
            }
            foreach (FieldDatacode.FieldDivisionData d in code.division)
            {
                if (d.num < 0 || d.num >= _icons.Count)
                {
                    continue;
                }
                // A negative force marks the slot empty, which hides its face and clears its force
                // text.
                _occupied[d.num] = d.force >= 0;
                Button icon = _icons[d.num];
                Image face = PanelParts.Part<Image>(icon, null, "Face");
                face.sprite = d.force >= 0 && !string.IsNullOrEmpty(d.icon) ? AssetLoad.Load<Sprite>(d.icon) : null;
                face.enabled = d.force >= 0;
                // The correction is signed in brackets: 3 gives "(+3)" and -2 gives "(-2)", so
                // force 120 shows "120(+3)". A zero correction adds nothing.
                string correction = d.correction != 0 ? d.correction.ToString("(+0);(-0)") : "";
                PanelParts.Part<TextMeshProUGUI>(icon, null, "Force").text = d.force >= 0 ? $"{d.force}{correction}" : "";
                icon.interactable = _iconsOn && _occupied[d.num];
            }
            // Nothing is awaited, so the whole field is written in the coroutine's first step.
            yield break;
        }

        /// <summary>Lets the division icons be pressed (true, the command input) or not.</summary>
        public void AllDiviIconSwitch(bool b)
        {
            Build();
            // Kept so that a later CreateField applies the same pressable state to the icons it
            // rewrites.
            _iconsOn = b;
            for (int i = 0; i < _icons.Count; i++)
            {
                _icons[i].interactable = b && _occupied[i];
            }
        }

        /// <summary>A division icon: shows that division's units.</summary>
        public void OnDivisionIcon(int n)
        {
            if (_iconsOn && n >= 0 && n < _occupied.Length && _occupied[n])
            {
                main.DivisionSelect(n);
            }
        }
    }
}
