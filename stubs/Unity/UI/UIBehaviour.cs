// Stand-in for UnityEngine.EventSystems.UIBehaviour (Unity engine): the MonoBehaviour base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
