// Unity engine stand-in: Object.Instantiate. A GameObject is copied with its children and components; the
// copies' references into the copied hierarchy point at the copies, arrays and lists are copied, and the
// events' runtime listeners are not carried over. Then the copies wake as new objects do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Cloner
    {
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            switch (original)
            {
                case GameObject go:
                    return CloneTree(go, parent);
                case Component c:
                    CloneTree(c.gameObject, parent, out var map);
                    return (Object)map[c];
                default:
                    var asset = (Object)memberwise.Invoke(original, null);
                    asset.NewId();
                    asset.name = original.name + "(Clone)";
                    return asset;
            }
        }

        static GameObject CloneTree(GameObject go, Transform parent) => CloneTree(go, parent, out _);

        static GameObject CloneTree(GameObject original, Transform parent, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var newBehaviours = new List<Component>();
            GameObject root = Copy(original, map, newBehaviours);
            root.name = original.name + "(Clone)";
            foreach (Component c in newBehaviours) Remap(c, map);
            root.transform.SetParent(parent, false);
            foreach (Component c in newBehaviours) Engine.Added(c);
            return root;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map, List<Component> added)
        {
            var go = new GameObject(original.name) { isSceneObject = original.isSceneObject };
            go.SetActiveSilently(original.activeSelf);
            map[original] = go;
            Transform t = go.transform, ot = original.transform;
            t.localPosition = ot.localPosition;
            t.localRotation = ot.localRotation;
            t.localScale = ot.localScale;
            if (ot is RectTransform ort && t is RectTransform rt)
            {
                rt.sizeDelta = ort.sizeDelta;
                rt.pivot = ort.pivot;
            }
            map[ot] = t;
            foreach (Component c in original.components.Skip(1).Where(x => !x.destroyed))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included;
                // Unity's Instantiate copies only serialized fields, so there the others start
                // from their initializers, while here they keep the original's values.
                var copy = (Component)memberwise.Invoke(c, null);
                copy.NewId();
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = mb.enabledSent = false;
                go.Attach(copy);
                map[c] = copy;
                added.Add(copy);
            }
            foreach (Transform child in ot.children.ToList())
            {
                GameObject cc = Copy(child.gameObject, map, added);
                cc.transform.SetParentSilently(t);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null || f.FieldType.IsValueType || v is string) continue;
                    // Only arrays and List<T> get a fresh collection; any other reference, such as
                    // a Dictionary, stays shared between original and copy, whereas Unity does not
                    // copy a collection it cannot serialize.
                    if (map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                    else if (v is Array arr)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            object e = copy.GetValue(i);
                            if (e != null && map.TryGetValue(e, out object me)) copy.SetValue(me, i);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e != null && map.TryGetValue(e, out object me) ? me : e);
                        f.SetValue(c, copy);
                    }
                    else if (v is Events.UnityEventBase && v.GetType().GetConstructor(Type.EmptyTypes) != null)
                    {
                        f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    }
                }
            }
        }
    }
}
