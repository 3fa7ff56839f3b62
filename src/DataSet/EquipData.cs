using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>Type of an item (ItemDataSet.equipType): id indexes STR_EQUIPTYPE_NAME (14 ingot, 15 foodstuff, 17 medallion).</summary>
    [DataContract]
    public class EquipType : DataSetBase
    {
        [DataMember] public int id;

        public EquipType()
        {
            id = DataSetDef.NONINDEX;
        }

        public EquipType(EquipType dat)
        {
            id = dat != null ? dat.id : DataSetDef.NONINDEX;
        }
    }

    /// <summary>
    /// An equipment slot of a unit: the item index in the item table (NONINDEX when empty), its name, and
    /// the item type the slot takes (equipID).
    /// </summary>
    [DataContract]
    public class EquipData : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string name;
        [DataMember] public int equipID;

        public EquipData()
        {
            index = DataSetDef.NONINDEX;
            name = DataSetDef.NULL;
            equipID = DataSetDef.NONINDEX;
        }

        public void Set(ItemDataSet ids)
        {
            index = ids.index;
            name = ids.name;
            equipID = ids.equipType != null ? ids.equipType.id : DataSetDef.NONINDEX;
        }
    }
}
