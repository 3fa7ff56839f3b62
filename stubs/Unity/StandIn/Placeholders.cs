// Unity engine stand-in: engine scenes are not written, so what a scene file would have held is a blank
// placeholder made here. A loaded scene's null serialized references are filled (an ancestor or a root object
// of the scene of that type where there is one, else a new blank child named after the field); a scene object asked
// for a child or a component it lacks gets a blank one. Assets (Sprite, AudioClip, ...) are blank objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Placeholders
    {
        internal static bool CanMake(Type type)
            => typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface
               && !typeof(Transform).IsAssignableFrom(type) && !type.ContainsGenericParameters;

        internal static Transform Child(Transform parent, string name)
        {
            var go = new GameObject(name) { isSceneObject = true };
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        /// <summary>A blank component as a scene file would hold it: its references filled and its editor
        /// message (OnValidate) sent before it wakes.</summary>
        internal static Component AddComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            go.Attach(c);
            Lifecycle.Send(c, "OnValidate");
            FillFields(c);
            Engine.Added(c);
            return c;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
            }
        }

        // the references a scene file leaves unset (Engine.LeaveEmpty)
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Component, HashSet<string>> unset =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Component, HashSet<string>>();

        internal static void LeaveEmpty(Component c, string[] fields) => unset.GetOrCreateValue(c).UnionWith(fields);

        /// <summary>Fills the null serialized references of a scene component as its scene file would have.</summary>
        internal static void FillFields(Component c)
        {
            unset.TryGetValue(c, out HashSet<string> keep);
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (keep != null && keep.Contains(f.Name)) continue;
                object value = f.GetValue(c);
                if (value is Object o ? o != null : value != null) continue;
                object made = Make(f.FieldType, f.Name, c);
                if (made != null) f.SetValue(c, made);
            }
        }

        static readonly HashSet<Type> making = new HashSet<Type>();

        static bool Element(Type t)
            => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
               || (t.IsSerializable && !t.IsArray && !t.IsGenericType);

        static object Make(Type type, string name, Component self)
        {
            Transform owner = self.transform;
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject)) return Child(owner, name).gameObject;
            if (typeof(Component).IsAssignableFrom(type))
            {
                // a part's reference to what holds it (an ancestor), and the scene's root objects (its
                // controllers, camera, ...), are what a scene file wires other objects to; anything else is a
                // part of its owner and gets its own blank one
                Component existing = null;
                for (Transform t = owner; t != null && existing == null; t = t.parent)
                    existing = t.gameObject.components.FirstOrDefault(x => x != self && !x.destroyed && type.IsInstanceOfType(x) && !(x is Transform));
                var roots = Engine.Roots().SelectMany(g => g.components).Where(x => !x.destroyed && !(x is Transform)).ToList();
                existing = existing ?? roots.FirstOrDefault(x => x.GetType() == type) ?? roots.FirstOrDefault(type.IsInstanceOfType);
                if (existing != null || !CanMake(type)) return existing;
                // a blank part whose own parts ask for its type again (a chain no scene file holds) stays empty
                if (!making.Add(type)) return null;
                try { return AddComponent(Child(owner, name).gameObject, type); }
                finally { making.Remove(type); }
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) return ScriptableObject.CreateInstance(type);
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract) return Activator.CreateInstance(type, true);
            // a scene file holds arrays and lists of what it can hold itself (never of arrays, lists or dictionaries)
            if (type.IsArray && type.GetArrayRank() == 1 && Element(type.GetElementType())) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Element(type.GetGenericArguments()[0]))
                return Activator.CreateInstance(type);
            // a serialized field of a [Serializable] class (an event, a settings block) is never null in a scene
            if (type.IsClass && !type.IsAbstract && type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }
    }
}
