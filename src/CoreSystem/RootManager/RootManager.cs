namespace CoreSystem.RootManager
{
    /// <summary>
    /// The game's root flow. isStart is true once the game data exist, whether the root flow made them
    /// or a scene started on its own made them through GameStarter; after that no scene creates new data.
    /// </summary>
    public class RootManager
    {
        public static bool isStart;
    }
}
