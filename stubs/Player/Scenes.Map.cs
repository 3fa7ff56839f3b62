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
        // lists and info panels it names
        [Scene("MapScene")]
        static void MapScene()
        {
            Root<GameStarter>().dataSet = ScriptableObject.CreateInstance<DummyDataScriptableObject>();

            MapSceneControl map = Root<MapSceneControl>();
            GameObject mo = map.gameObject;
            TargetDrawer drawer = mo.AddComponent<TargetDrawer>();
            mo.AddComponent<LineDrawer>();
            mo.AddComponent<MapMotionCueControl>();
            mo.AddComponent<DivStatusFunction>();

            // the camera rig: the handler the player drags and zooms, the rig on the ground, its camera above
            MapMove2Handler move = Root<MapMove2Handler>();
            MapMove2CameraHandler rig = Root<MapMove2CameraHandler>();
            Camera camera = MapChild(rig.transform, "Camera").AddComponent<Camera>();
            MapSet(move, "_camera", rig);
            MapSet(rig, "_camera", camera);
            MapSet(drawer, "_maincamera", camera);
            MapTargetPrefab(mo.transform, camera);

            MapCanvas<TopUnitHandler>("TopUnitCanvas");
            BottomMenuHandler bottom = MapCanvas<BottomMenuHandler>("BottomCanvas");
            GameObject menu = MapChild(bottom.transform, "menu");
            for (int i = 0; i < 4; i++) MapChild(menu.transform, "resource" + i);
            MapChild(menu.transform, "Win").AddComponent<ButtonExpander>();
            MapChild(menu.transform, "Turn").AddComponent<ButtonExpander>();

            // the town panel: the modal MapSceneControl opens by name, with its own function object
            DivStatusControl status = MapCanvas<DivStatusControl>("DivStatusCanvas");
            status.gameObject.AddComponent<DivStatusFunction>();
            MapSet(status, "_playeDivs", ListPanel(status.transform, "playerstatus"));
            MapSet(status, "_enemyDivs", ListPanel(status.transform, "enemystatus"));
            MapChild(status.transform, "Return").SetActive(false);

            GameObject statusCanvas = new GameObject("StatusCanvas");
            MapSet(MapChild(statusCanvas.transform, "divisionstatus").AddComponent<MapDivisions2Handler>(), "_MapMove2CameraHandler", rig);
            MapCanvas<UnitInfoHandler>("UnitInfoCanvas");
            MapCanvas<MapBaseInfoHandler>("TownstatusCanvas");
            MapCanvas<MapBaseInfoHandler>("Townstatus2Canvas");

            // the event-battle variant of the town panel (mode 1 maps); closed
            MapCanvas<DivEventControl>("DivEventCanvas").gameObject.SetActive(false);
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
            GameObject day = MapChild(field.transform, "day"), night = MapChild(field.transform, "night");
            typeof(MapDayniteHandler).GetField("_dayniteObjects", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(field, new[] { day, night });
        }

        // the location prefab TargetDrawer copies per town: the town, three unit slots, the flag and the
        // two owner flags and two notice marks it switches
        static void MapTargetPrefab(Transform parent, Camera camera)
        {
            GameObject prefab = MapChild(parent, "MapTarget");
            prefab.SetActive(false);
            MapTargetHandler handler = prefab.AddComponent<MapTargetHandler>();
            handler.maincamera = camera;
            MapChild(prefab.transform, "town").AddComponent<TargetTownHandler>();
            for (int i = 0; i < 3; i++)
            {
                GameObject slot = MapChild(prefab.transform, "units_" + i);
                slot.AddComponent<TargetMotionHandler>();
            }
            GameObject flag = MapChild(prefab.transform, "flag");
            MapSet(handler, "_flagss", new[] { MapChild(flag.transform, "player"), MapChild(flag.transform, "enemy") });
            MapSet(handler, "_parti", new[] { MapChild(prefab.transform, "question"), MapChild(prefab.transform, "exclamation") });
            MapSet(parent.GetComponent<TargetDrawer>(), "_prefab", handler);
        }

        // a division list with its three command rows (0 station, 1 attack, 2 capture), each with an apply button
        static RectTransform ListPanel(Transform parent, string name)
        {
            GameObject list = MapChild(parent, name);
            MapDivisionsListHandler handler = list.AddComponent<MapDivisionsListHandler>();
            GameObject panel = MapChild(list.transform, "panel");
            var modes = new GameObject[3];
            var apply = new ButtonExpander[3];
            for (int i = 0; i < 3; i++)
            {
                modes[i] = MapChild(panel.transform, "mode" + i);
                apply[i] = MapChild(modes[i].transform, "apply").AddComponent<ButtonExpander>();
            }
            MapSet(handler, "_panel", panel);
            MapSet(handler, "_buttomModes", modes);
            MapSet(handler, "_buttomModeApply", apply);
            return (RectTransform)list.transform;
        }

        static T MapCanvas<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

        static GameObject MapChild(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        static void MapSet(object target, string field, object value)
            => target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .SetValue(target, value);
    }
}
