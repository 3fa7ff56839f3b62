namespace CoreSystem.RootManager
{
    /// <summary>The root flow's default node events: the log of the scenes already played.</summary>
    public class DefaultNodeEventClass
    {
        /// <summary>True when the scene sceneId is in the played-scene log of the current save.</summary>
        public static bool checkSceneLog(string sceneId)
        {
            return GameDataSaveSet.Instance.userControlDataSet.activeLogControl.Contains(sceneId);
        }
    }
}
