/// <summary>
/// Resolves a name and arity to a source type's _g277 when one exists, otherwise to a library name,
/// otherwise to the input unchanged.
/// </summary>
internal static class TypeNames
{
	public static string Resolve(string typeName, int arity)
	{
		_g2919 sourceType = _g2820._g2018._g1137(typeName, arity);
		if (sourceType != null)
		{
			return sourceType._g277;
		}
		string libraryName = _g2017._g2018._g123(typeName, arity);
		return libraryName.Length > 0 ? libraryName : typeName;
	}
}
