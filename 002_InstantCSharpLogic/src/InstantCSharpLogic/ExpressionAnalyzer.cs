/// <summary>
/// Infers the type of an expression. "this" and "base" map to the current and base type from
/// _g2744._g2018, and a dotted name can resolve to a type through _g2820._g2018. Other text is
/// split by _g1442._g144 into type, generic and array parts, and null means no type was found.
/// </summary>
internal static class ExpressionAnalyzer
{
	public static ExpressionType GetExpressionType(string expression, out bool isTypeReference, bool allowTypeNames)
	{
		isTypeReference = false;
		string text = expression.Trim();
		if (text.Length == 0)
		{
			return null;
		}
		if (text == "this")
		{
			string currentType = _g2744._g2018._g1085;
			// An empty current type gives null rather than an empty type name.
			return currentType.Length > 0 ? new ExpressionType(currentType, "", "") : null;
		}
		if (text == "base")
		{
			string baseType = _g2744._g2018._g535;
			return baseType.Length > 0 ? new ExpressionType(ResolveTypeName(baseType), "", "") : null;
		}
		if (allowTypeNames && _g798._g803(text.Replace(".", "")))
		{
			_g2919 type = _g2820._g2018._g1137(text, -1);
			// A type match counts only when no variable has the same text, and only then is
			// isTypeReference set.
			if (type != null && _g2820._g2018.FindVariable(text) == null)
			{
				isTypeReference = true;
				return new ExpressionType(type._g277, "", "");
			}
		}
		if (_g1442._g144(text, out string typeName, out string genericArguments, out string arraySuffix, false, false) && typeName.Length > 0)
		{
			return new ExpressionType(ResolveTypeName(typeName), genericArguments, arraySuffix);
		}
		return null;
	}

	/// <summary>
	/// Falls back to the given name when the lookup finds nothing.
	/// </summary>
	private static string ResolveTypeName(string typeName)
	{
		_g2919 type = _g2820._g2018._g1137(typeName, -1);
		return type != null ? type._g277 : typeName;
	}
}
