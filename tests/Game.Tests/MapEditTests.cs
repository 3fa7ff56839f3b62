/*
 * Runs the map editor scene and checks three things: the edit camera's pan and zoom limits,
 * writing the map file, and the link list after a town is renamed. The write test copies the
 * resource folder to a temporary directory, points the editor's folder at the copy and compares
 * the written als001c.json with the shipped one through the Head and Town strings. It then points
 * Resources.Root at the copy so the map scene loads the written file. In finally it restores the
 * root and deletes the copy.
 */
using System;
using System.IO;
using System.Linq;
using CoreSystem;
using DataSet;
using MapSceneEditor;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The map editor: the edit camera, moving a town and writing the map file back.</summary>
    public class MapEditTests
    {
        [Fact]
        public void TheCameraPansAndZoomsWithinTheMapLimits()
        {
            Play play = Play.Start("MapEdit", 2);
            MapMove2CameraHandler rig = UnityEngine.Object.FindObjectOfType<MapMove2CameraHandler>();

            // 192 px left and 108 px down: a tenth of the screen, times the seen ground (53.3 at height 40), times 2
            play.Run("mouse at 960 540", "mouse down", "mouse at 768 432", "mouse up");
            // Worked: 192 / 1920 = 0.1 screen, and 0.1 × 53.3 × 2 ≈ 10.67; 108 / 1080 gives the
            // same on z; the check uses two decimals.
            Assert.Equal(10.67f, rig.transform.position.x, 2);
            Assert.Equal(10.67f, rig.transform.position.z, 2);

            // a long drag stops at the map's limit rect (x -40..40, z -10..70)
            play.Run("mouse at 0 0", "mouse down", "mouse at 1919 1079", "mouse up");
            // The drag is far longer than the limit rect allows, so both axes stop at its lower
            // corner, -40 and -10.
            Assert.Equal((-40f, -10f), (rig.transform.position.x, rig.transform.position.z));

            play.Run("wheel 1");
            // One wheel step raises the height from 40 to 42.
            Assert.Equal(42f, rig.hightmove);
            for (int i = 0; i < 20; i++) play.Run("wheel 1");
            // Twenty more steps would reach 82 at that rate, but the height stops at 60.
            Assert.Equal(60f, rig.hightmove);               // the zoom limit
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AWrittenMapReadsBackWithItsTownsLinksAndTheMovedTown()
        {
            // A Guid in the name keeps this folder apart from any other run.
            string root = Path.Combine(Path.GetTempPath(), "mapedit-" + Guid.NewGuid().ToString("N"));
            string shipped = UnityEngine.Resources.Root;
            // The write goes to this copy, so the shipped files stay unchanged for other tests.
            CopyDirectory(shipped, root);
            try
            {
                Play play = Play.Start("MapEdit", 2);
                MapEditControl edit = UnityEngine.Object.FindObjectOfType<MapEditControl>();
                edit.folder = Path.Combine(root, "mapdatas");
                MapHeadData before = BinaryLoad.JsonToObject<MapHeadData>(File.ReadAllText(Path.Combine(shipped, "mapdatas", "als001c.json")));

                // Moves town 3 to x 30, z 20, then writes the file.
                play.Run("call MapEditControl.MoveTown 3 30 20", "call MapEditControl.Write");

                MapHeadData after = BinaryLoad.JsonToObject<MapHeadData>(File.ReadAllText(Path.Combine(root, "mapdatas", "als001c.json")));
                Assert.Equal(Head(before), Head(after));
                Assert.Equal(before.datas.Select(Town), after.datas.Select(Town));
                MapData moved = after.datas.Find(a => a.id == 3);
                Assert.Equal((30f, 0f, 20f), (moved.posX, moved.posY, moved.posZ));
                // The other towns keep the positions they had in the shipped file.
                Assert.Equal(before.datas.Where(a => a.id != 3).Select(a => (a.posX, a.posZ)), after.datas.Where(a => a.id != 3).Select(a => (a.posX, a.posZ)));

                // the map scene, reading the written file, draws the town where it was put
                UnityEngine.Resources.Root = root;
                // Resources.Root now points at the copy, so this scene reads the written file.
                Play.Start("MapScene", 5);
                Assert.Equal(new Vector3(30, 0, 20), GameObject.Find("town_3").transform.position);
                Assert.Empty(Engine.Errors);
            }
            finally
            {
                // Restored in finally, so later tests load the shipped data even after a failed
                // assertion.
                UnityEngine.Resources.Root = shipped;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ARenamedTownKeepsItsLinks()
        {
            Play.Start("MapEdit", 2);
            MapHeadDataEdit head = UnityEngine.Object.FindObjectOfType<MapEditControl>().head;
            head.edits.Find(a => a.id == 3).id = 30;
            // Town 1's links follow the new id 30, and the -1 entries stay as they are.
            Assert.Equal(new[] { 2, 30, -1, -1, -1, -1 }, head.WriteData().datas.Find(a => a.id == 1).link);
        }

        /// <summary>
        /// Head and Town flatten their arrays into strings so sequences compare by value; Town
        /// leaves out the position, so the moved town still matches.
        /// </summary>
        static string Head(MapHeadData h) =>
            $"{h.mode} {h.winCondition} {h.start} {string.Join(",", h.scene)} {string.Join(",", h.limitpos)} {string.Join(",", h.enemys)}";

        static string Town(MapData a) =>
            $"{a.id} {a.name} {a.head} {a.dominion} {a.structure} {string.Join(",", a.link)} {string.Join(",", a.corps)} {string.Join(",", a.material)}";

        static void CopyDirectory(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            // Creates the target root as well, since a source folder without subfolders would
            // otherwise leave it missing before the copy.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to));
        }
    }
}
