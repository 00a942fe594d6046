/// <summary>
/// Renames the member accessed right after a type name, using GetReplacementName for that type and
/// member.
/// </summary>
internal sealed class TypeReplacementSet
{
	private readonly string typeName;

	public TypeReplacementSet(string typeName, string genericArguments, string arraySuffix)
	{
		// Array types store an empty name, which makes Apply do nothing.
		this.typeName = arraySuffix.Length > 0 ? "" : typeName;
	}

	public void Apply(ref string code, ref int start, ref int end)
	{
		if (typeName.Length == 0 || end >= code.Length || code[end] != '.')
		{
			return;
		}
		string memberName = _g798._g807(code, end + 1);
		if (memberName.Length == 0)
		{
			return;
		}
		string replacementName = _g2820._g2018.GetReplacementName(typeName, memberName);
		if (replacementName.Length > 0)
		{
			// Only the member name after the '.' is replaced. start and end are left unchanged
			// even when the length changes.
			code = _g558._g563(code, end + 1, memberName.Length, replacementName);
		}
	}
}
