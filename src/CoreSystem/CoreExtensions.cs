using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>The game's object and list extensions.</summary>
    public static class CoreExtensions
    {
        /// <summary>True for null, and for a UnityEngine.Object that has been destroyed.</summary>
        public static bool IsNull(this object obj)
        {
            if (obj == null) return true;
            UnityEngine.Object unityObject = obj as UnityEngine.Object;
            return !ReferenceEquals(unityObject, null) && unityObject == null;
        }

        /// <summary>Mirrors the local position on the given axes (a left/right flip of a figure's place).</summary>
        public static void PositionFlip(this Transform t, bool x, bool y, bool z = false)
        {
            Vector3 p = t.localPosition;
            t.localPosition = new Vector3(x ? -p.x : p.x, y ? -p.y : p.y, z ? -p.z : p.z);
        }

        /// <summary>Mirrors the local scale on the given axes.</summary>
        public static void ScaleFlip(this Transform t, bool x, bool y, bool z = false)
        {
            Vector3 s = t.localScale;
            t.localScale = new Vector3(x ? -s.x : s.x, y ? -s.y : s.y, z ? -s.z : s.z);
        }

        /// <summary>A new list holding the same entries.</summary>
        public static List<T> Copy<T>(this List<T> list) => new List<T>(list);
    }
}
