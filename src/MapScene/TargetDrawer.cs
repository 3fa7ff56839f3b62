using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// Draws the map's locations: one copy of the location prefab per town, placed at the town's
    /// position and wired to the scene, plus their flags, select marks and info panels.
    /// </summary>
    public class TargetDrawer : MonoBehaviour
    {
        /// <summary>The location drawn for each town; kept hidden itself.</summary>
        [SerializeField] private MapTargetHandler _prefab;

        [SerializeField] private MapMove2Handler _mapMoveHandler;
        [SerializeField] private MapSceneControl _mapSceneControl;
        [SerializeField] private Camera _maincamera;

        /// <summary>The drawn locations, in the order of the towns given to DrawTargets.</summary>
        public List<MapTargetHandler> targets = new List<MapTargetHandler>();

        public MapTargetHandler GetTarget(int id)
        {
            return targets.Find(a => a.mapData.id == id);
        }

        /// <summary>Where the town id stands (the start town of a map); zero when it is not drawn.</summary>
        public Vector3 GetStartTargetsPos(int id)
        {
            MapTargetHandler target = GetTarget(id);
            return target != null ? target.transform.position : Vector3.zero;
        }

        public void DrawTargets(List<MapData> towns)
        {
            foreach (MapTargetHandler old in targets)
            {
                Destroy(old.gameObject);
            }
            targets.Clear();
            _prefab.gameObject.SetActive(false);
            foreach (MapData town in towns)
            {
                MapTargetHandler target = Instantiate(_prefab, transform);
                target.gameObject.name = "town_" + town.id;
                target.maincamera = _maincamera;
                target.SetTargetDrawer(this);
                target.SetMapMoveHandler(_mapMoveHandler);
                target.SetMapSceneControl(_mapSceneControl);
                target.gameObject.SetActive(true);
                target.SetMap(town);
                targets.Add(target);
            }
        }

        /// <summary>
        /// Front-line marks: the towns facing the other side get one ("!" when the enemy holds it, "?"
        /// when the player does); head towns show their owner's flag.
        /// </summary>
        public void OnFlagUpdate()
        {
            MapDataControl.FrontLines fl = UserDataSet.Save.mapData.GetFrontLines();
            var front = new List<MapData>();
            foreach (MapData enemy in fl.Keys)
            {
                if (!front.Contains(enemy))
                {
                    front.Add(enemy);
                }
                foreach (MapData player in fl[enemy])
                {
                    if (!front.Contains(player))
                    {
                        front.Add(player);
                    }
                }
            }
            foreach (MapTargetHandler target in targets)
            {
                target.OnFlagUpdate2(front);
                target.FlagUpdateHead(target.mapData);
            }
        }

        public void SelectReset()
        {
            foreach (MapTargetHandler target in targets)
            {
                target.UpdateSelect(null);
            }
        }

        /// <summary>Marks the selected town (or its selected units) and clears the marks of the others.</summary>
        public void SelectDraw(UIMapData data)
        {
            foreach (MapTargetHandler target in targets)
            {
                target.UpdateSelect(data.selectTown == target.mapData ? data : null);
            }
        }

        /// <summary>Refreshes the info panels after a change of HP.</summary>
        public void InfoTargetUpdate()
        {
            foreach (MapTargetHandler target in targets)
            {
                target.InfoUpdate();
            }
        }

        public bool IsInfoTargets
        {
            get { return targets.Count > 0; }
        }

        /// <summary>The info panel of slot of the town townId; null when the town is not drawn.</summary>
        public TargetInfoHandler GetInfoTargets(int townId, int slot)
        {
            MapTargetHandler target = GetTarget(townId);
            return target != null ? target.targets[slot].targetinfo : null;
        }
    }
}
