using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    /// <summary>Where the map scene stands, so that it resumes correctly when it is loaded again.</summary>
    public enum UIMapState
    {
        /// <summary>A new map: the scene sets it up.</summary>
        first,
        /// <summary>Set up, the opening runs.</summary>
        firsted,
        /// <summary>The player's turn.</summary>
        standby,
        /// <summary>Left for a player battle.</summary>
        battle,
        /// <summary>The enemy turn.</summary>
        enemy,
        /// <summary>Left for an enemy battle.</summary>
        enemybattle,
        /// <summary>The enemy turn is over; the turn end runs on return.</summary>
        turnend,
        turnended,
        /// <summary>The map is over.</summary>
        sceneend,
    }

    /// <summary>
    /// The map in play: its towns (this[i]), the map file header, the scene state, the result
    /// (0 going on, 1 won, 2 lost, 3 won by command), the UI selection, the queue of enemy actions
    /// of the enemy turn and the camera positions to return to.
    /// </summary>
    [DataContract]
    public class MapDataControl : DataSetBase
    {
        [DataMember] private List<MapData> _datas;
        [DataMember] private List<UIMapData> _enemyCue;
        [DataMember] private float[] _position;
        [DataMember] private float[] _plyerposition;

        [DataMember] public MapHeadData headData;
        [DataMember] public UIMapState mapstate;
        [DataMember] public int missionPhase;
        [DataMember] public int result;
        /// <summary>Battles left (from headData.winData).</summary>
        [DataMember] public int winCount;
        [DataMember] public UIMapData UIDatas;
        /// <summary>The camera height of the player turn.</summary>
        [DataMember] public float plyerpositionh;

        public MapDataControl()
        {
            _datas = new List<MapData>();
            _enemyCue = new List<UIMapData>();
            _position = new float[3];
            _plyerposition = new float[3];
            headData = new MapHeadData();
            UIDatas = new UIMapData();
        }

        [IgnoreDataMember] public int Count => _datas.Count;

        [IgnoreDataMember] public MapData this[int i] => _datas[i];

        /// <summary>The camera position of the map view.</summary>
        [IgnoreDataMember]
        public Vector3 position
        {
            get { return new Vector3(_position[0], _position[1], _position[2]); }
            set { _position = new[] { value.x, value.y, value.z }; }
        }

        /// <summary>The camera position of the player turn, kept over the enemy turn.</summary>
        [IgnoreDataMember]
        public Vector3 plyerposition
        {
            get { return new Vector3(_plyerposition[0], _plyerposition[1], _plyerposition[2]); }
            set { _plyerposition = new[] { value.x, value.y, value.z }; }
        }

        /// <summary>
        /// The enemy towns that face the player or unowned towns, each with those neighbours (the
        /// towns it can attack). upper: the enemy holds at least as many towns as the player, and
        /// attacks only at its divisions' progress rate instead of twice it.
        /// </summary>
        public class FrontLines : Dictionary<MapData, List<MapData>>
        {
            public bool upper;
        }

        /// <summary>Reads the map file "mapdatas@name" and makes its towns the map; phase is the mission's map slot.</summary>
        public void LoadMapHeader(string name, int phase, int difficulty)
        {
            ClearData();
            missionPhase = phase;
            headData = CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + name).text);
            SetMapDataControlOver(headData.datas, true);
            CDebug.Logx(CDEnum.MAP, "LoadMapHeader({0}:{1}) difficulty {2}: {3} towns", name, phase, difficulty, Count);
        }

        /// <summary>Copies the towns into the map, replacing towns of the same id, and enables or disables them.</summary>
        public void SetMapDataControlOver(List<MapData> datas, bool enable)
        {
            foreach (MapData d in datas)
            {
                var m = new MapData(d) { enabled = enable };
                int n = _datas.FindIndex(a => a.id == d.id);
                if (n == NONINDEX)
                    _datas.Add(m);
                else
                    _datas[n] = m;
            }
        }

        /// <summary>Drops the map: towns, header, selection and enemy queue. The result stays for the mission end.</summary>
        public void ClearData()
        {
            _datas.Clear();
            _enemyCue.Clear();
            headData = new MapHeadData();
            UIDatas.Reset();
        }

        /// <summary>Battles left start at headData.winData.</summary>
        public void SetWinCount()
        {
            winCount = headData.winData;
        }

        /// <summary>At the map's end every player division is usable again in the menus.</summary>
        public void ResetMenuLock()
        {
            foreach (DivisionData d in UserDataSet.Save.divisions.player)
                d.enable = true;
        }

        /// <summary>Each division stands where a town's corps names it; a division no town names stands nowhere.</summary>
        public void SetDiv2TownPosion()
        {
            DivisionDataControl dc = UserDataSet.Save.divisions;
            foreach (DivisionData d in dc.player.Concat(dc.enemy))
            {
                if (d.IsPosition && GetEnable().All(m => !m.corps.Contains(d.id)))
                    d.position = NONINDEX;
            }
            foreach (MapData m in GetEnable())
            {
                foreach (DivisionData d in m.GetDivisionsList())
                    d.position = m.id;
            }
        }

        public MapData GetID(int id)
        {
            return _datas.Find(a => a.id == id);
        }

        public List<MapData> GetAll()
        {
            return new List<MapData>(_datas);
        }

        public List<MapData> GetEnable()
        {
            return _datas.FindAll(a => a.enabled);
        }

        public List<MapData> GetEnableDminion(int dm)
        {
            return _datas.FindAll(a => a.enabled && a.dominion == dm);
        }

        /// <summary>Head towns owned by dm (same) or not owned by dm (!same).</summary>
        public int GetEnableDminionHeadCount(int dm, bool same)
        {
            return _datas.Count(a => a.enabled && a.head && (a.dominion == dm) == same);
        }

        /// <summary>[0] the player's towns, [1] the enemy forces' towns.</summary>
        public List<MapData>[] GetEnablePlayerEnemy()
        {
            return new[]
            {
                _datas.FindAll(a => a.enabled && a.dominion == PLYER_DOMINION),
                _datas.FindAll(a => a.enabled && a.dominion > PLYER_DOMINION),
            };
        }

        private static bool IsSide(MapData m, bool player) =>
            player ? m.dominion == PLYER_DOMINION : m.dominion > PLYER_DOMINION;

        /// <summary>The enabled towns m has a road to, with the kind of road (linkm), in road order.</summary>
        private List<object[]> GetLinks(MapData m)
        {
            var ret = new List<object[]>();
            for (int j = 0; j < m.link.Length; j++)
            {
                MapData t = m.link[j] == NONINDEX ? null : GetID(m.link[j]);
                if (t != null && t != m && t.enabled && ret.All(a => a[0] != t))
                    ret.Add(new object[] { t, m.linkm[j] });
            }
            return ret;
        }

        private List<MapData> GetLinkTowns(MapData m) => GetLinks(m).ConvertAll(a => (MapData)a[0]);

        /// <summary>The neighbours of m held by the player (player) or by an enemy force (!player).</summary>
        public List<MapData> GetEnablePlayerEnemyLinks(MapData m, bool player)
        {
            return GetEnablePlayerEnemyLinksLand(m, player).ConvertAll(a => (MapData)a[0]);
        }

        /// <summary>As GetEnablePlayerEnemyLinks, each as {town, road kind}.</summary>
        public List<object[]> GetEnablePlayerEnemyLinksLand(MapData m, bool player)
        {
            return GetLinks(m).FindAll(a => IsSide((MapData)a[0], player));
        }

        /// <summary>
        /// The player's towns joined to m through player towns (divisions move freely inside their
        /// own territory), nearest first, each as {town, kind of the road that reaches it}.
        /// </summary>
        public List<object[]> GetEnablePlayerEnemyLinksLand2(MapData m)
        {
            var ret = new List<object[]>();
            var seen = new HashSet<MapData> { m };
            var queue = new Queue<MapData>();
            queue.Enqueue(m);
            while (queue.Count > 0)
            {
                MapData from = queue.Dequeue();
                foreach (object[] l in GetLinks(from))
                {
                    var t = (MapData)l[0];
                    if (IsSide(t, true) && seen.Add(t))
                    {
                        ret.Add(l);
                        queue.Enqueue(t);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Which way the figures in m face: toward the side of the neighbours held by another side
        /// (true: they lie to the left). With no such neighbour the previous facing stays.
        /// </summary>
        public bool GetEnablePlayerEnemyLinksSide2(MapData m, bool mirror)
        {
            List<MapData> others = GetLinkTowns(m)
                .FindAll(t => t.dominion != NONINDEX && t.dominion != m.dominion);
            if (others.Count == 0)
                return mirror;
            return others.Sum(t => t.posX - m.posX) < 0f;
        }

        /// <summary>
        /// Where the selected divisions in m can go: the player's neighbours with room for them,
        /// and with attack also the neighbours held by others or by no one.
        /// </summary>
        public List<MapData> GetEnablePlayerMove(MapData m, UIMapData ud, bool attack)
        {
            int n = ud.GetDivisions().Count;
            return GetLinkTowns(m).FindAll(t =>
                t.dominion == PLYER_DOMINION
                    ? t.corps.Count(c => c.IsEmpty()) >= n
                    : attack);
        }

        /// <summary>The enemy towns next to towns held by the player or by no one, with those towns.</summary>
        public FrontLines GetFrontLines()
        {
            var fl = new FrontLines();
            List<MapData>[] sides = GetEnablePlayerEnemy();
            fl.upper = sides[1].Count >= sides[0].Count;
            foreach (MapData e in sides[1])
            {
                List<MapData> targets = GetLinkTowns(e).FindAll(t => t.dominion <= PLYER_DOMINION);
                if (targets.Count > 0)
                    fl.Add(e, targets);
            }
            return fl;
        }

        [IgnoreDataMember] public bool IsEnemyCue => _enemyCue.Count > 0;

        /// <summary>Queues the enemy turn's attacks.</summary>
        public void AddEnemyCue(List<UIMapData> cue)
        {
            _enemyCue.AddRange(cue);
        }

        /// <summary>Queues a reinforcement step for the enemy divisions that wait off the map with no turns left to wait.</summary>
        public void AddEnemyCueReinforcements()
        {
            List<DivisionData> rein = UserDataSet.Save.divisions.enemy.FindAll(a =>
                !a.IsPosition && a.reinforcements <= 0 && a.CheckUnit() > 0 && !a.id.IsEmpty());
            if (rein.Count > 0)
                _enemyCue.Add(new UIMapData { reinDivision = rein });
        }

        /// <summary>Takes the next queued enemy action into ud (a step with no town is a reinforcement).</summary>
        public void GetEnemyCue(UIMapData ud)
        {
            ud.Reset();
            if (_enemyCue.Count == 0)
                return;
            UIMapData cue = _enemyCue[0];
            _enemyCue.RemoveAt(0);
            ud.selectTown = cue.selectTown;
            ud.targetTown = cue.targetTown;
            ud.selectIndex = cue.selectIndex;
            cue.selectUnit.CopyTo(ud.selectUnit, 0);
            ud.unselectUnit.AddRange(cue.unselectUnit);
            ud.reinDivision.AddRange(cue.reinDivision);
        }

        public void ClearEnemyCue()
        {
            _enemyCue.Clear();
        }
    }
}
