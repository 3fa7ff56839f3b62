// Stand-in for UnityEngine.Collider (Unity engine): a component that holds whether it is enabled; there is no physics.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
