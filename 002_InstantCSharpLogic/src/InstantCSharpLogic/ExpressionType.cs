/// <summary>
/// Immutable result of expression type inference: type name, generic arguments and array suffix.
/// </summary>
internal sealed class ExpressionType
{
	public ExpressionType(string typeName, string genericArguments, string arraySuffix)
	{
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
	}

	public string TypeName { get; }

	public string GenericArguments { get; }

	public string ArraySuffix { get; }
}
