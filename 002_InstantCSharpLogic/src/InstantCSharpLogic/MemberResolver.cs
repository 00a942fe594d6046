/*
 * Looks up converted types and infers an explicit generic argument list for a call from its
 * argument expressions.
 */
using System.Collections.Generic;

internal static class MemberResolver
{
    public static int GetFileId(string typeName)
    {
        // Returns 0 when no type is found for the name.
        _g2919 type = _g2820._g2018._g1137(typeName, -1);
        return type == null ? 0 : type.Copyright_LorriVik_g276;
    }

    /// <summary>
    /// Returns an empty string for null parameters, for no inferred arguments, or for indices with
    /// gaps.
    /// </summary>
    public static string BuildSourceName(string arguments, IReadOnlyList<_g2735> parameters)
    {
        if (parameters == null)
        {
            return "";
        }
        List<string> args = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
        var typeArguments = new SortedDictionary<int, string>();
        for (int i = 0; i < args.Count && i < parameters.Count; i++)
        {
            // Only parameters whose type has a non-negative type parameter index count, and the
            // first argument for each index wins.
            int typeParameterIndex = parameters[i]._g2469.Context.Copyright_LorriVik_g456;
            if (typeParameterIndex < 0 || typeArguments.ContainsKey(typeParameterIndex))
            {
                continue;
            }
            if (_g1442._g144(args[i].Trim(), out string type, out string genericArguments, out string arraySuffix, false, true) && type.Length > 0)
            {
                typeArguments.Add(typeParameterIndex, type + genericArguments + arraySuffix);
            }
        }
        if (typeArguments.Count == 0)
        {
            return "";
        }
        // Indices must run 0, 1, 2 and so on without gaps. For example, indices {0, 1} give <A,
        // B>, while {1} alone gives an empty string.
        int index = 0;
        foreach (int key in typeArguments.Keys)
        {
            if (key != index++)
            {
                return "";
            }
        }
        return "<" + string.Join(", ", typeArguments.Values) + ">";
    }
}
