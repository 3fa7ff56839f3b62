// Stand-in for the Unity namespaces the game names only in using lines (UnityEngine.Assertions, .Rendering, .Rendering.PostProcessing, .Video): one type each so the namespaces exist; none is called.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessVolume : MonoBehaviour
    {
    }
}

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
    }
}
