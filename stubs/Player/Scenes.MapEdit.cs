// The map editor's scene: MapEditControl with its town target prefab (MapTarget2EditHandler and its town),
// the camera rig and the full-screen input panel that pans and zooms it (MapMove2EditHandler on a canvas, with
// its zoom slider).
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

            GameObject prefab = Child(edit.transform, "MapTarget");
            prefab.SetActive(false);
            MapTarget2EditHandler target = prefab.AddComponent<MapTarget2EditHandler>();
            Child<TargetTown2EditHandler>(target, "town");
            target.numberSprite = Child<NumberSprite>(target, "number");
            // the map's own parts (drawer, camera mover, map control) are not in the editor
            UnityEngine.StandIn.Engine.LeaveEmpty(target, "_targetDrawer", "_mapMoveHandler", "_mapSceneControl", "maincamera");
            Set(edit, "_prefab", target);

            MapMove2CameraHandler rig = Root<MapMove2CameraHandler>();
            Set(rig, "_camera", Child<Camera>(rig, "MainCamera"));

            // the input panel covers the screen (reference resolution = screen size)
            Canvas canvas = Root<Canvas>();
            canvas.gameObject.AddComponent<CanvasScaler>().referenceResolution = new Vector2(Screen.width, Screen.height);
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            MapMove2EditHandler move = Child<MapMove2EditHandler>(canvas, "MapMove");
            ((RectTransform)move.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            Set(move, "_camera", rig);
            // the zoom slider follows the camera's height, and setting it sets the height
            Slider zoom = Child<Slider>(move, "zoom");
            Set(move, "_slider", zoom);
            zoom.onValueChanged.AddListener(move.ScrollPosY);
            move.zoomStart = true;
            Set(move, "_zoomEnable", true);
            Set(edit, "_move", move);
        }
    }
}
