using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Finds the named child part a widget draws on (label, icon, check mark ...); an object built
    /// without it gets a blank one, so a widget always has somewhere to show its value.
    /// </summary>
    internal static class ExpanderParts
    {
        internal static Transform Child(Component owner, string name)
        {
            Transform t = owner.transform.Find(name);
            if (t == null)
            {
                var go = new GameObject(name);
                go.transform.SetParent(owner.transform, false);
                t = go.transform;
            }
            return t;
        }

        internal static T Part<T>(Component owner, string name) where T : Component
        {
            return Own<T>(Child(owner, name));
        }

        internal static T Own<T>(Component owner) where T : Component
        {
            T c = owner.GetComponent<T>();
            return c != null ? c : owner.gameObject.AddComponent<T>();
        }
    }
}
