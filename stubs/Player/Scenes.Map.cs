// Scenes of the strategic map: "MapScene" (the game's start: GameStarter seeding a test game, then the
// map with its panels), "MapField", the scenery scene the map JSON names (headData.scene), and
// "FinalResultView", where the map goes at each turn end and at its end.
using CoreSystem;
using CoreSystem.Expander;
using MapScene;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // the map: GameStarter with the test-data asset (map-data mode, "als001c"), the map control with
        // its drawers, the camera rig, the top/bottom bars and the town panel (DivStatusCanvas) with the
        // lists, info panels and tactics modal it names
        [Scene("MapScene")]
        static void MapScene()
        {
            SeededGameStarter();

            MapSceneControl map = Root<MapSceneControl>();
            GameObject mo = map.gameObject;
            TargetDrawer drawer = mo.AddComponent<TargetDrawer>();
            mo.AddComponent<LineDrawer>();
            mo.AddComponent<MapMotionCueControl>();
            mo.AddComponent<DivStatusFunction>();

            // the camera rig: the handler the player drags and zooms, the rig on the ground, its camera above
            MapMove2Handler move = Root<MapMove2Handler>();
            MapMove2CameraHandler rig = Root<MapMove2CameraHandler>();
            Camera camera = Child(rig.transform, "Camera").AddComponent<Camera>();
            Set(move, "_camera", rig);
            Set(rig, "_camera", camera);
            Set(drawer, "_maincamera", camera);
            MapTargetPrefab(mo.transform, camera);

            Root<TopUnitHandler>("TopUnitCanvas");
            BottomMenuHandler bottom = Root<BottomMenuHandler>("BottomCanvas");
            GameObject menu = Child(bottom.transform, "menu");
            for (int i = 0; i < 4; i++) Child(menu.transform, "resource" + i);
            Child(menu.transform, "Win").AddComponent<ButtonExpander>();
            Child(menu.transform, "Turn").AddComponent<ButtonExpander>();

            // the town panel: the modal MapSceneControl opens by name, with its own function object
            DivStatusControl status = Root<DivStatusControl>("DivStatusCanvas");
            DivStatusFunction func = status.gameObject.AddComponent<DivStatusFunction>();
            Set(status, "_playeDivs", ListPanel(status.transform, "playerstatus"));
            Set(status, "_enemyDivs", ListPanel(status.transform, "enemystatus"));
            Child(status.transform, "Return").SetActive(false);
            Set(status, "_TacticsSelectCanvas", TacticsModal());

            GameObject statusCanvas = new GameObject("StatusCanvas");
            Set(Child(statusCanvas.transform, "divisionstatus").AddComponent<MapDivisions2Handler>(), "_MapMove2CameraHandler", rig);
            Root<UnitInfoHandler>("UnitInfoCanvas");
            Root<MapBaseInfoHandler>("TownstatusCanvas");
            Set(func, "_townInfo2", Root<MapBaseInfoHandler>("Townstatus2Canvas"));

            // the event-battle variant of the town panel (mode 1 maps); closed
            Root<DivEventControl>("DivEventCanvas").gameObject.SetActive(false);
        }

        // where the map goes at each turn end and at its end: the turn's production, or the outcome
        [Scene("FinalResultView")]
        static void FinalResultView()
        {
            Root<FinalResultControl>();
        }

        // the scenery of a map: day and night looks under a MapDayniteHandler
        [Scene("MapField")]
        static void MapField()
        {
            MapDayniteHandler field = Root<MapDayniteHandler>();
            GameObject day = Child(field.transform, "day"), night = Child(field.transform, "night");
            Set(field, "_dayniteObjects", new[] { day, night });
        }

        // the location prefab TargetDrawer copies per town: the town, three unit slots, the flag and the
        // two owner flags and two notice marks it switches
        static void MapTargetPrefab(Transform parent, Camera camera)
        {
            GameObject prefab = Child(parent, "MapTarget");
            prefab.SetActive(false);
            MapTargetHandler handler = prefab.AddComponent<MapTargetHandler>();
            handler.maincamera = camera;
            Child(prefab.transform, "town").AddComponent<TargetTownHandler>();
            for (int i = 0; i < 3; i++)
            {
                GameObject slot = Child(prefab.transform, "units_" + i);
                slot.AddComponent<TargetMotionHandler>();
            }
            GameObject flag = Child(prefab.transform, "flag");
            Set(handler, "_flagss", new[] { Child(flag.transform, "player"), Child(flag.transform, "enemy") });
            Set(handler, "_parti", new[] { Child(prefab.transform, "question"), Child(prefab.transform, "exclamation") });
            Set(parent.GetComponent<TargetDrawer>(), "_prefab", handler);
        }

        // a division list with its three command rows (0 station, 1 attack, 2 capture), each with an apply button
        static RectTransform ListPanel(Transform parent, string name)
        {
            GameObject list = Child(parent, name);
            MapDivisionsListHandler handler = list.AddComponent<MapDivisionsListHandler>();
            GameObject panel = Child(list.transform, "panel");
            var modes = new GameObject[3];
            var apply = new ButtonExpander[3];
            for (int i = 0; i < 3; i++)
            {
                modes[i] = Child(panel.transform, "mode" + i);
                apply[i] = Child(modes[i].transform, "apply").AddComponent<ButtonExpander>();
            }
            Set(handler, "_panel", panel);
            Set(handler, "_buttomModes", modes);
            Set(handler, "_buttomModeApply", apply);
            return (RectTransform)list.transform;
        }
    }
}
