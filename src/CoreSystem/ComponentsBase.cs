namespace CoreSystem
{
    /// <summary>
    /// A canvas that only holds bound view parts ([SetComponent] fields).
    /// </summary>
    public class ComponentsBase : CoreMonoBehaviour
    {
    }
}
