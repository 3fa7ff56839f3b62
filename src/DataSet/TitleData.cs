using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>A title slot of a unit: the title's index in the title table (NONINDEX when empty) and its name.</summary>
    [DataContract]
    public class TitleData : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string name;

        public TitleData()
        {
            index = DataSetDef.NONINDEX;
            name = DataSetDef.NULL;
        }

        public TitleData(TitleData dat)
        {
            index = dat.index;
            name = dat.name;
        }
    }

    /// <summary>
    /// A title of the title table. pos: 0 fits either slot, 1 the prefix slot, 2 the suffix slot.
    /// medal[0] is the 0-based number of the medal (E17-nn) that grants it, 99 for titles no medal grants.
    /// status holds the four stat skills (POW, DEF, SPD, WIS), attach the special skill; tribe and special
    /// are added to the unit's, divine replaces the unit's divine (-1 none).
    /// </summary>
    [DataContract]
    public class TitleDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string id;
        [DataMember] public string name;
        [DataMember] public int pos;
        [DataMember] public int rank;
        [DataMember] public List<int> medal;
        [DataMember] public List<SkillData> status;
        [DataMember] public SkillData attach;
        [DataMember] public string tribe;
        [DataMember] public string special;
        [DataMember] public int divine;
        /// <summary>The owned medal this title was listed from (set by the employ scene).</summary>
        [IgnoreDataMember] public ItemData itemdata;

        public TitleDataSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            pos = 0;
            rank = 0;
            medal = DataSetDef.SetInitialize(1, DataSetDef.NONINDEX);
            status = DataSetDef.SetInitialize<SkillData>(DataSetDef.STR_STATUS.Count);
            attach = new SkillData();
            tribe = DataSetDef.NULL;
            special = DataSetDef.NULL;
            divine = DataSetDef.NONINDEX;
        }
    }

    public class LDTitleDataSet : LDDataSetBase<LDTitleDataSet, TitleDataSet>
    {
    }
}
