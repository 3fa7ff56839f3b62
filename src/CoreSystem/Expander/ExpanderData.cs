using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Holds the one object a list entry or button stands for (a unit, an item, a heroine ...);
    /// button events carry it to the handlers.
    /// </summary>
    public class ExpanderData : MonoBehaviour
    {
        public object Data { get; set; }

        public bool IsNull
        {
            get { return Data == null; }
        }

        public void Set(object data)
        {
            Data = data;
        }

        /// <summary>
        /// The held object as T, or null when empty or of another type.
        /// </summary>
        public T Get<T>() where T : class
        {
            return Data as T;
        }

        public void Clear()
        {
            Data = null;
        }
    }
}
