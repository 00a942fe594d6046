using System;
using System.Collections.Generic;

/// <summary>
/// Copies lists, stacks, sets and dictionaries into new collections; a null source gives null. A
/// cloner, when passed, is applied to each element; otherwise the same element references are
/// reused. Sets and dictionaries keep the source's comparer, and dictionaries are always copied
/// shallowly.
/// </summary>
internal static class _g580
{
    public static List<T> _g487<T>(IReadOnlyList<T> list, Func<T, T> cloner = null)
    {
        if (list == null)
            return null;
        var copy = new List<T>(list.Count);
        foreach (T item in list)
            copy.Add(cloner == null ? item : cloner(item));
        return copy;
    }

    public static Stack<T> _g487<T>(Stack<T> stack, Func<T, T> cloner = null)
    {
        if (stack == null)
            return null;
        T[] items = stack.ToArray();
        var copy = new Stack<T>(items.Length);
        // ToArray lists a stack top first, so pushing from the last item back leaves the original
        // top on top.
        for (int i = items.Length - 1; i > -1; i--)
            copy.Push(cloner == null ? items[i] : cloner(items[i]));
        return copy;
    }

    public static HashSet<T> _g487<T>(HashSet<T> set, Func<T, T> cloner = null)
    {
        if (set == null)
            return null;
        var copy = new HashSet<T>(set.Comparer);
        foreach (T item in set)
            copy.Add(cloner == null ? item : cloner(item));
        return copy;
    }

    public static Dictionary<TKey, TValue> _g487<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
    {
        if (dictionary == null)
            return null;
        return new Dictionary<TKey, TValue>(dictionary, dictionary.Comparer);
    }
}
