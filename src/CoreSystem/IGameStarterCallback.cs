namespace CoreSystem
{
    /// <summary>
    /// What GameStarter calls when a scene starts on its own: AwakeCallBack in its Awake and
    /// StartCallBack in its Start (e.g. to seed test data).
    /// </summary>
    public interface IGameStarterCallback
    {
        void AwakeCallBack();

        void StartCallBack();
    }
}
