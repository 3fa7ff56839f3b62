using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A town of a map as the map file (the "mapdatas@…" JSON, see MapHeadData) and the map editor
    /// hold it: id and name, position, owner (dominion: -1 none, 0 player, 1… enemy forces), head
    /// (an objective town with a flag), geograph (battle field index by day [0] and night [1]),
    /// structure (town model), country, admin (the domestic category its output counts for),
    /// material (resource output by category 0-3, -1 none) and up to six links to other towns
    /// (link: town id or -1; linkm: road kind; linkcnd, linkvalue, linkvalues: road condition;
    /// linkd, links: eight detail values per road).
    /// </summary>
    [DataContract]
    public class MapBaseDataSet : DataSetBase
    {
        public const int MAPDATA_LINKS = 6;
        public const int MAPDATA_LINKDETAILS = 8;

        [DataMember] public int id;
        [DataMember] public string name;
        [DataMember] public float posX;
        [DataMember] public float posY;
        [DataMember] public float posZ;
        [DataMember] public bool head;
        [DataMember] public List<int> geograph;
        [DataMember] public int structure;
        [DataMember] public int country;
        [DataMember] public int dominion;
        [DataMember] public List<int> material;
        [DataMember] public string memo;
        [DataMember] public int admin;
        [DataMember] public int group;
        [DataMember] public int stay;
        [DataMember] public int option;
        [DataMember] public string code;
        [DataMember] public int[] link;
        [DataMember] public int[] linkm;
        [DataMember] public int[] linkcnd;
        [DataMember] public int[] linkvalue;
        [DataMember] public string[] linkvalues;
        [DataMember] public int[][] linkd;
        [DataMember] public string[][] links;

        public MapBaseDataSet()
        {
            id = NONINDEX;
            name = NULL;
            geograph = SetInitialize(STR_TIME.Count, NONINDEX);
            dominion = NONINDEX;
            material = SetInitialize(DOMESTICFUNCTION_DOMINION_COUNT, NONINDEX);
            memo = NULL;
            code = NULL;
            link = Enumerable.Repeat(NONINDEX, MAPDATA_LINKS).ToArray();
            linkm = new int[MAPDATA_LINKS];
            linkcnd = new int[MAPDATA_LINKS];
            linkvalue = new int[MAPDATA_LINKS];
            linkvalues = Enumerable.Repeat(NULL, MAPDATA_LINKS).ToArray();
            linkd = Enumerable.Range(0, MAPDATA_LINKS).Select(i => new int[MAPDATA_LINKDETAILS]).ToArray();
            links = Enumerable.Range(0, MAPDATA_LINKS).Select(i => Enumerable.Repeat(NULL, MAPDATA_LINKDETAILS).ToArray()).ToArray();
        }

        public void Set(MapBaseDataSet d)
        {
            id = d.id;
            name = d.name;
            posX = d.posX;
            posY = d.posY;
            posZ = d.posZ;
            head = d.head;
            geograph = new List<int>(d.geograph);
            structure = d.structure;
            country = d.country;
            dominion = d.dominion;
            material = new List<int>(d.material);
            memo = d.memo;
            admin = d.admin;
            group = d.group;
            stay = d.stay;
            option = d.option;
            code = d.code;
            link = (int[])d.link.Clone();
            linkm = (int[])d.linkm.Clone();
            linkcnd = (int[])d.linkcnd.Clone();
            linkvalue = (int[])d.linkvalue.Clone();
            linkvalues = (string[])d.linkvalues.Clone();
            linkd = d.linkd.Select(a => (int[])a.Clone()).ToArray();
            links = d.links.Select(a => (string[])a.Clone()).ToArray();
        }

        /// <summary>A JSON reader fills lists it finds already made, so they start empty and are sized after reading.</summary>
        [OnDeserializing]
        private void OnBaseDeserializing(StreamingContext context)
        {
            geograph = new List<int>();
            material = new List<int>();
        }

        [OnDeserialized]
        private void OnBaseDeserialized(StreamingContext context)
        {
            while (geograph.Count < STR_TIME.Count)
                geograph.Add(geograph.Count > 0 ? geograph[0] : NONINDEX);
            while (material.Count < DOMESTICFUNCTION_DOMINION_COUNT)
                material.Add(NONINDEX);
            link = Pad(link, NONINDEX);
            linkm = Pad(linkm, 0);
            linkcnd = Pad(linkcnd, 0);
            linkvalue = Pad(linkvalue, 0);
            linkvalues = Pad(linkvalues, NULL);
            linkd = Pad(linkd, null);
            links = Pad(links, null);
            for (int i = 0; i < MAPDATA_LINKS; i++)
            {
                linkd[i] = Pad(linkd[i], 0, MAPDATA_LINKDETAILS);
                links[i] = Pad(links[i], NULL, MAPDATA_LINKDETAILS);
            }
        }

        /// <summary>Roads the file leaves out are empty.</summary>
        private static T[] Pad<T>(T[] a, T empty, int n = MAPDATA_LINKS)
        {
            var ret = Enumerable.Repeat(empty, n).ToArray();
            if (a != null)
                System.Array.Copy(a, ret, System.Math.Min(a.Length, n));
            return ret;
        }
    }

    /// <summary>
    /// A town on the current map: the map file's town plus its garrison (corps: three slots of
    /// division ids, "" empty; a division's position is the id of the town it stands in) and
    /// whether it is part of the map (enabled).
    /// </summary>
    [DataContract]
    public class MapData : MapBaseDataSet
    {
        public const int MAPDATA_CORPS = BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE;

        [DataMember] public List<string> corps;
        [DataMember] public bool enabled;

        public MapData()
        {
            corps = SetInitialize(MAPDATA_CORPS, NULL);
        }

        public MapData(MapData d)
        {
            Set(d);
            corps = new List<string>(d.corps);
            enabled = d.enabled;
        }

        [OnDeserializing]
        private void OnCorpsDeserializing(StreamingContext context)
        {
            corps = new List<string>();
        }

        /// <summary>Three slots, filled from the first; "-" and null read as empty.</summary>
        [OnDeserialized]
        private void OnCorpsDeserialized(StreamingContext context)
        {
            corps = corps.Where(a => !IsEmptySlot(a)).Take(MAPDATA_CORPS).ToList();
            while (corps.Count < MAPDATA_CORPS)
                corps.Add(NULL);
        }

        private static bool IsEmptySlot(string s) => string.IsNullOrEmpty(s) || s == "-";

        private static DivisionData Find(string divisionId) =>
            IsEmptySlot(divisionId) ? null : UserDataSet.Save.divisions.FindDivision(divisionId);

        /// <summary>True when a division stands in the town.</summary>
        public bool IsCorps()
        {
            return corps.Any(a => !IsEmptySlot(a));
        }

        /// <summary>The town's divisions by slot (null for an empty slot).</summary>
        public DivisionData[] GetDivisions()
        {
            return corps.Select(Find).ToArray();
        }

        /// <summary>The town's divisions in slot order.</summary>
        public List<DivisionData> GetDivisionsList()
        {
            return GetDivisions().Where(a => a != null).ToList();
        }

        /// <summary>The town's divisions.</summary>
        public MapDivisions GetCorps2Div()
        {
            return new MapDivisions(GetDivisionsList());
        }

        /// <summary>The divisions of dl that stand in the town, in slot order.</summary>
        public MapDivisions GetCorps2Div(List<DivisionData> dl)
        {
            var list = new List<DivisionData>();
            foreach (string c in corps)
            {
                DivisionData d = IsEmptySlot(c) ? null : dl.Find(a => a.id == c);
                if (d != null)
                    list.Add(d);
            }
            return new MapDivisions(list);
        }

        /// <summary>The divisions of dv that do not stand in the town yet.</summary>
        public List<DivisionData> GetCorps2DivComp(List<DivisionData> dv)
        {
            return dv.FindAll(a => !corps.Contains(a.id));
        }

        /// <summary>Takes out of the town the divisions that are not in dv; returns them.</summary>
        public List<DivisionData> GetCorpsRemove(List<DivisionData> dv)
        {
            List<DivisionData> removed = GetDivisionsList().FindAll(a => !dv.Contains(a));
            foreach (DivisionData d in removed)
                CorpsRemove(d);
            return removed;
        }

        /// <summary>Takes the divisions of dv that stand in another town out of it; returns them.</summary>
        public List<DivisionData> GetCorpsMoveNew(List<DivisionData> dv)
        {
            var moved = new List<DivisionData>();
            foreach (DivisionData d in dv)
            {
                if (d.IsPosition && d.position != id)
                {
                    UserDataSet.Save.mapData.GetID(d.position)?.CorpsRemove(d);
                    moved.Add(d);
                }
            }
            return moved;
        }

        /// <summary>
        /// How each slot's figure moves when the divisions not in stay leave the town: a staying
        /// division gets its new slot + 1 (slide), a leaving one -(slot in target + 1) when there is
        /// a target (attack: its place in the attack line), 0 when there is none (withdraw), and an
        /// empty slot 0.
        /// </summary>
        public int[] GetCorpsMove(List<DivisionData> stay, MapData target = null, bool attack = false)
        {
            var ret = new int[MAPDATA_CORPS];
            DivisionData[] divs = GetDivisions();
            int staying = 0;
            int leaving = target == null || attack ? 0 : target.GetDivisionsList().Count;
            for (int n = 0; n < MAPDATA_CORPS; n++)
            {
                if (divs[n] == null)
                    ret[n] = 0;
                else if (stay.Contains(divs[n]))
                    ret[n] = ++staying;
                else
                    ret[n] = target == null ? 0 : -(++leaving);
            }
            return ret;
        }

        /// <summary>Takes a division out of the town (the slots close up); it then stands nowhere.</summary>
        public void CorpsRemove(DivisionData d)
        {
            if (d == null || IsEmptySlot(d.id) || !corps.Contains(d.id))
                return;
            corps.Remove(d.id);
            corps.Add(NULL);
            if (d.position == id)
                d.position = NONINDEX;
        }

        /// <summary>Empties the town.</summary>
        public void CorpsRemove()
        {
            foreach (DivisionData d in GetDivisionsList())
                CorpsRemove(d);
            for (int i = 0; i < corps.Count; i++)
                corps[i] = NULL;
        }

        /// <summary>Puts the divisions into the free slots, as long as there are any.</summary>
        public void CorpsAdd(List<DivisionData> dl)
        {
            foreach (DivisionData d in dl)
            {
                if (d == null || corps.Contains(d.id))
                    continue;
                int n = corps.FindIndex(IsEmptySlot);
                if (n == NONINDEX)
                    break;
                corps[n] = d.id;
                d.position = id;
            }
        }

        /// <summary>The town's garrison becomes dl (at most three).</summary>
        public void CorpsSet(List<DivisionData> dl)
        {
            for (int i = 0; i < corps.Count; i++)
                corps[i] = NULL;
            CorpsAdd(dl);
        }

        /// <summary>
        /// Stations dv in the town: the town's divisions (from all) that are not in dv leave it, dv
        /// takes the slots in its order.
        /// </summary>
        public void SetCorps(List<DivisionData> dv, List<DivisionData> all)
        {
            foreach (string c in corps)
            {
                DivisionData d = IsEmptySlot(c) ? null : all.Find(a => a.id == c);
                if (d != null && !dv.Contains(d) && d.position == id)
                    d.position = NONINDEX;
            }
            CorpsSet(dv);
        }

        /// <summary>The selected divisions move from the town from (keeping sel.from there) into this town's free slots.</summary>
        public void CorpsShift(MapData from, MapDivisions sel)
        {
            foreach (DivisionData d in sel.dest)
            {
                if (corps.Contains(d.id))
                    continue;
                if (corps.FindIndex(IsEmptySlot) == NONINDEX)
                    break;
                from?.CorpsRemove(d);
                if (d.IsPosition && d.position != id)
                    UserDataSet.Save.mapData.GetID(d.position)?.CorpsRemove(d);
                CorpsAdd(new List<DivisionData> { d });
            }
        }

        /// <summary>The town changes owner.</summary>
        public void TownShift(int dm)
        {
            dominion = dm;
        }

        /// <summary>
        /// Places waiting reinforcements of the town's own force into its free slots, in list order;
        /// each placement is taken off divisions and added to files (town and slot).
        /// </summary>
        public void SetEnemyReinforcements(List<UIMapData> files, List<DivisionData> divisions)
        {
            if (!enabled || dominion <= PLYER_DOMINION)
                return;
            for (int i = 0; i < divisions.Count;)
            {
                int slot = corps.FindIndex(IsEmptySlot);
                if (slot == NONINDEX)
                    return;
                DivisionData d = divisions[i];
                if (d.dominion != dominion)
                {
                    i++;
                    continue;
                }
                corps[slot] = d.id;
                d.position = id;
                divisions.RemoveAt(i);
                files.Add(new UIMapData { selectTown = this, selectIndex = slot });
            }
        }
    }
}
