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
            Transform ev = AdvChild(mission.transform, "EventCanvas").transform;
            AdvChild(AdvChild(AdvChild(ev, "info").transform, "platetop").transform, "Button").AddComponent<ButtonExpander>();
            AdvChild(ev, "infomission").AddComponent<MissionInfoHandler>();
            GameObject list = AdvChild(AdvChild(AdvChild(ev, "eventlist").transform, "plate_list").transform, "List");
            list.AddComponent<SimpleListBaseExpander>();
            for (int i = 0; i < 6; i++)
            {
                GameObject row = AdvChild(list.transform, "row" + i);
                row.AddComponent<ButtonExpander>();
                row.AddComponent<ListButtonHandler>();
            }
            GameObject status = AdvChild(ev, "status");
            var values = new ValueControl[4];
            string[] names = { "chaos", "law", "moved", "progress" };
            for (int i = 0; i < 4; i++) values[i] = AdvChild(status.transform, names[i]).AddComponent<ValueControl>();
            typeof(MissionControl).GetField("_addvalue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(mission, values);

            GameObject bottom = new GameObject("BottomCanvas");
            GameObject menu = AdvChild(bottom.transform, "menu");
            for (int i = 0; i < 4; i++) AdvChild(menu.transform, "resource" + i).AddComponent<ValueControl>();
            AdvChild(menu.transform, "moved").AddComponent<ValueControl>();
            AdvChild(menu.transform, "Win").AddComponent<ButtonExpander>();
            AdvChild(menu.transform, "Turn").AddComponent<ButtonExpander>();
            bottom.AddComponent<BottomMenuHandler>();
        }

        static GameObject AdvChild(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
