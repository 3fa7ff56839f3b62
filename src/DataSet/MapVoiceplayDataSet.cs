using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// The map voices of one unit (id): win and map hold two lines for levels below 76 and two for 76 and
    /// above; lose holds two lines.
    /// </summary>
    [DataContract]
    public class MapVoiceplayDataSet : DataSetBase
    {
        [DataMember] public string id;
        [DataMember] public List<string> win;
        [DataMember] public List<string> lose;
        [DataMember] public List<string> map;

        public MapVoiceplayDataSet()
        {
            id = DataSetDef.NULL;
            win = DataSetDef.SetInitialize(4, DataSetDef.NULL);
            lose = DataSetDef.SetInitialize(2, DataSetDef.NULL);
            map = DataSetDef.SetInitialize(4, DataSetDef.NULL);
        }
    }
}
