// Stand-in for UnityEngine.Application (Unity engine): dataPath is the folder the program runs from; targetFrameRate is held (frames are stepped by the stand-in engine, not timed).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory).Replace('\\', '/');

        public static int targetFrameRate { get; set; } = -1;
    }
}
