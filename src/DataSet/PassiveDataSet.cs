using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A skill description of the passive table: the skill id, its display name, its kind (type; 11 is an
    /// assist skill) and comment (';' for line breaks).
    /// </summary>
    [DataContract]
    public class PassiveDataSet : DataSetBase
    {
        [DataMember] public int index = DataSetDef.NONINDEX;
        [DataMember] public string id = DataSetDef.NULL;
        [DataMember] public string name = DataSetDef.NULL;
        [DataMember] public int type;
        [DataMember] public string comment = DataSetDef.NULL;
    }

    public class LDPassiveDataSet : LDDataSetBase<LDPassiveDataSet, PassiveDataSet>
    {
    }
}
