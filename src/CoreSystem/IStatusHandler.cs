namespace CoreSystem
{
    /// <summary>
    /// A status block drawn from the data it is given: SetData stores and draws, UpdateData
    /// redraws what it holds, ClearData forgets it.
    /// </summary>
    public interface IStatusHandler
    {
        void UpdateData();

        void SetData(params object[] obj);

        void ClearData();
    }
}
