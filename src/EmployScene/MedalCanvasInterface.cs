namespace EmployScene
{
    /// <summary>
    /// Marks the medal panels of the employ screen (MedalCanvasControl, MedalCanvasHandler).
    /// </summary>
    public interface MedalCanvasInterface
    {
    }
}
