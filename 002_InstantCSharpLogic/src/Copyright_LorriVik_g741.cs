/*
 * Provides static lookup helpers: fixed case-insensitive sets of dictionary type names and
 * System.Object member names, flags derived from AppCore.LoadMode, and type and member queries.
 * The queries consult _g2820._g2018 unless _g747 is set and then fall back to _g2017._g2018.
 */
using System;
using System.Collections.Generic;

internal static class Copyright_LorriVik_g741
{
    /// <summary>
    /// Dictionary-like type names, in both simple and namespace-qualified forms.
    /// </summary>
    public static IReadOnlyCollection<string> _g742 { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Dictionary", "SortedDictionary", "SortedList", "ConcurrentDictionary", "IDictionary", "IReadOnlyDictionary", "ReadOnlyDictionary", "System.Collections.Generic.Dictionary", "System.Collections.Generic.SortedDictionary", "System.Collections.Generic.SortedList", "System.Collections.Generic.IDictionary", "System.Collections.Generic.IReadOnlyDictionary", "System.Collections.Concurrent.ConcurrentDictionary", "System.Collections.ObjectModel.ReadOnlyDictionary" };

    /// <summary>
    /// Member names inherited from System.Object, checked by _g755.
    /// </summary>
    public static IReadOnlyCollection<string> _g745 { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Equals", "GetHashCode", "GetType", "ToString", "ReferenceEquals", "MemberwiseClone", "Finalize" };

    public static bool _g747 { get; set; }

    /// <summary>
    /// _g748 and _g749 are always opposites, both read from AppCore.LoadMode.
    /// </summary>
    public static bool _g748
    {
        get
        {
            return AppCore.LoadMode == AssemblyLoadMode.MetadataOnly;
        }
    }

    public static bool _g749
    {
        get
        {
            return AppCore.LoadMode != AssemblyLoadMode.MetadataOnly;
        }
    }

    public static bool _g130(string typeName, int typeArgumentCount)
    {
        // When _g747 is true the first source is skipped entirely; otherwise it is asked first,
        // and the second is consulted only when the first says false. _g135 and _g138 follow the
        // same pattern.
        return (!_g747 && _g2820._g2018._g130(typeName, typeArgumentCount)) || _g2017._g2018._g130(typeName, typeArgumentCount);
    }

    public static bool _g135(string typeName)
    {
        return (!_g747 && _g2820._g2018._g135(typeName)) || _g2017._g2018._g135(typeName);
    }

    public static bool _g138(string typeName)
    {
        return (!_g747 && _g2820._g2018._g138(typeName)) || _g2017._g2018._g138(typeName);
    }

    public static List<MemberReferenceSearch> Copyright_LorriVik_g751(string namespaceName, int typeArgumentCount, string className)
    {
        // An empty namespace means the bare class name is looked up.
        string fullName = namespaceName.Length > 0 ? namespaceName + "." + className : className;
        TypeDefinition definition = _g2017._g2018._g122(fullName, typeArgumentCount);
        // Returns null, not an empty list, for an unknown type or one without extension methods; a
        // non-null result is a new list copied from the definition's collection.
        if (definition == null || definition.ExtensionMethods.Count == 0)
            return null;
        return new List<MemberReferenceSearch>(definition.ExtensionMethods);
    }

    public static bool _g752(string argument, out bool isWritable)
    {
        isWritable = false;
        // isWritable stays false whenever _g747 short-circuits the lookup.
        return !_g747 && _g2820._g2018.IsAccessibleMember(argument, out isWritable);
    }

    public static bool _g753(string expression)
    {
        // Only expressions ending in "()" qualify. The text ending at index Length - 3, the last
        // character before "()", goes to _g798._g804, and the result is compared with Clone and
        // MemberwiseClone.
        if (!expression.EndsWith("()"))
            return false;
        string methodName = _g798._g804(expression, expression.Length - 3);
        return _g558.Copyright_LorriVik_g561(methodName, "Clone") || _g558.Copyright_LorriVik_g561(methodName, "MemberwiseClone");
    }

    public static bool _g754(string memberName)
    {
        // Linear scan over _g3068._g3072 that returns at the first match.
        foreach (string name in _g3068._g3072)
        {
            if (_g558.Copyright_LorriVik_g561(name, memberName))
                return true;
        }
        return false;
    }

    public static bool _g755(string memberName)
    {
        // Unlike _g754, this checks the fixed case-insensitive set.
        return _g745.Contains(memberName);
    }
}
