/*
 * Declares the unit localization table, a LDDataSetBase of UnitLocalizationSet rows with no added
 * members.
 */
namespace DataSet
{
    public class LDUnitLocalizationSet : LDDataSetBase<LDUnitLocalizationSet, UnitLocalizationSet>
    {
    }
}
