using System.Collections.Generic;
using DataSet;
using TMPro;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// The encounter battle's panel: an encounter battle is not played out, so this panel shows each
    /// division's state (units standing, HP) and is refreshed after every step of the battle.
    /// </summary>
    public class EncountPanelControl : MonoBehaviour
    {
        [SerializeField]
        private BattleCalc calc;

        private GameObject _window;
        private List<TextMeshProUGUI> _lines;

        private void Awake()
        {
            Build();
            _window.SetActive(false);
        }

        private void Build()
        {
            if (_window != null)
            {
                return;
            }
            Transform w = PanelParts.Child(transform, "Window");
            _window = w.gameObject;
            _lines = PanelParts.Parts(w, _lines, "Division", 6);
        }

        /// <summary>Shows the panel.</summary>
        public void Init()
        {
            Build();
            _window.SetActive(true);
            EncountUpdata();
        }

        /// <summary>Shows the divisions' present state.</summary>
        public void EncountUpdata()
        {
            Build();
            for (int i = 0; i < _lines.Count; i++)
            {
                DivisionData d = calc != null && calc.battleDivision != null && i < calc.battleDivision.Count ? calc.battleDivision[i] : null;
                if (d == null || d.CheckUnit() == 0)
                {
                    _lines[i].text = "";
                    continue;
                }
                string side = i < 3 ? "自軍" : "敵軍";
                _lines[i].text = $"{side} {d.unique} {d.CheckAlive()}/{d.CheckUnit()} HP {d.HP}/{d.MAXHPBATTLE}";
            }
        }
    }
}
