namespace CoreSystem
{
    /// <summary>Waits the given seconds (-1: until skipped); the instance is handed back through self so OnSkip can end it.</summary>
    public class WaitForSecondsSkipEvent : WaitForSecondsSkipFunc
    {
        public WaitForSecondsSkipEvent(float seconds, ref WaitForSecondsSkipEvent self) : base(seconds, null)
        {
            self = this;
        }

        public void OnSkip()
        {
            Release();
        }
    }
}
