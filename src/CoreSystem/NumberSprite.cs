using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// A number drawn with digit sprites (map editor marker).
    /// </summary>
    public class NumberSprite : MonoBehaviour
    {
    }
}
