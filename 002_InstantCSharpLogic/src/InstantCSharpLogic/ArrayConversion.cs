using System.Collections.Generic;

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

	public static void ConvertIndexBrackets(ref string code, int rank, int open, ref int close)
	{
		if (rank < 2)
		{
			return;
		}
		List<string> groups = _g290.SplitBraces(code.Substring(open, close - open + 1), _g288.Square);
		if (groups.Count < 2)
		{
			return;
		}
		var indexes = new List<string>();
		foreach (string group in groups)
		{
			indexes.Add(_g290._g292(group, 0));
		}
		string converted = "[" + string.Join(", ", indexes) + "]";
		code = _g558._g563(code, open, close - open + 1, converted);
		close = open + converted.Length - 1;
	}

	public static void ConvertIndexArguments(ref string code, int open, int rank)
	{
		int close = _g290._g295(code, open);
		if (close == -1)
		{
			return;
		}
		code = _g558._g564(code, close, ']');
		code = _g558._g564(code, open, '[');
	}
}
