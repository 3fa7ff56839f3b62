using UnityEngine;

namespace MapScene
{
    /// <summary>Marks a town model as the target its location handler works with.</summary>
    public class TargetHandler : MonoBehaviour
    {
    }
}
