/// <summary>
/// Rewrites a member access that follows an expression. It needs a dot right at end, reads the
/// member name after it and compares it with the replacement's term. It then hands off with
/// ConvertCast for system conversions and Cast otherwise.
/// </summary>
internal sealed class MemberConversion
{
	private readonly _g2983 replacement;
	private readonly bool isSystem;

	public MemberConversion(_g2983 replacement, bool isSystem)
	{
		this.replacement = replacement;
		this.isSystem = isSystem;
	}

	public bool TryConvert(ref string code, string expression, int start, int end, string typeName)
	{
		if (end >= code.Length || code[end] != '.')
		{
			return false;
		}
		string memberName = _g798._g807(code, end + 1);
		if (memberName.Length == 0 || !_g558.Copyright_LorriVik_g561(replacement.Term._name, memberName))
		{
			return false;
		}
		return replacement.Copyright_LorriVik_g2986(ref code, false, expression, memberName, end + 1, isSystem ? _g332.ConvertCast : _g332.Cast);
	}
}
