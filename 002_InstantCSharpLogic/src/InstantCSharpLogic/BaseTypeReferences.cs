/*
 * Shared registry, reached through Instance, that maps derived type names to their base type name
 * and arity and keeps a set of base-type simple names; both lookups ignore case.
 */
using System.Collections.Generic;

internal sealed class BaseTypeReferences
{
    private readonly Dictionary<string, TypeNameReference> baseTypesByDerivedName = new Dictionary<string, TypeNameReference>(System.StringComparer.OrdinalIgnoreCase);
    private readonly HashSet<string> baseTypeSimpleNames = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

    public static BaseTypeReferences Instance { get; } = new BaseTypeReferences();

    public void Add(string baseTypeName, string simpleName, string derivedTypeName, int arity)
    {
        // Entries with an empty base or derived name are dropped. A repeated derived name
        // overwrites its earlier base, while simple names only accumulate.
        if (baseTypeName.Length == 0 || derivedTypeName.Length == 0)
        {
            return;
        }
        baseTypesByDerivedName[derivedTypeName] = new TypeNameReference(baseTypeName, arity);
        baseTypeSimpleNames.Add(simpleName);
    }

    public bool TryGetBaseType(string derivedTypeName, out TypeNameReference baseType)
    {
        return baseTypesByDerivedName.TryGetValue(derivedTypeName, out baseType);
    }

    public bool IsBaseTypeName(string simpleName)
    {
        return baseTypeSimpleNames.Contains(simpleName);
    }
}
