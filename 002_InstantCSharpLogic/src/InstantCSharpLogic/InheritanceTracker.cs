/*
 * Collects, for each type being converted, the base class and interface types it names, and later
 * copies members and events from those bases into it. Both Add methods feed AddReference, which
 * files a reference under the current type name read from shared converter state and keeps the raw
 * generic argument text in a second map. ImportBaseClassMembers reads those maps for a type, adds
 * its own base reference or a fallback, resolves each reference and asks the converter to inherit
 * from it.
 */
using System.Collections.Generic;

internal static class InheritanceTracker
{
    /// <summary>
    /// Per current type name, the distinct references in the order they were first added.
    /// </summary>
    private static readonly Dictionary<string, List<TypeNameReference>> ReferencesByType = new Dictionary<string, List<TypeNameReference>>();
    /// <summary>
    /// Raw generic argument text per reference; adding an equal reference again overwrites the
    /// earlier text.
    /// </summary>
    private static readonly Dictionary<TypeNameReference, string> GenericArgumentsByReference = new Dictionary<TypeNameReference, string>();

    /// <summary>
    /// Uses the qualified name when it is non-empty, else the simple name.
    /// </summary>
    public static void AddInterfaceReference(string typeName, string simpleName, string genericArguments)
    {
        AddReference(typeName.Length > 0 ? typeName : simpleName, genericArguments);
    }

    public static void AddBaseClassReference(string baseTypeName, string genericArguments, int arity)
    {
        AddReference(baseTypeName, genericArguments);
    }

    /// <summary>
    /// Returns at once for null. The list starts with the recorded references and adds the type's
    /// own base reference if it is not already listed. Only when the list is still empty does it
    /// fall back to a base found by name in BaseTypeReferences.
    /// </summary>
    public static void ImportBaseClassMembers(_g2919 currentType)
    {
        if (currentType == null)
        {
            return;
        }
        var references = new List<TypeNameReference>();
        if (ReferencesByType.TryGetValue(currentType._g277, out List<TypeNameReference> recorded))
        {
            references.AddRange(recorded);
        }
        if (currentType.Copyright_LorriVik_g281 != null && !references.Contains(currentType.Copyright_LorriVik_g281))
        {
            references.Add(currentType.Copyright_LorriVik_g281);
        }
        if (references.Count == 0 && BaseTypeReferences.Instance.TryGetBaseType(currentType._name, out TypeNameReference codeBehindBase))
        {
            references.Add(codeBehindBase);
        }

        // The inheriting type's context is read once before the loop. The outer type name is
        // everything before the last dot of the nested name, e.g. Outer.Inner gives Outer, and a
        // name without a dot gives an empty string.
        string typeName = _g2744._g2018.Copyright_LorriVik_g1076();
        string namespaceName = _g2744._g2018.CurrentNamespace;
        string nestedName = _g2744._g2018.CurrentNestedTypeName;
        int lastDot = nestedName.LastIndexOf('.');
        string outerTypeName = lastDot > -1 ? nestedName.Substring(0, lastDot) : "";

        foreach (TypeNameReference reference in references)
        {
            _g2919 baseType = _g2820._g2018._g1137(reference.TypeName, reference.GenericParameterCount);
            // Skips unresolved references and any reference that resolves to the type itself, so a
            // type never inherits from itself.
            if (baseType == null || baseType == currentType)
            {
                continue;
            }
            // A missing entry leaves genericArguments null, which counts as empty and gives no
            // type arguments.
            GenericArgumentsByReference.TryGetValue(reference, out string genericArguments);
            IReadOnlyList<string> typeArguments = string.IsNullOrEmpty(genericArguments) ? new List<string>() : _g780._g788(genericArguments);
            _g2820._g2018.InheritMembers(baseType._g277, typeArguments, typeName, _g2744._g2018._g1067, outerTypeName, namespaceName);
            _g2820._g2018.InheritEvents(baseType._g277, namespaceName, outerTypeName, typeName);
        }
    }

    /// <summary>
    /// Nothing is recorded outside a type or for an empty target name; with no generic argument
    /// text the parameter count is 0.
    /// </summary>
    private static void AddReference(string typeName, string genericArguments)
    {
        string currentTypeName = _g2744._g2018._g1085;
        if (currentTypeName.Length == 0 || typeName.Length == 0)
        {
            return;
        }
        var reference = new TypeNameReference(typeName, genericArguments.Length > 0 ? _g780._g789(genericArguments) : 0);
        if (!ReferencesByType.TryGetValue(currentTypeName, out List<TypeNameReference> references))
        {
            references = new List<TypeNameReference>();
            ReferencesByType.Add(currentTypeName, references);
        }
        if (!references.Contains(reference))
        {
            references.Add(reference);
        }
        GenericArgumentsByReference[reference] = genericArguments;
    }
}
