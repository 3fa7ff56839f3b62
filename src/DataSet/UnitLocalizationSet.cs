using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>A unit's name in each language, keyed by the unit id.</summary>
    [DataContract]
    public class UnitLocalizationSet : DataSetBase
    {
        [DataMember] public string id = DataSetDef.NULL;
        [DataMember] public LocalizeData name = new LocalizeData();
    }
}
