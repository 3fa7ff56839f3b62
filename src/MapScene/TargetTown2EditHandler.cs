namespace MapScene
{
    /// <summary>The town of a location in the map editor.</summary>
    public class TargetTown2EditHandler : TargetTownHandler
    {
    }
}
