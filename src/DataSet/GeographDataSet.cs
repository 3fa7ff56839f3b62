using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A battlefield of the terrain table. image[0] is the background, image[1] the weathers (';'
    /// separated). effect holds the terrain bonus in percent for each STR_TRIBE entry. wall is the
    /// fortification the field gives its defender.
    /// </summary>
    [DataContract]
    public class GeographDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public int id;
        [DataMember] public string name;
        [DataMember] public List<string> image;
        [DataMember] public List<int> effect;
        [DataMember] public int wall;

        public GeographDataSet()
        {
            index = DataSetDef.NONINDEX;
            name = DataSetDef.NULL;
            image = DataSetDef.SetInitialize(2, DataSetDef.NULL);
            effect = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count, 0);
        }

        /// <summary>The enemy's wall when it defends here: the field's wall per difficulty step, plus 50 per difficulty2 step.</summary>
        public int GetWallEnemy(int difficulty, int difficulty2)
        {
            return wall * difficulty + difficulty2 * 50;
        }

        /// <summary>The player's wall when defending here: the field's wall plus the player's own fortification.</summary>
        public int GetWallPlayer(int add)
        {
            return wall + add;
        }
    }

    public class LDGeographDataSet : LDDataSetBase<LDGeographDataSet, GeographDataSet>
    {
    }
}
