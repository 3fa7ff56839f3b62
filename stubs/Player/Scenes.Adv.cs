// Scenes of the scenario player ("AdvScene") and the mission screen ("MissionScene").
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.Expander;
using MissionScene;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // the scenario player: the game starter seeds a new game, AdvScene plays the prologue "s0000" and
        // then the root flow opens the mission screen (a mission's node asks it for another script first)
        [Scene("AdvScene")]
        static void AdvScene()
        {
            Root<GameStarter>();
            AdvScene adv = Root<AdvScene>();
            adv.scenario = "s0000";
            adv.nextScene = "MissionScene";
        }

        // the mission screen: the list (six rows), the info panel, the start button, the four counters
        // (chaos, law, action points, progress) and the bottom bar
        [Scene("MissionScene")]
        static void MissionScene()
        {
            Root<GameStarter>();
            MissionControl mission = Root<MissionControl>();
            Transform ev = Child(mission.transform, "EventCanvas").transform;
            Child(ev, "info/platetop/Button").AddComponent<ButtonExpander>();
            Child(ev, "infomission").AddComponent<MissionInfoHandler>();
            GameObject list = Child(ev, "eventlist/plate_list/List");
            list.AddComponent<SimpleListBaseExpander>();
            for (int i = 0; i < 6; i++)
            {
                GameObject row = Child(list.transform, "row" + i);
                row.AddComponent<ButtonExpander>();
                row.AddComponent<ListButtonHandler>();
            }
            GameObject status = Child(ev, "status");
            var values = new ValueControl[4];
            string[] names = { "chaos", "law", "moved", "progress" };
            for (int i = 0; i < 4; i++) values[i] = Child(status.transform, names[i]).AddComponent<ValueControl>();
            Set(mission, "_addvalue", values);

            GameObject bottom = new GameObject("BottomCanvas");
            GameObject menu = Child(bottom.transform, "menu");
            for (int i = 0; i < 4; i++) Child(menu.transform, "resource" + i).AddComponent<ValueControl>();
            Child(menu.transform, "moved").AddComponent<ValueControl>();
            Child(menu.transform, "Win").AddComponent<ButtonExpander>();
            Child(menu.transform, "Turn").AddComponent<ButtonExpander>();
            bottom.AddComponent<BottomMenuHandler>();
        }
    }
}
