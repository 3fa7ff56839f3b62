using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// An enemy division of the division table (dataset/LDDivisionDataSet_{difficulty}); index is its
    /// position in the table. divs holds the six slots (front 0..2, back 3..5) with unit id, level and
    /// items; leader is the leader's slot. useAssist 1 makes the leader's slot the assist; useSkill > 0 is
    /// the percent chance the leader uses a tactic, < 0 picks by cost among the |useSkill| costliest.
    /// ai adds to the difficulty for the invasion rate (-6 or less: never advances); progress is the
    /// percent chance per turn to attack; script is the battle script id (-1 none); bg and bgm override
    /// the battlefield's background and music.
    /// </summary>
    [DataContract]
    public class DivisionDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public string unique;
        [DataMember] public string troops;
        [DataMember] public int dominion;
        [DataMember] public int force;
        [DataMember] public int leader;
        [DataMember] public int reinforcements;
        [DataMember] public int useAssist;
        [DataMember] public int useSkill;
        [DataMember] public int ai;
        [DataMember] public int progress;
        [DataMember] public int script;
        [DataMember] public string bg;
        [DataMember] public string bgm;
        [DataMember] public List<DiviData> divs;

        public DivisionDataSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            unique = DataSetDef.NULL;
            troops = DataSetDef.NULL;
            dominion = DataSetDef.MIN_DOMINION;
            force = DataSetDef.MIN_DIVISIONDATA_FORCE;
            leader = 0;
            reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
            script = DataSetDef.NONINDEX;
            bg = DataSetDef.NULL;
            bgm = DataSetDef.NULL;
            divs = DataSetDef.SetInitialize<DiviData>(DataSetDef.DIVISIONDATASET_DIVS);
        }
    }

    public class LDDivisionDataSet : LDDataSetBase<LDDivisionDataSet, DivisionDataSet>
    {
    }
}
