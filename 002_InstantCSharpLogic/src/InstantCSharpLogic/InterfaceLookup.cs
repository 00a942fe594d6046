/*
 * Finds indexers for an interface name and type argument count, trying two fallback lookups in
 * order while each result is null.
 */
using System.Collections.Generic;

internal static class InterfaceLookup
{
    public static IReadOnlyList<IndexerInfo> GetMembers(string interfaceName, int typeArgumentCount)
    {
        IReadOnlyList<IndexerInfo> members = _g2820._g2018.GetIndexers(interfaceName, typeArgumentCount);
        if (members == null)
        {
            members = _g2017._g2018.GetIndexersByImportedName(interfaceName, typeArgumentCount) ?? _g2017._g2018.GetIndexers(interfaceName, typeArgumentCount);
        }
        return members;
    }
}
