using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// The parts a battle panel shows (texts, images, buttons) are children of the panel: a reference that
    /// already points into the panel is kept, otherwise the named child is taken, or made, with the part.
    /// </summary>
    internal static class PanelParts
    {
        internal static T Part<T>(Component owner, T current, string name) where T : Component
        {
            if (current != null && current.transform.IsChildOf(owner.transform))
            {
                return current;
            }
            GameObject go = Child(owner.transform, name).gameObject;
            if (!go.TryGetComponent(out T part))
            {
                part = go.AddComponent<T>();
            }
            return part;
        }

        /// <summary>count parts named name0, name1, ...</summary>
        internal static List<T> Parts<T>(Component owner, List<T> current, string name, int count) where T : Component
        {
            List<T> list = current ?? new List<T>();
            for (int i = 0; i < count; i++)
            {
                if (i < list.Count)
                {
                    list[i] = Part(owner, list[i], name + i);
                }
                else
                {
                    list.Add(Part<T>(owner, null, name + i));
                }
            }
            return list;
        }

        internal static Transform Child(Transform parent, string name)
        {
            foreach (Transform c in parent)
            {
                if (c.name == name)
                {
                    return c;
                }
            }
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        /// <summary>A sprite with no picture, for the image tables a scene fills.</summary>
        internal static Sprite BlankSprite(string name)
        {
            Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }
    }
}
