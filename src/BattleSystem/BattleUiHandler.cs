using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// The battle's command buttons. While BattleControl waits for a command it switches them on
    /// (ButtonsFullSwitch(true)); a press sets commandMode, which BattleControl reads and puts back to NULL,
    /// or opens the tactics or the skill information window. Auto starts the round in auto battle.
    /// MENUs: 0 start, 1 auto, 2 tactics, 3 retreat, 4 win skip, 5 skill information.
    /// </summary>
    public class BattleUiHandler : MonoBehaviour
    {
        public enum CommandMode
        {
            NULL,
            勝利Skip,
            撤退,
            戦闘開始,
        }

        private static readonly string[] MenuNames = { "Start", "Auto", "Tactics", "Retreat", "WinSkip", "Info" };
        private static readonly string[] MenuLabels = { "戦闘開始", "自動戦闘", "戦術", "撤退", "勝利スキップ", "スキル情報" };

        public List<GameObject> MENUs;

        [SerializeField]
        private BattleView view;
        [SerializeField]
        private TacticalInterfaceControl tactical;
        [SerializeField]
        private SkillInformationControl skillInformation;

        private bool _input;

        public CommandMode commandMode { get; set; }

        private void Awake()
        {
            if (MENUs == null)
            {
                MENUs = new List<GameObject>();
            }
            var actions = new UnityAction[] { OnBattleStart, OnAuto, OnTactics, OnRetreat, OnWinSkip, OnSkillInformation };
            for (int i = MENUs.Count; i < MenuNames.Length; i++)
            {
                Button button = PanelParts.Part<Button>(this, null, MenuNames[i]);
                PanelParts.Part<TextMeshProUGUI>(button, null, "Label").text = MenuLabels[i];
                button.onClick.AddListener(actions[i]);
                MENUs.Add(button.gameObject);
            }
            ButtonsFullSwitch(false);
        }

        /// <summary>Lets the command buttons be pressed (true) or not.</summary>
        public void ButtonsFullSwitch(bool b)
        {
            _input = b;
            foreach (GameObject menu in MENUs)
            {
                Button button = menu != null ? menu.GetComponent<Button>() : null;
                if (button != null)
                {
                    button.interactable = b;
                }
            }
        }

        public void OnBattleStart()
        {
            Command(0, CommandMode.戦闘開始);
        }

        /// <summary>Starts the round in auto battle: later rounds go on without the command input.</summary>
        public void OnAuto()
        {
            if (Usable(1))
            {
                view.isAuto = true;
                commandMode = CommandMode.戦闘開始;
            }
        }

        public void OnTactics()
        {
            if (Usable(2))
            {
                OpenTactical(-1);
            }
        }

        public void OnRetreat()
        {
            Command(3, CommandMode.撤退);
        }

        public void OnWinSkip()
        {
            Command(4, CommandMode.勝利Skip);
        }

        public void OnSkillInformation()
        {
            if (Usable(5))
            {
                skillInformation.View();
            }
        }

        /// <summary>Opens the tactics window on a player division (-1: the current one) during the command input.</summary>
        public void OpenTactical(int divisionLocation)
        {
            if (!_input)
            {
                return;
            }
            tactical.View(divisionLocation);
        }

        private void Command(int menu, CommandMode mode)
        {
            if (Usable(menu))
            {
                commandMode = mode;
            }
        }

        private bool Usable(int menu)
        {
            return _input && (menu >= MENUs.Count || MENUs[menu] == null || MENUs[menu].activeSelf);
        }
    }
}
