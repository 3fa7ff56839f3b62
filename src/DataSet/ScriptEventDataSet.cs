using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// One line of a battle script: id is the script (DivisionDataSet.script); type 0 plays before the
    /// battle, 1 after a win, 2 after a loss; side 0 is the player's side. Lines play in table order.
    /// </summary>
    [DataContract]
    public class ScriptEventDataSet : DataSetBase
    {
        [DataMember] public int index = DataSetDef.NONINDEX;
        [DataMember] public int id = DataSetDef.NONINDEX;
        [DataMember] public int type;
        [DataMember] public int side;
        [DataMember] public string name = DataSetDef.NULL;
        [DataMember] public string image = DataSetDef.NULL;
        [DataMember] public string voice = DataSetDef.NULL;
        [DataMember] public string text = DataSetDef.NULL;
    }

    public class LDScriptEventDataSet : LDDataSetBase<LDScriptEventDataSet, ScriptEventDataSet>
    {
    }
}
