using System.Runtime.Serialization;
using DataSet;

namespace MissionScene
{
    /// <summary>One entry of the story log shown on the mission screen: its picture and text.</summary>
    [DataContract]
    public class StoryboardDataSet : DataSetBase
    {
        [DataMember] public string id = DataSetDef.NULL;
        [DataMember] public string image = DataSetDef.NULL;
        [DataMember] public string txt = DataSetDef.NULL;
    }

    /// <summary>The story log table (dataset/StoryboardDataSets), one row per log key.</summary>
    public class StoryboardDataSets : LDDataSetBase<StoryboardDataSets, StoryboardDataSet>
    {
        /// <summary>The entry of the key, or null when there is none.</summary>
        public StoryboardDataSet GetData(string key)
        {
            return Find(a => a.id == key);
        }
    }
}
