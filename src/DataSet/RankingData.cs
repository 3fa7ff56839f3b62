using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>A unit's battle record.</summary>
    [DataContract]
    public class RankingData : DataSetBase
    {
        /// <summary>Battles fought.</summary>
        [DataMember] public int battles;
        /// <summary>Battles won.</summary>
        [DataMember] public int winner;
        /// <summary>Enemies defeated.</summary>
        [DataMember] public int kill;
        /// <summary>Times defeated.</summary>
        [DataMember] public int death;
        /// <summary>Largest damage dealt in one hit.</summary>
        [DataMember] public int attack;
        /// <summary>Largest damage taken in one hit.</summary>
        [DataMember] public int strike;

        public RankingData()
        {
        }

        public RankingData(RankingData dat)
        {
            battles = dat.battles;
            winner = dat.winner;
            kill = dat.kill;
            death = dat.death;
            attack = dat.attack;
            strike = dat.strike;
        }
    }
}
