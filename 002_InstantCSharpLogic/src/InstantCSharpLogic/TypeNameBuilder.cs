/// <summary>
/// Returns a type's name, generic arguments and array suffix. The qualifier is prefixed when
/// qualify is set and the name has no dot. The result is true when the name is non-empty.
/// </summary>
internal static class TypeNameBuilder
{
	public static bool TryGetTypeName(_g2468 typeInfo, string qualifier, bool qualify, out string typeName, out string genericArguments, out string arraySuffix, bool includeArray)
	{
		typeName = typeInfo.TypeName;
		genericArguments = typeInfo.GenericArguments;
		// The suffix is dropped only when includeArray is false and element type info exists.
		arraySuffix = includeArray || typeInfo.ArrayElementTypeInfo == null ? typeInfo.ArraySuffix : "";
		if (qualify && qualifier.Length > 0 && typeName.IndexOf('.') == -1)
		{
			// Example: qualifier "NS" with name "Item" gives "NS.Item", while "A.Item" is left as
			// is.
			typeName = qualifier + "." + typeName;
		}
		return typeName.Length > 0;
	}
}
