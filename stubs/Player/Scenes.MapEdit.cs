// The map editor's scene: MapEditControl with its town target prefab (MapTarget2EditHandler and its town),
// the camera rig and the full-screen input panel that pans and zooms it (MapMove2EditHandler on a canvas).
using CoreSystem;
using MapScene;
using MapSceneEditor;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        [Scene("MapEdit")]
        static void MapEdit()
        {
            MapEditControl edit = Root<MapEditControl>();

            GameObject prefab = new GameObject("MapTarget");
            prefab.transform.SetParent(edit.transform, false);
            prefab.SetActive(false);
            MapTarget2EditHandler target = prefab.AddComponent<MapTarget2EditHandler>();
            EquipChild<TargetTown2EditHandler>(target, "town");
            target.numberSprite = EquipChild<NumberSprite>(target, "number");
            // the map's own parts (drawer, camera mover, map control) are not in the editor
            UnityEngine.StandIn.Engine.LeaveEmpty(target, "_targetDrawer", "_mapMoveHandler", "_mapSceneControl", "maincamera");
            EquipSet(edit, "_prefab", target);

            MapMove2CameraHandler rig = Root<MapMove2CameraHandler>();
            EquipSet(rig, "_camera", EquipChild<Camera>(rig, "MainCamera"));

            // the input panel covers the screen (reference resolution = screen size)
            Canvas canvas = Root<Canvas>();
            canvas.gameObject.AddComponent<CanvasScaler>().referenceResolution = new Vector2(Screen.width, Screen.height);
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            MapMove2EditHandler move = EquipChild<MapMove2EditHandler>(canvas, "MapMove");
            ((RectTransform)move.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            EquipSet(move, "_camera", rig);
            EquipSet(move, "_slider", EquipChild<Slider>(move, "zoom"));
            EquipSet(move, "_zoomEnable", true);
            EquipSet(edit, "_move", move);
        }
    }
}
