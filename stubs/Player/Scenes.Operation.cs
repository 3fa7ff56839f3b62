// The tactics screen's scene: the game starter seeding a test game, and the OperationTacSkillControl modal
// with its buttons and hover icons wired as the scene file wires them (the map's town panel holds the same
// modal); the division buttons stand for the town panel of the map (DivStatusControl.OnSetSkill), which opens
// the modal on a division of the player.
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

        // a hover-info icon: its InfoEventHandler's pointer enter (with the icon's id) goes to the handler
        static void Hover(Component owner, string path, UnityAction<string> enter)
        {
            Event<InfoEventHandler.TargetEvent>(Child<InfoEventHandler>(owner, path), "_OnPointerEnter").AddListener(enter);
        }

        [Scene("OperationScene")]
        static void OperationScene()
        {
            SeededGameStarter();
            OperationTacSkillControl ctrl = TacticsModal();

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

        // the tactics modal (closed until opened on a division), also the map's town panel's _TacticsSelectCanvas
        static OperationTacSkillControl TacticsModal()
        {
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
                Hover(block, "panel/reg0", block.OnReg0Comment);
                Hover(block, "panel/reg1", block.OnReg1Comment);
                assists[i] = OperationButton(ctrl, slot + "/assist", i, ctrl.OnAssiste, ctrl.OnAssistComment);
                leaders[i] = OperationButton(ctrl, slot + "/leader", i, ctrl.OnLeaderSet, ctrl.OnLeaderComment);
            }
            Set(ctrl, "_Assistss", assists);
            Set(ctrl, "_Leaderss", leaders);

            // the summary of the leader, the assist and the chosen tactic, with its policy and alignment icons;
            // hovering each shows its comment
            OperationTacSkillBlockViewHandler view = Child<OperationTacSkillBlockViewHandler>(ctrl, "panel/UnitListX");
            Set(view, "_regs", new[] { Child<UnityEngine.UI.Image>(view, "reg0"), Child<UnityEngine.UI.Image>(view, "reg1") });
            Set(view, "_image", Child<UnityEngine.UI.Image>(view, "face"));
            Set(view, "_assists", Child<TMPro.TextMeshProUGUI>(view, "assist"));
            Set(view, "_tacticss", Child<TMPro.TextMeshProUGUI>(view, "skill"));
            Hover(view, "reg0", view.OnReg0Comment);
            Hover(view, "reg1", view.OnReg1Comment);
            Hover(view, "face", view.OnCommentLeader);
            Hover(view, "assist", view.OnCommentAssiste);
            Hover(view, "skill", view.OnCommentSkill);
            Set(ctrl, "_UnitListX", view);
            Set(ctrl, "_UnitListXd", Child<ExpanderData>(view, "data"));

            OperationButton(ctrl, "panel/Menu/Apply", 0, ctrl.OnApply);
            OperationButton(ctrl, "panel/Menu/Cancel", 0, ctrl.OnCancel);
            OperationButton(ctrl, "panel/Menu/PageAdd", 0, ctrl.OnPageAdd);
            OperationButton(ctrl, "panel/Menu/PageSub", 0, ctrl.OnPageSub);
            return ctrl;
        }
    }
}
