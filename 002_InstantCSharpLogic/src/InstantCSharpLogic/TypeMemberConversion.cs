/*
 * Rewrites a member access that follows an expression in a code string, using start and end
 * indexes the caller supplies. Object members are routed through a dynamic cast, enum ToString
 * calls get parentheses, and base-type members are handed to registered conversions.
 */
using System.Collections.Generic;

internal static class TypeMemberConversion
{
	public static void ConvertObjectMembers(ref string code, string expression, ref int start, ref int end)
	{
		// This method and ConvertBaseTypeMembers act only when the character at end is a '.'.
		if (end >= code.Length || code[end] != '.')
		{
			return;
		}
		string memberName = _g798._g807(code, end + 1);
		if (memberName.Length == 0 || Copyright_LorriVik_g741._g755(memberName))
		{
			return;
		}
		// Example: for "o.Name" with start 0, end 1 and expression "o", code becomes
		// "((dynamic)o).Name" and end moves to 12, which is the '.'.
		string dynamicExpression = "((dynamic)" + expression + ")";
		code = _g558._g563(code, start, end - start, dynamicExpression);
		end = start + dynamicExpression.Length;
		// For project conversions that are not SDK-style, _g2760._g2018._g2779() is also called.
		if (_g2760._g2018.IsProjectConversion && !_g2760._g2018.IsSdkStyle)
		{
			_g2760._g2018._g2779();
		}
	}

	public static void ConvertEnumMembers(ref string code, ref int start, ref int end)
	{
		if (end < code.Length && _g1575.Copyright_LorriVik_g1591(code, end, ".ToString", false, true))
		{
			int afterName = end + ".ToString".Length;
			// "()" is inserted only when the helper does not report '(' after the name. So
			// "c.ToString" becomes "c.ToString()", while "c.ToString()" is left alone.
			if (afterName >= code.Length || _g1575._g1630(code, afterName) != '(')
			{
				code = code.Insert(afterName, "()");
			}
		}
	}

	public static void ConvertBaseTypeMembers(ref string code, string baseTypeName, int baseArity, string typeName, int end)
	{
		if (baseTypeName.Length == 0 || end >= code.Length || code[end] != '.')
		{
			return;
		}
		if (_g2017._g2018.TryGetMemberConversions(baseTypeName, baseArity, out List<MemberConversion> conversions))
		{
			// Conversions are tried in list order, and the first one that succeeds ends the loop.
			foreach (MemberConversion conversion in conversions)
			{
				if (conversion.TryConvert(ref code, typeName, 0, end, baseTypeName))
				{
					return;
				}
			}
		}
	}
}
