using DataSet;

namespace FunctionSets
{
    /// <summary>The map voice table (dataset/MapVoiceplayDataSets), one row per unit id.</summary>
    public class MapVoiceplayDataSets : LDDataSetBase<MapVoiceplayDataSets, MapVoiceplayDataSet>
    {
        /// <summary>The voices of the unit, or null when it has none.</summary>
        public MapVoiceplayDataSet GetData(string unitId)
        {
            return Find(a => a.id == unitId);
        }
    }
}
