// The tactics screen's scene: the game starter seeding a test game, and the OperationTacSkillControl modal
// with its buttons wired as the scene file wires them; the division buttons stand for the town panel of the
// map (DivStatusControl.OnSetSkill), which opens the modal on a division of the player.
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using OperationScene;
using UnityEngine;
using UnityEngine.Events;

namespace Player
{
    public static partial class Scenes
    {
        static ButtonExpander OperationButton(Component owner, string path, int index, UnityAction<ButtonEventData> click, UnityAction<ButtonEventData> enter = null)
        {
            ButtonExpander b = Child<ButtonExpander>(owner, path);
            b.buttonIndex = index;
            Event<ExpanderButtonEvent>(b, "_OnClick").AddListener(click);
            if (enter != null)
            {
                Event<ExpanderButtonEvent>(b, "_OnEnter").AddListener(enter);
            }
            return b;
        }

        [Scene("OperationScene")]
        static void OperationScene()
        {
            SeededGameStarter();
            OperationTacSkillControl ctrl = Root<OperationTacSkillControl>();

            for (int i = 0; i < 2; i++)
            {
                OperationButton(ctrl, "panel/Menu/Permanency" + i, i, ctrl.OnPermanency, ctrl.OnPermanencyEnter);
            }
            for (int i = 0; i < 3; i++)
            {
                OperationButton(ctrl, "panel/Menu/frame/Timing" + i, i, ctrl.OnTiming, ctrl.OnTimingEnter);
                OperationButton(ctrl, "panel/Menu/frame/Eskill" + i, i, ctrl.OnEskill, ctrl.OnEskillEnter);
            }

            // the six slots of the division: the unit with its five tactics, its assist and leader buttons
            var assists = new ButtonExpander[6];
            var leaders = new ButtonExpander[6];
            for (int i = 0; i < 6; i++)
            {
                string slot = "panel/SkillSelecter/UnitList" + i;
                OperationTacSkillBlockHandler block = Child<OperationTacSkillBlockHandler>(ctrl, slot);
                Child<ExpanderData>(ctrl, slot);
                for (int n = 0; n < 5; n++)
                {
                    OperationButton(block, "panel/skill" + n, n, block.OnSetSkill, block.OnComment);
                }
                assists[i] = OperationButton(ctrl, slot + "/assist", i, ctrl.OnAssiste, ctrl.OnAssistComment);
                leaders[i] = OperationButton(ctrl, slot + "/leader", i, ctrl.OnLeaderSet, ctrl.OnLeaderComment);
            }
            Set(ctrl, "_Assistss", assists);
            Set(ctrl, "_Leaderss", leaders);

            // the summary of the leader, the assist and the chosen tactic, with its policy and alignment icons
            OperationTacSkillBlockViewHandler view = Child<OperationTacSkillBlockViewHandler>(ctrl, "panel/UnitListX");
            Set(view, "_regs", new[] { Child<UnityEngine.UI.Image>(view, "reg0"), Child<UnityEngine.UI.Image>(view, "reg1") });
            Set(ctrl, "_UnitListX", view);
            Set(ctrl, "_UnitListXd", Child<ExpanderData>(view, "data"));

            OperationButton(ctrl, "panel/Menu/Apply", 0, ctrl.OnApply);
            OperationButton(ctrl, "panel/Menu/Cancel", 0, ctrl.OnCancel);
            OperationButton(ctrl, "panel/Menu/PageAdd", 0, ctrl.OnPageAdd);
            OperationButton(ctrl, "panel/Menu/PageSub", 0, ctrl.OnPageSub);

            // the town panel's tactics buttons, one per player division
            GameObject divisions = new GameObject("DivStatusCanvas");
            for (int i = 0; i < 6; i++)
            {
                OperationButton(divisions.transform, "skill" + i, i, e =>
                {
                    ctrl.SetData(UserDataSet.Save.divisions.player, e.buttonIndex);
                    CoreModalControl.Instance.ActiveModal(ctrl.gameObject);
                });
            }
        }
    }
}
