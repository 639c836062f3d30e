/*
 * Deep-copies an object graph by reflection, recursing through arrays, dictionaries, lists and
 * every instance field. The done map is keyed by reference, so an object reached twice is copied
 * once and stays shared in the copy, and cycles end. Each container or object is entered into the
 * map before its contents are copied, which is what stops the recursion on a cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// 深拷贝基类: copies every instance field (private and inherited too) by reflection.
/// Lists, arrays and dictionaries are copied deep; [NonSerialized] fields stay default;
/// engine objects (UnityEngine.Object) are shared, not copied.
/// </summary>
[Serializable]
public class Clonable
{
    public object DeepClone()
    {
        // Each call gets a fresh map, so two separate clones share no objects with each other.
        return Copy(this, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
    }

    public T DeepClone<T>()
    {
        return (T)DeepClone();
    }

    private static object Copy(object src, Dictionary<object, object> done)
    {
        if (src == null)
            return null;
        Type type = src.GetType();
        // Primitives, enums, strings, decimals, engine objects, delegates and Type values are
        // returned as they are, not copied.
        if (type.IsPrimitive || type.IsEnum || src is string || src is decimal || src is UnityEngine.Object || src is Delegate || src is Type)
            return src;

        object copy;
        // Value types skip the map: a boxed struct has no identity to share, and each occurrence
        // is copied on its own.
        if (!type.IsValueType && done.TryGetValue(src, out copy))
            return copy;

        if (type.IsArray)
        {
            // Array.Clone makes a shallow copy of the same type and length. Only one-dimensional
            // arrays then have each element deep-copied. Arrays of rank 2 or more keep the shallow
            // clone's elements.
            Array arr = (Array)((Array)src).Clone();
            done[src] = arr;
            if (arr.Rank == 1)
            {
                for (int i = 0; i < arr.Length; i++)
                    arr.SetValue(Copy(arr.GetValue(i), done), i);
            }
            return arr;
        }
        if (src is IDictionary)
        {
            // The copy comes from the type's parameterless constructor, so that type must have
            // one. Keys are copied along with the values.
            IDictionary dict = (IDictionary)Activator.CreateInstance(type);
            done[src] = dict;
            foreach (DictionaryEntry entry in (IDictionary)src)
                dict.Add(Copy(entry.Key, done), Copy(entry.Value, done));
            return dict;
        }
        if (src is IList)
        {
            IList list = (IList)Activator.CreateInstance(type);
            done[src] = list;
            foreach (object item in (IList)src)
                list.Add(Copy(item, done));
            return list;
        }

        // GetUninitializedObject runs no constructor and no field initialiser. Every field that is
        // not copied below, such as a [NonSerialized] one, therefore stays zero or null.
        copy = RuntimeHelpers.GetUninitializedObject(type);
        if (!type.IsValueType)
            done[src] = copy;
        // The walk climbs the base types with DeclaredOnly, so private fields declared in base
        // classes are copied too. Asking the derived type alone would not return them.
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                    field.SetValue(copy, Copy(field.GetValue(src), done));
            }
        }
        return copy;
    }
}
