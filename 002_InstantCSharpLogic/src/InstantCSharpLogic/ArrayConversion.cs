/// <summary>
/// When the expression at start is followed by '.' and a member name that is not called with '(',
/// renames Count to Length or LongCount to LongLength in place and returns true. Anything else
/// leaves code unchanged and returns false, so "xs.Count" becomes "xs.Length" while "xs.Count()"
/// stays.
/// </summary>
internal static class ArrayConversion
{
	public static bool TryConvertArrayMember(ref string code, string expression, int start, string typeName, string genericArguments)
	{
		int memberIndex = start + expression.Length;
		if (memberIndex >= code.Length || code[memberIndex] != '.')
		{
			return false;
		}
		string memberName = _g798._g807(code, memberIndex + 1);
		int afterMember = memberIndex + 1 + memberName.Length;
		if (_g1575._g1630(code, afterMember) == '(')
		{
			return false;
		}
		if (memberName == "Count")
		{
			code = _g558._g563(code, memberIndex + 1, memberName.Length, "Length");
			return true;
		}
		if (memberName == "LongCount")
		{
			code = _g558._g563(code, memberIndex + 1, memberName.Length, "LongLength");
			return true;
		}
		return false;
	}
}
