using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// How a unit is hired: index is the unit's index; the unit becomes available once the item openItem
    /// is open. magna[k] is the count of medal E17-(k+1) the hire costs; mother[m] is -1 when the unit
    /// cannot be contracted with mother m.
    /// </summary>
    [DataContract]
    public class RecipeDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string openItem;
        [DataMember] public List<int> magna;
        [DataMember] public List<int> mother;

        public RecipeDataSet()
        {
            index = DataSetDef.NONINDEX;
            openItem = DataSetDef.NULL;
            magna = new List<int>();
            mother = DataSetDef.SetInitialize(DataSetDef.MAX_UNITDATASET_MOTHER + 1, 0);
        }
    }

    public class LDRecipeDataSet : LDDataSetBase<LDRecipeDataSet, RecipeDataSet>
    {
    }
}
