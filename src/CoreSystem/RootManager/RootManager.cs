using CoreSystem.AdvSystem;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// The game's root flow. isStart is true once the game data exist, whether the root flow made them
    /// or a scene started on its own made them through GameStarter; after that no scene creates new data.
    /// It takes the nodes asked for by CoreModalControl.RestorModalGoNode: a mission's ident plays the
    /// mission's scenario (its display) in AdvScene and then opens its map; any other node is a scene.
    /// </summary>
    public class RootManager
    {
        public static bool isStart;

        // the flow listens from its first use on (GameStarter reads isStart in every scene that can start on its own)
        static RootManager()
        {
            CoreModalControl.NodeRequested += GoNode;
        }

        /// <summary>Goes to the node: the mission whose ident it is, else the scene of that name.</summary>
        public static void GoNode(string node)
        {
            isStart = true;
            MissionDataSet m = LDMissionDataSet.Instance.Find(a => a.ident == node);
            if (m == null)
            {
                SceneManager.LoadScene(node);
                return;
            }
            // the map of the mission's current phase is what MapScene opens, with the enemy divisions it names
            FunctionSet.Instance.gameloop.SetMapdata(UserDataSet.Save.mapData.missionPhase, m);
            UserDataSet.Save.divisions.enemy.Clear();
            UserDataSet.Save.unitData.enemy.Clear();
            foreach (string unique in UserDataSet.Save.mapData.headData.enemys)
            {
                if (!string.IsNullOrEmpty(unique))
                {
                    UserDataSet.Save.divisions.CreateDivisionData(-1, unique, 0, true);
                }
            }
            if (!string.IsNullOrEmpty(m.display) && AssetLoad.Load<TextAsset>(AdvXmlLoader.FOLDER + m.display) != null)
            {
                AdvScene.Request(m.display, "MapScene");
                SceneManager.LoadScene("AdvScene");
            }
            else
            {
                SceneManager.LoadScene("MapScene");
            }
        }
    }
}
