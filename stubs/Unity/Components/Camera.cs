// Stand-in for UnityEngine.Camera (Unity engine): a component that holds its field of view; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
    }
}
