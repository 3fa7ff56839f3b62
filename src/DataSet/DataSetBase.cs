using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// Base of the data model. It brings DataSetDef's members into scope and gives the data classes
    /// short names for the master tables (…DS), the current save (…D, …F, …DC) and the save itself
    /// (userData). Every shortcut reads UserDataSet on each access, so a loaded save or a reloaded
    /// table is seen at once; none of them is serialized.
    /// </summary>
    [DataContract]
    public class DataSetBase : DataSetDef
    {
        /// <summary>1 in the trial edition: units grow at TRIAL_MAX_LEVELDATA_GROWTH. The trial check stays in force.</summary>
        public static int Trial => 1;

        [IgnoreDataMember] public LDUnitDataSet unitDS => UserDataSet.unitDataSet;
        [IgnoreDataMember] public LDItemDataSet itemDS => UserDataSet.itemDataSet;
        [IgnoreDataMember] public LDTacticsDataSet tacticsDS => UserDataSet.tacticsDataSet;
        [IgnoreDataMember] public LDTitleDataSet titleDS => UserDataSet.titleDataSet;
        [IgnoreDataMember] public LDGeographDataSet geographDS => UserDataSet.geographDataSet;
        [IgnoreDataMember] public LDDivisionDataSet enemyDivisionsDS => UserDataSet.enemyDivisions;

        [IgnoreDataMember] public UserDataSet userData => UserDataSet.Save;
        [IgnoreDataMember] public GameData gameD => UserDataSet.Save.gameData;
        [IgnoreDataMember] public UnitDataControl unitD => UserDataSet.Save.unitData;
        [IgnoreDataMember] public DivisionDataControl divisionD => UserDataSet.Save.divisions;
        [IgnoreDataMember] public List<DivisionDataField> divisionF => UserDataSet.Save.divisionField;
        [IgnoreDataMember] public ForceData forceD => UserDataSet.Save.forceData;
        [IgnoreDataMember] public ItemDataControl itemDC => UserDataSet.Save.itemData;
    }
}
