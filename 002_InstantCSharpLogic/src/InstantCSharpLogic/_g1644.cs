/*
 * A concurrent map from string keys to lists: _g1648 appends by swapping in a copy of the list
 * with the item added, while RemoveAt edits the stored list in place under a lock on that list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal class _g1644<T> : ConcurrentDictionary<string, List<T>>
{
    public _g1644()
    {
    }

    public _g1644(StringComparer comparer) : base(comparer)
    {
    }

    public void _g1648(string key, T item)
    {
        AddOrUpdate(key, _ => new List<T> { item }, (_, items) => new List<T>(items) { item });
    }

    public void RemoveAt(string key, int index)
    {
        // A missing key is ignored, and an out-of-range index throws from List.RemoveAt.
        if (TryGetValue(key, out List<T> items))
        {
            lock (items)
            {
                items.RemoveAt(index);
            }
        }
    }
}
