// Unity engine stand-in: engine scenes are not written, so what a scene file would have held is a blank
// placeholder made here. A loaded scene's null serialized references are filled (an object of the scene
// of that type where there is one, else a new blank child named after the field); a scene object asked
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
            c.name = go.name;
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

        /// <summary>Fills the null serialized references of a scene component as its scene file would have.</summary>
        internal static void FillFields(Component c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                object value = f.GetValue(c);
                if (value is Object o ? o != null : value != null) continue;
                object made = Make(f.FieldType, f.Name, c.transform);
                if (made != null) f.SetValue(c, made);
            }
        }

        static object Make(Type type, string name, Transform owner)
        {
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject)) return Child(owner, name).gameObject;
            if (typeof(Component).IsAssignableFrom(type))
            {
                Component existing = Engine.AllObjects().SelectMany(g => g.components)
                    .FirstOrDefault(x => !x.destroyed && x.GetType() == type);
                if (existing == null)
                    existing = Engine.AllObjects().SelectMany(g => g.components).FirstOrDefault(x => !x.destroyed && type.IsInstanceOfType(x) && !(x is Transform));
                if (existing != null || !CanMake(type)) return existing;
                return AddComponent(Child(owner, name).gameObject, type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) return ScriptableObject.CreateInstance(type);
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract) return Activator.CreateInstance(type, true);
            if (type.IsArray && type.GetArrayRank() == 1) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            // a serialized field of a [Serializable] class (an event, a settings block) is never null in a scene
            if (type.IsClass && !type.IsAbstract && type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }
    }
}
