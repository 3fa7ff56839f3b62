// Stand-in for UnityEngine.Shader (Unity engine): a blank asset; nothing is compiled or drawn.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
    }
}
