/// <summary>
/// Reports tuple type text, element names and element types for a tuple typeInfo, or returns false
/// with all three outputs empty.
/// </summary>
internal static class TupleHelper
{
	public static bool TryGetTupleInfo(_g2468 typeInfo, string name, bool notIndexed, out string tupleType, out string elementNames, out string elementTypes, bool includeArray)
	{
		tupleType = "";
		elementNames = "";
		elementTypes = "";
		if (typeInfo == null || !typeInfo.IsTuple)
		{
			return false;
		}
		bool isArray = typeInfo.ArraySuffix.Length > 0;
		// An array-typed tuple is refused when notIndexed is set, unless includeArray allows it.
		// When it is allowed, ArraySuffix is appended to tupleType below.
		if (isArray && notIndexed && !includeArray)
		{
			return false;
		}
		if (!typeInfo.TryGetTupleInfo(out tupleType, out elementNames, out elementTypes))
		{
			return false;
		}
		if (isArray && notIndexed)
		{
			tupleType += typeInfo.ArraySuffix;
		}
		return true;
	}
}
