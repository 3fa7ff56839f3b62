using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// The header of a map file: mode (1 invasion: an event battle fought from the start town),
    /// the win condition (1: hold out winData map turns; otherwise take every head town) and
    /// winData (turns to hold out, or battles allowed in an invasion), the start town id, the
    /// scenes (scene[time] is loaded for day 0 / night 1, scene[2…] always), the music (bgm[time]
    /// player turn, bgm[time + 2] enemy turn), the camera limits (limitpos: x1, x2, z1, z2) and the
    /// enemy divisions of the map (enemys: division table ids; the towns' corps name the ones that
    /// start on the map).
    /// </summary>
    [DataContract]
    public class MapBaseHeadDataSet : DataSetBase
    {
        [DataMember] public int mode;
        [DataMember] public int winCondition;
        [DataMember] public int winData;
        [DataMember] public int start;
        [DataMember] public List<string> scene;
        [DataMember] public List<string> bgm;
        [DataMember] public List<float> limitpos;
        [DataMember] public List<string> enemys;

        public MapBaseHeadDataSet()
        {
            start = NONINDEX;
            scene = SetInitialize(STR_TIME.Count, NULL);
            bgm = SetInitialize(STR_TIME.Count * 2, NULL);
            limitpos = SetInitialize(4, 0f);
            enemys = new List<string>();
        }

        public void Set(MapBaseHeadDataSet d)
        {
            mode = d.mode;
            winCondition = d.winCondition;
            winData = d.winData;
            start = d.start;
            scene = new List<string>(d.scene);
            bgm = new List<string>(d.bgm);
            limitpos = new List<float>(d.limitpos);
            enemys = new List<string>(d.enemys);
        }

        [OnDeserializing]
        private void OnHeadDeserializing(StreamingContext context)
        {
            scene = new List<string>();
            bgm = new List<string>();
            limitpos = new List<float>();
            enemys = new List<string>();
        }

        /// <summary>Entries the file leaves out are empty.</summary>
        [OnDeserialized]
        private void OnHeadDeserialized(StreamingContext context)
        {
            while (scene.Count < STR_TIME.Count)
                scene.Add(NULL);
            while (bgm.Count < STR_TIME.Count * 2)
                bgm.Add(NULL);
            while (limitpos.Count < 4)
                limitpos.Add(0f);
        }
    }

    /// <summary>A map file ("mapdatas@name", JSON): the header and the towns (datas).</summary>
    [DataContract]
    public class MapHeadData : MapBaseHeadDataSet
    {
        [DataMember] public List<MapData> datas;

        public MapHeadData()
        {
            datas = new List<MapData>();
        }

        [OnDeserializing]
        private void OnDatasDeserializing(StreamingContext context)
        {
            datas = new List<MapData>();
        }
    }
}
