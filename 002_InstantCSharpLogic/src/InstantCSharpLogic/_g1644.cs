using System;
using System.Collections.Generic;

internal class _g1644<T> : Dictionary<string, List<T>>
{
    public _g1644()
    {
    }

    public _g1644(StringComparer comparer) : base(comparer)
    {
    }

    public bool IsEmpty => Count == 0;

    public void _g1648(string key, T item)
    {
        if (!TryGetValue(key, out List<T> items))
        {
            items = new List<T>();
            Add(key, items);
        }
        items.Add(item);
    }

    public void RemoveAt(string key, int index)
    {
        if (TryGetValue(key, out List<T> items))
            items.RemoveAt(index);
    }
}
