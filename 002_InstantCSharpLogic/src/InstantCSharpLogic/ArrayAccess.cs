/// <summary>
/// Starting at end, walks consecutive bracketed index groups while _g1575._g1630 reports '['. A
/// non-empty parenthesized group that follows a bracket group gets ']' and '[' written at its
/// parenthesis positions through _g558._g564, and the loop then continues from there, so a[i](j)(k)
/// becomes a[i][j][k]. It stops at an unmatched bracket, an unmatched parenthesis or an empty "()".
/// </summary>
internal static class ArrayAccess
{
	public static void ConvertFollowingAccess(ref string code, int end)
	{
		int index = end;
		while (index < code.Length && _g1575._g1630(code, index) == '[')
		{
			int open = code.IndexOf('[', index);
			int close = _g290._g295(code, open);
			if (close == -1)
			{
				return;
			}
			index = close + 1;
			if (_g1575._g1630(code, index) == '(')
			{
				int nextOpen = code.IndexOf('(', index);
				if (_g1575._g1630(code, nextOpen + 1) == ')')
				{
					return;
				}
				int nextClose = _g290._g295(code, nextOpen);
				if (nextClose == -1)
				{
					return;
				}
				code = _g558._g564(code, nextClose, ']');
				code = _g558._g564(code, nextOpen, '[');
			}
		}
	}
}
