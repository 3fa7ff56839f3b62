using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>The titles a heroine can earn: ids of the title table for the prefix and the suffix slot.</summary>
    [DataContract]
    public class HeroineTitleLists : DataSetBase
    {
        [DataMember] public List<string> prefix = new List<string>();
        [DataMember] public List<string> suffix = new List<string>();

        public HeroineTitleLists()
        {
        }

        public HeroineTitleLists(HeroineTitleLists dat)
        {
            prefix = new List<string>(dat.prefix);
            suffix = new List<string>(dat.suffix);
        }
    }

    /// <summary>
    /// A heroine form of the heroine table: advId is the form's id in the scenario, unitId the unit it is,
    /// origin groups the forms of one heroine, exchange lists the indexes of those forms. mother is her
    /// mother number for hiring (-1: not a mother); listImage and iconImage her face images. type 4 is a bonus (original)
    /// unit.
    /// </summary>
    [DataContract]
    public class HeroineDataSet : DataSetBase
    {
        [DataMember] public int index = DataSetDef.NONINDEX;
        [DataMember] public string advId = DataSetDef.NULL;
        [DataMember] public string unitId = DataSetDef.NULL;
        [DataMember] public string origin = DataSetDef.NULL;
        [DataMember] public string name = DataSetDef.NULL;
        [DataMember] public int type;
        [DataMember] public int mother = DataSetDef.NONINDEX;
        [DataMember] public string listImage = DataSetDef.NULL;
        [DataMember] public string iconImage = DataSetDef.NULL;
        [DataMember] public List<int> exchange = new List<int>();
        [DataMember] public HeroineTitleLists titleLists = new HeroineTitleLists();
    }

    public class LDHeroineDataSet : LDDataSetBase<LDHeroineDataSet, HeroineDataSet>
    {
    }
}
