/// <summary>
/// Splits a call or type expression into a dotted name, an optional type-argument list in
/// angle-bracket or "(Of ...)" form, and the rest. It also strips leading qualifiers from names and
/// builds arity-suffixed keys.
/// </summary>
internal static class CallExpressionParser
{
    public static bool TrySplit(string expression, out string name, out string typeArguments, out string remainder, bool typeOnly, bool ignoreCase)
    {
        name = "";
        typeArguments = "";
        remainder = "";
        string text = expression.Trim();
        int nameEnd = 0;
        // The name runs over characters accepted by _g798._g800 plus dots and '@'; if the first
        // character fails, the split fails.
        while (nameEnd < text.Length && (_g798._g800(text[nameEnd]) || text[nameEnd] == '.' || text[nameEnd] == '@'))
        {
            nameEnd++;
        }
        if (nameEnd == 0)
        {
            return false;
        }
        // Trailing dots are dropped, so "a.b." gives the name "a.b".
        name = text.Substring(0, nameEnd).TrimEnd('.');
        int index = nameEnd;
        if (index < text.Length && text[index] == '<')
        {
            // A -1 close index fails the whole split rather than leaving an open list.
            int closeIndex = _g290._g313(text, index);
            if (closeIndex == -1)
            {
                return false;
            }
            typeArguments = text.Substring(index, 1 + closeIndex - index);
            index = closeIndex + 1;
        }
        else if (_g1575.Copyright_LorriVik_g1591(text, index, "(Of ", false, !ignoreCase))
        {
            // The VB "(Of " form is matched with the helper's case flag tied to ignoreCase, and
            // its close comes from _g290._g295.
            int closeIndex = _g290._g295(text, index);
            if (closeIndex == -1)
            {
                return false;
            }
            typeArguments = text.Substring(index, 1 + closeIndex - index);
            index = closeIndex + 1;
        }
        remainder = text.Substring(index).Trim();
        // With typeOnly set, any leftover text fails the split; a remainder of "()" fails, an
        // empty one succeeds.
        return !typeOnly || remainder.Length == 0;
    }

    public static string StripLeadingQualifiers(string name)
    {
        // Only the first matching qualifier is removed; when none matches the result is an empty
        // string, not the unchanged name.
        foreach (string qualifier in new[] { _g1687._g1762 + ".", _g1687._g1766 + ".", "this.", "base.", "global::" })
        {
            if (_g1575.Copyright_LorriVik_g1591(name, 0, qualifier, false, false))
            {
                return name.Substring(qualifier.Length);
            }
        }
        return "";
    }

    public static string GetMethodKey(string name, int typeArgumentCount)
    {
        // Arity goes after a backtick: ("Add", 2) gives "Add`2", and zero leaves the name bare.
        return typeArgumentCount == 0 ? name : name + "`" + typeArgumentCount;
    }
}
