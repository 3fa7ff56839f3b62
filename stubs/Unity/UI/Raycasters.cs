// Stand-in for UnityEngine.EventSystems.BaseRaycaster/PhysicsRaycaster and UnityEngine.UI.GraphicRaycaster (Unity engine): components that only hold enabled; nothing is hit.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public class PhysicsRaycaster : BaseRaycaster
    {
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : BaseRaycaster
    {
    }
}
