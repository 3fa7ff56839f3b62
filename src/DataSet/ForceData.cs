using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>Named resource slots of ForceData.resource.</summary>
    public class Force
    {
        public enum Force0
        {
            /// <summary>Medical output: the troops healed at turn end.</summary>
            hp0 = DataSetDef.ENUM_BASEINFO_CATEGORY.医療,
            /// <summary>Military output: the experience trained at turn end.</summary>
            train = DataSetDef.ENUM_BASEINFO_CATEGORY.軍事,
        }
    }

    /// <summary>Slots of ForceData.resultNow: [0] wins, [1] losses, [2] enemy units killed, [3] own units lost, [GOLD] gold won.</summary>
    public enum DefeatResult
    {
        GOLD = 4,
    }

    /// <summary>
    /// The player's force: the six resources in ENUM_BASEINFO_CATEGORY order (0-3 food, magic,
    /// material and money are stockpiled; 4-5 medical and military are spent at turn end), the
    /// domestic development, the experience pool and the battle records.
    /// </summary>
    [DataContract]
    public class ForceData : DataSetBase
    {
        /// <summary>Chapters kept in result (chapter is 1-7).</summary>
        private const int FORCEDATA_RESULT = 10;

        [DataMember] public List<ResourceData> resource;
        [DataMember] public DomesticData domestic;
        [DataMember] public int exp;
        [DataMember] public List<int> resultNow;
        /// <summary>Records by chapter.</summary>
        [DataMember] public List<ResultData> result;

        public ForceData()
        {
            resource = SetInitialize<ResourceData>(DOMESTICDATA_CITY);
            domestic = new DomesticData();
            resultNow = SetInitialize((int)DefeatResult.GOLD + 1, 0);
            result = SetInitialize<ResultData>(FORCEDATA_RESULT);
        }
    }

    /// <summary>A resource: the stock and the amount added at the last turn end.</summary>
    [DataContract]
    public class ResourceData : DataSetBase
    {
        [DataMember] public int now;
        [DataMember] public int add;
    }

    [DataContract]
    public class ResultData : DataSetBase
    {
        [DataMember] public int score;
    }

    /// <summary>Domestic development: one city (BaseInfo) per category, and the town counts of the last turn end.</summary>
    [DataContract]
    public class DomesticData : DataSetBase
    {
        [DataMember] public List<BaseInfo> city;
        /// <summary>Towns by owner: [own, other forces, unowned, total], all towns.</summary>
        [DataMember] public List<int> mapCount;
        /// <summary>The same counts over the enabled towns only.</summary>
        [DataMember] public List<int> mapOverrideCount;

        public DomesticData()
        {
            city = SetInitialize<BaseInfo>(DOMESTICDATA_CITY);
            mapCount = SetInitialize(DOMESTICFUNCTION_DOMINION_COUNT, 0);
            mapOverrideCount = SetInitialize(DOMESTICFUNCTION_DOMINION_COUNT, 0);
        }
    }

    /// <summary>
    /// A domestic category: its development rank, the player's towns of that administration
    /// (baseCount) and their resource output (baseCountValue) at the last turn end.
    /// </summary>
    [DataContract]
    public class BaseInfo : DataSetBase
    {
        /// <summary>Investment cost per rank step.</summary>
        private const int BASEINFO_COST = 500;

        [DataMember] public int rank;
        [DataMember] public int baseCount;
        [DataMember] public int baseCountValue;

        /// <summary>The cost of raising the rank by one: 500 × (rank + 1).</summary>
        [IgnoreDataMember] public int next => BASEINFO_COST * (rank + 1);
    }
}
