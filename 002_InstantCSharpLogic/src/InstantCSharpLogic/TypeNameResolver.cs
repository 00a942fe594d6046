/// <summary>
/// Removes a leading global:: or Global. qualifier and passes the rest through _g780._g794, the
/// same call that ConvertQualifier makes.
/// </summary>
internal static class TypeNameResolver
{
	public static void Normalize(ref string typeName)
	{
		if (typeName.StartsWith("global::"))
		{
			typeName = typeName.Substring("global::".Length);
		}
		else if (_g1575.Copyright_LorriVik_g1591(typeName, 0, "Global.", false, false))
		{
			typeName = typeName.Substring("Global.".Length);
		}
		typeName = _g780._g794(typeName);
	}
}
