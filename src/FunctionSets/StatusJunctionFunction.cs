namespace FunctionSets
{
    /// <summary>The status side of the item views (ItemsJunctionFunction keeps one while it builds a list).</summary>
    public class StatusJunctionFunction : FunctionSetBase
    {
    }
}
