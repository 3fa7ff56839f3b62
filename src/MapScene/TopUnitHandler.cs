using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The top bar of the map: the four supplies, the days used against the mission's supply, and
    /// the player's divisions on the map against all of them.
    /// </summary>
    public class TopUnitHandler : MonoBehaviour
    {
        private static readonly string[] ResourceLabels = { "food", "magic", "material", "gold" };

        public void DrawUpdate()
        {
            UserDataSet save = UserDataSet.Save;
            for (int i = 0; i < ResourceLabels.Length; i++)
            {
                MapText.Set(transform, ResourceLabels[i], save.forceData.resource[i].now.ToString());
            }
            MapText.Set(transform, "missions", save.gameData.missions + "/" + save.gameData.missionData.provision);
            int placed = 0;
            int all = 0;
            foreach (DivisionData dd in save.divisions.player)
            {
                if (dd.IsLeader)
                {
                    all++;
                    if (dd.IsPosition)
                    {
                        placed++;
                    }
                }
            }
            MapText.Set(transform, "divisions", placed + "/" + all);
        }
    }
}
