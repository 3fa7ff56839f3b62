// Stand-in for UnityEngine.Screen (Unity engine): a fixed 1920x1080 screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 1920;

        public static int height { get; internal set; } = 1080;
    }
}
