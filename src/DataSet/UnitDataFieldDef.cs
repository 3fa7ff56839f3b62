namespace DataSet
{
    /// <summary>Field definitions of the unit data, imported with `using static` by the battle field and tooltip panels.</summary>
    public static class UnitDataFieldDef
    {
    }
}
