namespace DataSet
{
    /// <summary>The row type LDUnitLocalizationSet names; nothing reads that table, so it holds nothing and no CSV is shipped.</summary>
    public class UnitLocalizationSet
    {
    }
}
