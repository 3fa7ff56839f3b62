using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// Frame rate while a screen loads: MaxFramerate lifts the limit so the loading runs at full speed,
    /// ResetFramerate gives back the rate that was set before.
    /// </summary>
    public static class FullScreenSet
    {
        private static int _savedFramerate = -1;
        private static bool _raised;

        public static void MaxFramerate()
        {
            if (!_raised)
            {
                _savedFramerate = Application.targetFrameRate;
                _raised = true;
            }
            Application.targetFrameRate = -1;
        }

        public static void ResetFramerate()
        {
            if (_raised)
            {
                Application.targetFrameRate = _savedFramerate;
                _raised = false;
            }
        }
    }
}
