// The game's deep-copy helper CloneObj (global namespace): copies an object
// graph the way serialising and reading it back would ([Serializable] types are copied, [NonSerialized]
// fields are left empty), without a serializer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

public static class CloneObj
{
    /// <summary>
    /// A deep copy of <paramref name="source"/> (SkillsControl.GetSkill hands out copies of its master skills).
    /// Objects of [Serializable] types, arrays and lists are copied; shared references and cycles stay shared
    /// within the copy. [NonSerialized] fields get their default value. References to objects a serializer could
    /// not write (engine objects, [DataContract]-only game data such as a skill's owner unit, delegates) are kept
    /// pointing at the same object rather than failing.
    /// </summary>
    public static T CloneObject<T>(T source)
    {
        return (T)Copy(source, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
    }

    static object Copy(object source, Dictionary<object, object> copies)
    {
        if (source == null) return null;
        Type type = source.GetType();
        if (type.IsPrimitive || type.IsEnum || source is string || source is Type) return source;
        if (!type.IsValueType && copies.TryGetValue(source, out object done)) return done;

        if (source is Array array)
        {
            var arrayCopy = (Array)array.Clone();
            copies[source] = arrayCopy;
            if (!type.GetElementType().IsPrimitive)
            {
                int[] index = new int[array.Rank];
                CopyElements(array, arrayCopy, index, 0, copies);
            }
            return arrayCopy;
        }

        if (!type.IsSerializable || source is Delegate || source is UnityEngine.Object) return source;

        object copy = RuntimeHelpers.GetUninitializedObject(type);
        if (!type.IsValueType) copies[source] = copy;
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.IsNotSerialized) continue;
                field.SetValue(copy, Copy(field.GetValue(source), copies));
            }
        }
        return copy;
    }

    static void CopyElements(Array source, Array target, int[] index, int dimension, Dictionary<object, object> copies)
    {
        for (int i = source.GetLowerBound(dimension); i <= source.GetUpperBound(dimension); i++)
        {
            index[dimension] = i;
            if (dimension + 1 < source.Rank)
                CopyElements(source, target, index, dimension + 1, copies);
            else
                target.SetValue(Copy(source.GetValue(index), copies), index);
        }
    }
}
