using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A mission's reward: the resources 0-3 it pays, and by difficulty (0-5) the special items
    /// it gives, written "item;count;item;count…".
    /// </summary>
    [DataContract]
    public class RewardData : DataSetBase
    {
        /// <summary>Difficulties 0-5.</summary>
        private const int REWARDDATA_SPECIAL = 6;

        [DataMember] public List<int> resource;
        [DataMember] public List<string> special;

        public RewardData()
        {
            resource = SetInitialize(DOMESTICFUNCTION_DOMINION_COUNT, 0);
            special = SetInitialize(REWARDDATA_SPECIAL, NULL);
        }
    }
}
